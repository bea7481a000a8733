/*
 * Carries one static flag, IsQuit, which starts false.
 */
using UnityEngine;

public class MoreGameLoad : MonoBehaviour {
	public static bool IsQuit = false;
}
