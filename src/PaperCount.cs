/*
 * Shows a count as one of eleven sprites and mirrors itself to match the player's facing. Update
 * reads PlayerMovement each frame for the flip, while UpdateCounter is called with a new count to
 * swap the sprite.
 */
using UnityEngine;

public class PaperCount : MonoBehaviour
{

    public PlayerMovement player;

    public SpriteRenderer currentSprite;
    
    public Sprite sprite_0;
    public Sprite sprite_1;
    public Sprite sprite_2;
    public Sprite sprite_3;
    public Sprite sprite_4;
    public Sprite sprite_5;
    public Sprite sprite_6;
    public Sprite sprite_7;
    public Sprite sprite_8;
    public Sprite sprite_9;
    public Sprite sprite_max;

    // Update is called once per frame
    void Update()
    {
        // A negative x scale mirrors this object horizontally while the player faces left, and
        // facing right restores the normal scale.
        if (player.IsFacingLeft())
        {
            transform.localScale = new Vector2(-1, 1);
        }
        else
        {
            transform.localScale = new Vector2(1, 1);
        }
    }

    /// <summary>
    /// Counts 0 to 9 map to sprite_0 through sprite_9, and 10 maps to sprite_max. Any other value,
    /// such as -1 or 11, leaves the current sprite unchanged.
    /// </summary>
    public void UpdateCounter(int cant)
    {
        if (cant == 0)
            currentSprite.sprite = sprite_0;
        if (cant == 1)
            currentSprite.sprite = sprite_1;
        if (cant == 2)
            currentSprite.sprite = sprite_2;
        if (cant == 3)
            currentSprite.sprite = sprite_3;
        if (cant == 4)
            currentSprite.sprite = sprite_4;
        if (cant == 5)
            currentSprite.sprite = sprite_5;
        if (cant == 6)
            currentSprite.sprite = sprite_6;
        if (cant == 7)
            currentSprite.sprite = sprite_7;
        if (cant == 8)
            currentSprite.sprite = sprite_8;
        if (cant == 9)
            currentSprite.sprite = sprite_9;
        if (cant == 10)
            currentSprite.sprite = sprite_max;
    }
}
