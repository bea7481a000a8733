// The farm scene, built in code as the Unity scene held it: its objects, prefabs and the inspector values the
// scripts read and do not set (placeholder art, plain times). Objects are created so that each Awake finds what it reads.
using UnityEngine;

public static partial class FarmScene
{
	// Prefabs shared between the parts of the scene.
	public static GameObject SubPrefab;            // SubScript: the "-n item" popup
	public static GameObject[] CotePrefabs;        // ImageItemShopScript.ObjectsCote: 0 soil, 1..7 coops (and dog)
	public static GameObject[] AnimalPrefabs;      // ImageItemShopScript.ObjectsItemAni: 6 shop animals
	public static GameObject[] TreePrefabs;        // ImageItemShopScript.ObjectsItemTree: 7 fruit trees
	public static GameObject[] DecorationPrefabs;  // ImageItemShopScript.ObjectsItemTrangTri
	public static GameObject[] MachinePrefabs;     // ImageItemShopScript.ObjectsItemMayMoc: 7 machines

	public static void Load(string name)
	{
		switch (name)
		{
			case "farm": BuildFarm(); break;
			case "BoardScript": BuildBoard(); break;
			default: Debug.Log("[scene] " + name + " is an empty scene here"); break;
		}
	}

	static void BuildFarm()
	{
		Engine.Loading = true;
		UIRoot = Obj("UI Root").transform;
		UIRoot.gameObject.layer = Engine.UILayer;
		BuildCommonPrefabs();
		BuildWorld();
		BuildMachines();
		BuildOrders();
		BuildUi();
		BuildCamera();
		Engine.EndLoading();
	}
}
