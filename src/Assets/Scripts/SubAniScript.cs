using UnityEngine;

public class SubAniScript : MonoBehaviour {
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		// Needs a parent. Destroys that parent, and this with it, once this sinks 0.4 world units
		// below it.
		if(this.transform.position.y <= -0.4f + this.transform.parent.position.y){
			Destroy(this.transform.parent.gameObject);
		}
	}

	public void EndSub(){
		Destroy (this.gameObject);
	}
}
