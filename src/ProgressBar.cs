/*
 * Draws a texture as a bar cropped by two fractions with immediate-mode GUI. Start and
 * setNewDrawPos cache the screen-scaled position and size, and OnGUI draws from those cached
 * values.
 */
using UnityEngine;

public class ProgressBar : MonoBehaviour
{
    public Vector2 fixedDrawPos;
    private Vector2 fixedTextureSize;
    public Vector2 drawPos = new Vector2(11f, 64f);
    public Texture texture;
    public float xProgress = 1f;
    public float yProgress = 1f;


    // Use this for initialization
    void Start()
    {

        fixedDrawPos = new Vector2(drawPos.x * GlobalDefine.screenScale.x, drawPos.y * GlobalDefine.screenScale.y);

        fixedTextureSize = new Vector2(texture.width * GlobalDefine.screenScale.x, texture.height * GlobalDefine.screenScale.y);
    }

    // Update is called once per frame
    void Update()
    {
    }

    void OnGUI()
    {
        // Nothing is drawn unless both fractions exceed 0.01. The rect is pushed down by the
        // unfilled share so the bar grows upward: yProgress 0.25 with height 100 draws 25 high, 75
        // lower.
        if (yProgress > 0.01f && xProgress > 0.01f)
            GUI.DrawTextureWithTexCoords(new Rect(fixedDrawPos.x, fixedDrawPos.y + (1f - yProgress) * fixedTextureSize.y, fixedTextureSize.x * xProgress, fixedTextureSize.y * yProgress), texture, new Rect(0f, 0f, xProgress, yProgress));

    }

    public void setNewDrawPos(Vector2 newPos)
    {
        this.drawPos = newPos;

        fixedDrawPos = new Vector2(drawPos.x * GlobalDefine.screenScale.x, drawPos.y * GlobalDefine.screenScale.y);

        fixedTextureSize = new Vector2(texture.width * GlobalDefine.screenScale.x, texture.height * GlobalDefine.screenScale.y);
    }

    public void setXProgress(float newValue)
    {

        // Clamps to 0..1, so 1.4 becomes 1 and -0.2 becomes 0.
        newValue = newValue < 1f ? newValue : 1f;
        xProgress = newValue > 0f ? newValue : 0f;
    }

    public void setYProgress(float newValue)
    {

        newValue = newValue < 1f ? newValue : 1f;
        yProgress = newValue > 0f ? newValue : 0f;
    }
}
