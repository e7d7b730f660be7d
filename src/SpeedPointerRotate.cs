/*
 * Draws a speedometer needle with immediate-mode GUI, rotated about a pivot by an angle taken from
 * UIPlaying.showSpeedf. Start scales position, pivot and size by GlobalDefine.screenScale.
 */
using UnityEngine;

public class SpeedPointerRotate : MonoBehaviour
{
    public Vector2 fixedDrawPos;
    private Vector2 fixedRotatePos;
    private Vector2 fixedTextureSize;
    private const float maxAngle = 68.6f;
    private const float maxSpeed = 300f;
    private const float minAngle = -160;

    public float rotAngle;
    public Vector2 drawPos = new Vector2(48f, 212f);
    public Vector2 rotatePos = new Vector2(52.5f, 240f);
    public Texture texture;

    // Use this for initialization
    void Start()
    {
        fixedDrawPos = new Vector2(drawPos.x * GlobalDefine.screenScale.x, drawPos.y * GlobalDefine.screenScale.y);
        fixedRotatePos = new Vector2(rotatePos.x * GlobalDefine.screenScale.x, rotatePos.y * GlobalDefine.screenScale.y);

        fixedTextureSize = new Vector2(texture.width * GlobalDefine.screenScale.x, texture.height * GlobalDefine.screenScale.y);
    }

    // Update is called once per frame
    void Update()
    {

    }

    float getAngle()
    {
        // Linear from -160 degrees at speed 0 to 68.6 at 300, a 228.6 degree sweep, so 150 gives
        // -45.7. Higher speeds go past 68.6.
        return minAngle + (UIPlaying.showSpeedf / maxSpeed) * (maxAngle - minAngle);
    }

    void OnGUI()
    {
        if ((GameState.state != GameState.State.Pause) && (GameState.state != GameState.State.Over))
        {
            // The rotation changes GUI.matrix for the draw below, and the angle is kept in
            // rotAngle.
            GUIUtility.RotateAroundPivot((rotAngle = getAngle()), fixedRotatePos);
            GUI.DrawTexture(new Rect(fixedDrawPos.x, fixedDrawPos.y, fixedTextureSize.x, fixedTextureSize.y), texture);
        }
    }
}
