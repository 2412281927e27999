/*
 * Scales a GUIText from a 480x800 layout to the current screen in Start, multiplying its pixel
 * offset by the width and height ratios. Awake only prints the starting font size.
 */
using UnityEngine;

public class AdjustText : MonoBehaviour {

    public GUIText myText;

    private float origW = 480f;
    private float origH = 800f;

    private void Awake()
    {
        print(myText.fontSize);
    }

    private void Start()
    {
        float ratioW = Screen.width / origW;
        float ratioH = Screen.height / origH;

        Vector2 pos = myText.pixelOffset;
        int size = myText.fontSize;

        myText.pixelOffset = new Vector2(pos.x * ratioW, pos.y * ratioH);
        // Font size follows the width ratio alone. For example, a 720-wide screen gives a ratio of
        // 1.5, so size 20 becomes 30.
        myText.fontSize = Mathf.RoundToInt(size * ratioW);
    }

}
