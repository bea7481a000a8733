using UnityEngine;

public class ItemSxScript : MonoBehaviour 
{
	/// <summary>
	/// Instance field that only refers back to this component.
	/// </summary>
	public ItemSxScript mItemSx;
	public int Pos;
	public string Type;

	void Awake()
	{
		mItemSx = this;
	}

	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
	}

	public void SetPos(int pos)
	{
		Pos = pos;
	}

	public void SetType(string type)
	{
		Type = type;
	}
}
