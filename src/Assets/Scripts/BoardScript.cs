/*
 * Builds a NumRow by NumCol grid of tiles from the Temp prefab, each with a sprite child picked at
 * random from Sprites, and stores them in Items in row-major order, so Items[i*NumCol+j] is row i,
 * column j. Pressing Space alternates between two actions. The first press runs CheckEat, which
 * marks runs of three or more equal types and hides their sprites. The next press shows the marked
 * sprites again. isCheck records which action the next press will take.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;
using System.Xml.Serialization;

public class BoardScript : MonoBehaviour
{
	public List<Item> Items;
	public List<GameObject> Sprites;
	public GameObject Temp;

	private static float size = 0.8f;
	public static int NumRow = 8;
	public static int NumCol = 8;
	/// <summary>
	/// Offset that centres the grid on the board: with 8 by 8 cells of 0.8, x is -3.2 + 0.4 = -2.8
	/// and y is 3.2 - 0.4 = 2.8.
	/// </summary>
	private Vector3 center = new Vector3 (-NumCol * size / 2 + size / 2.0f, NumRow * size / 2 - size / 2);

	public bool isCheck = false;

	// Use this for initialization
	void Start () {
		CreateBoard ();
	}
	
	// Update is called once per frame
	void Update () {
		if (Input.GetKeyDown (KeyCode.Space)) {
			if(isCheck == true)
			{
				for(int i=NumRow - 1;i>=0;i--)
				{
					for(int j=0;j<NumCol;j++)
					{
						if(Items[i*NumCol + j].IsMatched == true)
							Items[i*NumCol + j].ItemChild.SetActive(true);
					}
				}
			}
			else CheckEat ();

			isCheck = !isCheck;
		}
	}

	void CreateBoard()
	{	
		for (int i=0; i<NumRow; i++) {
			for (int j=0; j<NumCol; j++) {
				CreateItem(i,j);
			}	
		}
	}

	void CreateItem(int i, int j)
	{
		int temp = Random.Range(0,Sprites.Count);

		// Columns step left and rows step up by size from the board position, then center is
		// subtracted; for i = 0, j = 0 the tile sits at position + (2.8, -2.8).
		Vector3 exactPos = transform.position + new Vector3(-j*size, i*size, 0) - center;

		GameObject go = Instantiate(Temp, exactPos, Quaternion.identity) as GameObject; 
		go.transform.parent = this.transform;

		GameObject goObject = Instantiate(Sprites[temp], go.transform.position, Quaternion.identity) as GameObject; 
		goObject.transform.parent = go.transform;

		Item item = go.GetComponent<Item>();
		item.Type = temp;
		item.ItemChild = goObject;
		item.Index = i*NumCol+j;
	
		Items.Add (item);
	}

	/// <summary>
	/// Gives Items[index] a new copy of the sprite for its current Type, destroying every existing
	/// child first.
	/// </summary>
	void RCreateItem(int index)
	{
		Item item = Items[index];

		foreach (Transform child in item.gameObject.transform)
		{
			Destroy(child.gameObject);
		}
		
		GameObject goObject = Instantiate(Sprites[item.Type], item.transform.position, Quaternion.identity) as GameObject; 
		goObject.transform.parent = item.transform;
		
		item.GetComponent<Item>().ItemChild = goObject;
	}

	void CheckEat()
	{
		for (int i= 0; i<NumRow; i++) {
			for(int j=0;j<NumCol;j++)
			{
				// A horizontal run needs three cells, so a scan starts only where at least three
				// columns remain; c counts equal types until the first different one.
				if(j <= NumCol - 3)
				{
					int c = 1;
					for(int k=(j+1);k<NumCol;k++)
					{
						if (Items[i*NumCol+j].Type == Items[i*NumCol+k].Type)
						{
							c++;
						}
						else break;
					}
					if(c >= 3)
					{
						for (int k=j; k<j+c; k++)
						{
							Items[i*NumCol+k].IsMatched = true;
						}
					}
				}
				if(i <=NumRow - 3)
				{
					int c = 1;
					for(int k=(i+1);k<NumCol;k++)
					{
						if (Items[i*NumCol+j].Type == Items[k*NumCol+j].Type)
						{
							c++;
						}
						else break;
					}
					if(c >= 3)
					{
						for (int k=i; k<i+c; k++)
						{
							Items[k*NumCol+j].IsMatched = true;
						}
					}
				}
			}
		}
		// Hiding waits until all runs are marked, so a tile in both a row run and a column run is
		// handled once.
		for (int i= NumRow-1; i>=0; i--) {
			for(int j=0;j<NumCol;j++)
			{
				if(Items[i*NumCol+j].IsMatched == true)
					Items[i*NumCol+j].ItemChild.SetActive(false);
			}
		}
	}
}
