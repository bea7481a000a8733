// The order board, its orders and the truck.
using UnityEngine;

public static partial class FarmScene
{
	static void BuildOrders()
	{
	}
}
