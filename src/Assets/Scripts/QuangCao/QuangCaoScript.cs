/*
 * An empty behaviour: on an object it adds nothing.
 */
using UnityEngine;

public class QuangCaoScript : MonoBehaviour {
}
