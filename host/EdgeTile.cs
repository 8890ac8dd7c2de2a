using UnityEngine;
using UnityEngine.Tilemaps;

/// <summary>
/// The scene's tile of a raised level's edges, one a level and season (GameScript.elevatedEdge1,
/// elevatedEdge1Winter, ...), chosen by its neighbours in its tilemap as a rule tile is: a cell
/// with raised ground below it is walked on (its season's walkable sprite); a straight edge, raised
/// left and right but not below, shows the sprite that stairs are laid on; any other edge is a
/// corner (the tile's own sprite). Setting or removing it refreshes the cells around it.
/// </summary>
public class EdgeTile : Tile
{
    public Sprite walkable;
    public Sprite stairs;

    public override void GetTileData(Vector3Int position, ITilemap tilemap, ref TileData tileData)
    {
        if (Raised(tilemap, position, 0, -1)) tileData.sprite = walkable;
        else if (Raised(tilemap, position, -1, 0) && Raised(tilemap, position, 1, 0)) tileData.sprite = stairs;
        else tileData.sprite = sprite;
    }

    public override void RefreshTile(Vector3Int position, ITilemap tilemap)
    {
        for (int x = -1; x <= 1; x++)
            for (int y = -1; y <= 1; y++)
                tilemap.RefreshTile(new Vector3Int(position.x + x, position.y + y, position.z));
    }

    static bool Raised(ITilemap tilemap, Vector3Int position, int x, int y)
    {
        return tilemap.GetTile(new Vector3Int(position.x + x, position.y + y, position.z)) != null;
    }
}
