/*
 * Moves this object around the Pos waypoints in a loop. Every 0.02 s it steps toward NextPos at
 * about one unit per second, then mirrors its sprite on x to face the next waypoint.
 */
using UnityEngine;
using System.Collections.Generic;

public class ChoScript : MonoBehaviour {

	Vector2 _scale;
	public List<Transform> Pos;
	public Transform NextPos;
	public Transform Trans;
	public float CountTime;
	public int Index;


	void Start () {
		Trans = this.transform;
		NextPos = Pos [0];
		_scale = new Vector2 (1, 1);
	}
	

	void Update () {
		CountTime += Time.deltaTime;
		if (CountTime > 0.02f) {
			Vector3 movedPos = Vector2.MoveTowards (Trans.localPosition, NextPos.localPosition, 1 * CountTime);
			CountTime = 0;
			movedPos.z = -0.01f;
			Trans.localPosition = movedPos;
			if (Vector2.Distance (Trans.position, NextPos.position) <= 0.1f) {
				// With Index at 0, arriving at Pos[0] targets Pos[0] once more before moving on to
				// Pos[1].
				NextPos = Pos[Index];
				Index++;
				if (Index >= Pos.Count)
					Index = 0;
				if (Trans.position.x < NextPos.position.x) {
					_scale.x = -1;
					Trans.localScale = _scale;
				} else {
					_scale.x = 1;
					Trans.localScale = _scale;
				}
			}
		}
	}

}
