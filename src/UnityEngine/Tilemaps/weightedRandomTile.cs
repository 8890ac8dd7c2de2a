/*
 * Tile that picks a sprite per cell by weight. It hashes x and y into a seed, sums the weights,
 * rolls an integer below the sum, and walks the list until the roll goes negative.
 */
using System;
using UnityEngine;

namespace UnityEngine.Tilemaps
{
	[System.Serializable]
	public class WeightedRandomTile : UnityEngine.Tilemaps.Tile
	{
		public override void GetTileData(Vector3Int location, ITilemap tileMap, ref TileData tileData)
		{
			base.GetTileData(location, tileMap, ref tileData);
			if (this.Sprites == null || this.Sprites.Length == 0)
			{
				return;
			}
			// Same coordinate hash as RandomTile, so one cell always yields the same roll.
			long num = (long)location.x;
			num = num + 2882343476L + (num << 15);
			num = (num + 159903659L ^ num >> 11);
			num ^= (long)location.y;
			num = num + 1185682173L + (num << 7);
			num = (num + 3197579439L ^ num << 11);
			UnityEngine.Random.InitState((int)num);
			int maxExclusive = 0;
			foreach (WeightedSprite weightedSprite in this.Sprites)
			{
				maxExclusive += weightedSprite.Weight;
			}
			// The upper bound is exclusive. With weights 3 and 1 the roll is 0–3: rolls 0–2 pick
			// the first sprite, and roll 3 picks the second.
			int num2 = UnityEngine.Random.Range(0, maxExclusive);
			// Weights are subtracted in list order. The first sprite that brings the roll below
			// zero is used.
			foreach (WeightedSprite weightedSprite2 in this.Sprites)
			{
				num2 -= weightedSprite2.Weight;
				if (num2 < 0)
				{
					tileData.sprite = weightedSprite2.Sprite;
					break;
				}
			}
		}

		[SerializeField]
		public WeightedSprite[] Sprites;
	}
}
