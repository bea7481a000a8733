using UnityEngine;

public class QuangCaaScript : MonoBehaviour {
}
