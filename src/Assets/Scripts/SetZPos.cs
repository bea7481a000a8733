/*
 * At Start, adds y divided by MainCameraScript._x to this object's z.
 */
using UnityEngine;

public class SetZPos : MonoBehaviour {
	void Start()
	{
        float z = transform.position.y / (MainCameraScript._x);
        gameObject.transform.position += new Vector3(0,0,z);
	}
}
