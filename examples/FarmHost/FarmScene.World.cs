// The farm's world: soils and crops, coops and animals, fruit trees, decorations, obstacles, the chest, the dog.
using UnityEngine;

public static partial class FarmScene
{
	static void BuildWorld()
	{
	}
}
