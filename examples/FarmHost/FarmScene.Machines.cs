// The production machines: their prefabs and list managers.
using UnityEngine;

public static partial class FarmScene
{
	static void BuildMachines()
	{
	}
}
