/*
 * Tile that gives each cell a sprite from its list, chosen by hashing the cell's x and y, so a
 * given cell always gets the same sprite.
 */
namespace UnityEngine.Tilemaps
{
	[System.Serializable]
	public class RandomTile : UnityEngine.Tilemaps.Tile
	{
		public override void GetTileData(Vector3Int location, ITilemap tileMap, ref TileData tileData)
		{
			base.GetTileData(location, tileMap, ref tileData);
			if (this.m_Sprites != null && this.m_Sprites.Length != 0)
			{
				long n = (long)location.x;
				n = n + 2882343476L + (n << 15);
				n = (n + 159903659L ^ n >> 11);
				n ^= (long)location.y;
				n = n + 1185682173L + (n << 7);
				n = (n + 3197579439L ^ n << 11);
				// Seeding Unity's shared generator from the hash ties the pick to the coordinates,
				// and also resets that global random state.
				UnityEngine.Random.InitState((int)n);
				tileData.sprite = this.m_Sprites[(int)((float)this.m_Sprites.Length * UnityEngine.Random.value)];
			}
		}

		[SerializeField]
		public Sprite[] m_Sprites;
	}
}
