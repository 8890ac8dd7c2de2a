/*
 * A Sprite with an integer weight, marked serializable for Unity's inspector.
 */
namespace UnityEngine.Tilemaps
{
	[System.Serializable]
	public class WeightedSprite
	{
		public Sprite Sprite;
		public int Weight;
	}
}
