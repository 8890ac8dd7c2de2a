// Stand-in for Unity's Tilemaps: one tile per cell.
using System;
using System.Collections.Generic;

namespace UnityEngine.Tilemaps
{
    public abstract class TileBase : ScriptableObject
    {
        public virtual void GetTileData(Vector3Int position, ITilemap tilemap, ref TileData tileData) { }

        /// <summary>Called when the tile is set on or removed from its cell: the cell gives its data anew.</summary>
        public virtual void RefreshTile(Vector3Int position, ITilemap tilemap) { tilemap.RefreshTile(position); }
    }

    public class Tile : TileBase
    {
        public Sprite sprite;

        public override void GetTileData(Vector3Int position, ITilemap tilemap, ref TileData tileData) { tileData.sprite = sprite; }
    }

    public struct TileData
    {
        public Sprite sprite;
    }

    /// <summary>The tilemap as a tile sees it while giving its data.</summary>
    public class ITilemap
    {
        internal readonly Tilemap tilemap;

        internal ITilemap(Tilemap tilemap)
        {
            this.tilemap = tilemap;
        }

        public TileBase GetTile(Vector3Int position) { return tilemap.GetTile(position); }

        public void RefreshTile(Vector3Int position) { tilemap.RefreshTile(position); }
    }

    /// <summary>
    /// Cells of size 1 in the object's space, as under a 2D Grid: cell (x, y, 0) covers [x, x+1) x
    /// [y, y+1) scaled by the object's scale and shifted by its position. As in Unity,
    /// a tile gives its data (the sprite) when it is set.
    /// </summary>
    public class Tilemap : Component
    {
        /// <summary>The tiles, the sprite each gave for its cell, and which (x, y) columns hold a tile (for the collider).</summary>
        sealed class Cells
        {
            public readonly Dictionary<Vector3Int, TileBase> tiles = new Dictionary<Vector3Int, TileBase>();
            public readonly Dictionary<Vector3Int, Sprite> sprites = new Dictionary<Vector3Int, Sprite>();
            public readonly Dictionary<long, int> columns = new Dictionary<long, int>();
            public bool boundsKnown;
            public int minX, minY, maxX, maxY;
        }

        readonly Cells cells = new Cells();

        /// <summary>As in Unity, the tile that leaves the cell and the one that comes refresh it (a tile may refresh its neighbours too).</summary>
        public void SetTile(Vector3Int position, TileBase tile)
        {
            TileBase old = GetTile(position);
            bool had = cells.tiles.ContainsKey(position);
            if (!Object.Alive(tile))
            {
                if (!had) return;
                cells.tiles.Remove(position);
                cells.sprites.Remove(position);
                long key = Column(position.x, position.y);
                if (--cells.columns[key] == 0) cells.columns.Remove(key);
                cells.boundsKnown = false;
                if (old != null) old.RefreshTile(position, new ITilemap(this));
                return;
            }
            cells.tiles[position] = tile;
            if (!had)
            {
                long key = Column(position.x, position.y);
                int n;
                cells.columns.TryGetValue(key, out n);
                cells.columns[key] = n + 1;
                cells.boundsKnown = false;
            }
            if (old != null && old != tile) old.RefreshTile(position, new ITilemap(this));
            tile.RefreshTile(position, new ITilemap(this));
        }

        /// <summary>The cell's tile gives its data (the sprite) again.</summary>
        public void RefreshTile(Vector3Int position)
        {
            TileBase tile = GetTile(position);
            if (tile == null) return;
            TileData data = default(TileData);
            tile.GetTileData(position, new ITilemap(this), ref data);
            cells.sprites[position] = data.sprite;
        }

        public TileBase GetTile(Vector3Int position)
        {
            TileBase tile;
            return cells.tiles.TryGetValue(position, out tile) && Object.Alive(tile) ? tile : null;
        }

        public bool HasTile(Vector3Int position) { return GetTile(position) != null; }

        public Sprite GetSprite(Vector3Int position)
        {
            Sprite sprite;
            return HasTile(position) && cells.sprites.TryGetValue(position, out sprite) ? sprite : null;
        }

        public Vector3Int WorldToCell(Vector3 worldPosition)
        {
            Vector3 p = transform.position, s = transform.lossyScale;
            // On a 2D grid (a cell size of 0 in z) every cell's z is 0.
            return new Vector3Int(Floor((worldPosition.x - p.x) / s.x), Floor((worldPosition.y - p.y) / s.y), 0);
        }

        /// <summary>The cell's lower-left corner in the world.</summary>
        public Vector3 CellToWorld(Vector3Int cellPosition)
        {
            Vector3 p = transform.position, s = transform.lossyScale;
            return new Vector3(p.x + cellPosition.x * s.x, p.y + cellPosition.y * s.y, p.z + cellPosition.z * s.z);
        }

        static int Floor(float f) { return (int)Math.Floor(f); }

        static long Column(int x, int y) { return ((long)x << 32) | (uint)y; }

        // ---- for TilemapCollider2D: the (x, y) columns that hold a tile, whatever their z ----

        internal bool HasColumn(int x, int y) { return cells.columns.ContainsKey(Column(x, y)); }

        internal int ColumnCount { get { return cells.columns.Count; } }

        internal IEnumerable<long> ColumnKeys { get { return cells.columns.Keys; } }

