/*
 * Singleton pointer that setPos moves to a preset ListPos entry, with t required to lie in range,
 * and SetPos moves to any point.
 */
using UnityEngine;

public class ArrowScript : MonoBehaviour {
    public static ArrowScript mArrow;
    public GameObject[] ListPos;
    Transform _transform;
    void Awake()
    {
        mArrow = this;
        _transform = transform;
    }
	public void setPos(int t)
    {
	       _transform.position = ListPos[t].transform.position;
	}
    public void SetPos(Vector3 t)
    {
	       _transform.position = t;
	}
}
