/*
 * RabbitNext sets the Animator integer thoState to 1 and mirrors the object on x. RabbitPre sets
 * it to 0 and restores unit scale. Both need Start to have fetched mAni.
 */
using UnityEngine;

public class RabbitScript : MonoBehaviour {
    private Animator mAni;
	// Use this for initialization
    void Awake() {
      
    }
	void Start () {
        mAni = GetComponent<Animator>();
	}
	
	// Update is called once per frame
    void Update()
    {

    }
    public void RabbitNext()
    {
        mAni.SetInteger("thoState", 1);
        gameObject.transform.localScale = new Vector3(-1, 1, 1);

    }
    public void  RabbitPre()
    {
        mAni.SetInteger("thoState", 0);
        this.gameObject.transform.localScale = new Vector3(1, 1, 1);
    }
}
