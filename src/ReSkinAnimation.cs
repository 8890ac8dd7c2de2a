/*
 * Reskins an animated SpriteRenderer. Each LateUpdate, after the Animator has set the frame, it
 * finds the sprite with the same name in a loaded sheet and swaps it in. The sheet comes from
 * Resources under player/ or Sprites/ plus spriteSheetName. It is loaded in Awake, again on every
 * OnEnable, and whenever SetSprite runs, so a changed spriteSheetName takes effect on the next
 * enable or SetSprite call.
 */
using UnityEngine;
using System;

public class ReSkinAnimation : MonoBehaviour
{
    public string spriteSheetName;
    public bool isPlayer;

    Sprite[] subSprites;
    int counter;
    SpriteRenderer r;
    string spriteName;

    // Use this for initialization
    void Awake()
    {
        r = GetComponent<SpriteRenderer>();

        if(isPlayer)
        {
            subSprites = Resources.LoadAll<Sprite>("player/" + spriteSheetName);
        }
        else
        {
            subSprites = Resources.LoadAll<Sprite>("Sprites/" + spriteSheetName);
        }
    }

    void OnEnable()
    {
        // Fetches the renderer if it is not yet cached before the sheet is reloaded.
        if(r == null)
        {
            r = GetComponent<SpriteRenderer>();
        }
        if (isPlayer)
        {
            subSprites = Resources.LoadAll<Sprite>("player/" + spriteSheetName);
        }
        else
        {
            subSprites = Resources.LoadAll<Sprite>("Sprites/" + spriteSheetName);
        }
    }

    void SetSprite(string s)
    {
        spriteSheetName = s;
        if (isPlayer)
        {
            subSprites = Resources.LoadAll<Sprite>("player/" + spriteSheetName);
        }
        else
        {
            subSprites = Resources.LoadAll<Sprite>("Sprites/" + spriteSheetName);
        }
    }

    void LateUpdate()
    {
        // Match sprite name to that of sprite in the subSprite array.
        spriteName = r.sprite.name;
        // Array.Find returns null when no name matches or the sheet loaded empty; in that case the
        // Animator's own frame stays.
        Sprite s = Array.Find(subSprites, item => item.name == spriteName);

        // If corresponding sprite is found, switch to it.
        if (s)
        {
            r.sprite = s;
        }
    }
}
