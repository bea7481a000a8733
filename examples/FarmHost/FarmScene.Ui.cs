// The camera, the HUD and the boards: bar, notices, arrow, shop, warehouse, seed/machine board, settings, high scores.
using UnityEngine;

public static partial class FarmScene
{
	static void BuildCommonPrefabs()
	{
	}

	static void BuildUi()
	{
	}

	static void BuildCamera()
	{
	}

	static void BuildBoard()
	{
	}
}
