/*
 * Shows a count of 1 to 3 as one third, two thirds or full sprite fill.
 */
using UnityEngine;

public class PropertyTexturesStore : MonoBehaviour
{

    public bool setProperty(int count)
    {
        this.FG.fillAmount = levels[count-1];

       
        return true;
    }

    float[] levels = new float[] { 0.333f, 0.666f, 1.0f };
    public UISprite FG;
}
