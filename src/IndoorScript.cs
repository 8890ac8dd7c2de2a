/*
 * Swaps the wallpaper and flooring sprites by loading a numbered sprite from Resources. For
 * example, ChangeWallpaper(3) loads Indoor/Wallpaper/Wallpaper3.
 */
using UnityEngine;

public class IndoorScript : MonoBehaviour
{
    public SpriteRenderer wallpaper, flooring;

    public void ChangeWallpaper(int a)
    {
        // Resources.Load returns null when no asset matches the path, which leaves the renderer
        // with no sprite.
        wallpaper.sprite = Resources.Load<Sprite>("Indoor/Wallpaper/Wallpaper" + a);
    }

    public void ChangeFlooring(int a)
    {
        flooring.sprite = Resources.Load<Sprite>("Indoor/Flooring/Flooring" + a);
    }
}