        internal static int ColumnX(long key) { return (int)(key >> 32); }

        internal static int ColumnY(long key) { return (int)(uint)key; }

        internal bool ColumnBounds(out int minX, out int minY, out int maxX, out int maxY)
        {
            if (!cells.boundsKnown && cells.columns.Count > 0)
            {
                cells.minX = cells.minY = int.MaxValue;
                cells.maxX = cells.maxY = int.MinValue;
                foreach (long key in cells.columns.Keys)
                {
                    int x = ColumnX(key), y = ColumnY(key);
                    cells.minX = Math.Min(cells.minX, x);
                    cells.minY = Math.Min(cells.minY, y);
                    cells.maxX = Math.Max(cells.maxX, x);
                    cells.maxY = Math.Max(cells.maxY, y);
                }
                cells.boundsKnown = true;
            }
            minX = cells.minX;
            minY = cells.minY;
            maxX = cells.maxX;
            maxY = cells.maxY;
            return cells.columns.Count > 0;
        }
    }

    /// <summary>A collider made of the filled cells of the Tilemap on the same object, each a box of one cell.</summary>
    public class TilemapCollider2D : Collider2D
    {
        Tilemap Map()
        {
            if (go == null) return null;
            foreach (Component c in go.components)
                if (c is Tilemap t && !t.destroyed) return t;
            return null;
        }

        /// <summary>World position of cell (0, 0)'s lower-left corner.</summary>
        Vector2 Origin(Tilemap map)
        {
            Vector3 p = map.transform.position, s = Size(map);
            return new Vector2(p.x + offset.x * s.x, p.y + offset.y * s.y);
        }

        /// <summary>A cell's size in the world: the object's scale.</summary>
        static Vector2 Size(Tilemap map)
        {
            Vector3 s = map.transform.lossyScale;
            return new Vector2(s.x, s.y);
        }

        static ColliderBox CellBox(Vector2 origin, Vector2 size, int x, int y)
        {
            return new ColliderBox(origin.x + x * size.x, origin.y + y * size.y, origin.x + (x + 1) * size.x, origin.y + (y + 1) * size.y);
        }

        internal override bool WorldBounds(out ColliderBox bounds)
        {
            bounds = default(ColliderBox);
            Tilemap map = Map();
            int minX, minY, maxX, maxY;
            if (map == null || !map.ColumnBounds(out minX, out minY, out maxX, out maxY)) return false;
            Vector2 o = Origin(map), c = Size(map);
            bounds = new ColliderBox(o.x + minX * c.x, o.y + minY * c.y, o.x + (maxX + 1) * c.x, o.y + (maxY + 1) * c.y);
            return true;
        }

        internal override int ShapeCount
        {
            get
            {
                Tilemap map = Map();
                return map == null ? 0 : map.ColumnCount;
            }
        }

        internal override void ShapesIn(ColliderBox area, List<ColliderBox> into)
        {
            Tilemap map = Map();
            if (map == null || map.ColumnCount == 0) return;
            Vector2 o = Origin(map), c = Size(map);
            // Cell x touches [area.minX, area.maxX] when o.x + x * c.x <= area.maxX and o.x + (x + 1) * c.x >= area.minX.
            double fromX = Math.Ceiling((area.minX - o.x) / c.x - 1f), toX = Math.Floor((area.maxX - o.x) / c.x);
            double fromY = Math.Ceiling((area.minY - o.y) / c.y - 1f), toY = Math.Floor((area.maxY - o.y) / c.y);
            if (toX < fromX || toY < fromY) return;
            if ((toX - fromX + 1) * (toY - fromY + 1) <= map.ColumnCount)
            {
                for (int x = (int)fromX; x <= (int)toX; x++)
                    for (int y = (int)fromY; y <= (int)toY; y++)
                        if (map.HasColumn(x, y)) into.Add(CellBox(o, c, x, y));
                return;
            }
            foreach (long key in map.ColumnKeys)
            {
                ColliderBox b = CellBox(o, c, Tilemap.ColumnX(key), Tilemap.ColumnY(key));
                if (b.Overlaps(area)) into.Add(b);
            }
        }

        /// <summary>The point is in the cell that WorldToCell gives for it.</summary>
        internal override bool OverlapPoint(float x, float y)
        {
            Tilemap map = Map();
            if (map == null) return false;
            Vector2 o = Origin(map), c = Size(map);
            return map.HasColumn((int)Math.Floor((x - o.x) / c.x), (int)Math.Floor((y - o.y) / c.y));
        }

        internal override float RayEnter(float ox, float oy, float dx, float dy, float maxDistance)
        {
            if (OverlapPoint(ox, oy)) return 0f;
            Tilemap map = Map();
            if (map == null) return -1f;
            ColliderBox bounds;
            if (!WorldBounds(out bounds) || bounds.RayEnter(ox, oy, dx, dy, maxDistance) < 0f) return -1f;
            Vector2 o = Origin(map), c = Size(map);
            float nearest = -1f;
            foreach (long key in map.ColumnKeys)
            {
                float at = CellBox(o, c, Tilemap.ColumnX(key), Tilemap.ColumnY(key)).RayEnter(ox, oy, dx, dy, maxDistance);
                if (at >= 0f && (nearest < 0f || at < nearest)) nearest = at;
            }
            return nearest;
        }
    }
}
