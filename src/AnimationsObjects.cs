using UnityEngine;
using System.IO;

/// <summary>
/// Scrolls the material's main texture by the given speeds each frame, wrapping each offset back
/// below 1 so it never grows without bound.
/// </summary>
public class TextureAnimation : MonoBehaviour {
	
	public float offsetSpeed_X;
	public float offsetSpeed_Y;
	
	void Update () {
		float offset_Y = GetComponent<Renderer>().material.mainTextureOffset.y;
		float offset_X = GetComponent<Renderer>().material.mainTextureOffset.x;
		
		// Scaling by deltaTime makes the speed units per second, so the scroll rate does not
		// depend on frame rate.
		offset_Y += Time.deltaTime * offsetSpeed_Y;
		offset_X += Time.deltaTime * offsetSpeed_X;
		
		// Only positive drift is wrapped; a negative speed lets the offset decrease without limit.
		if (offset_Y > 1.0f) {
			--offset_Y;
		}

		if(offset_X > 1.0f) {
			--offset_X;
		}

		GetComponent<Renderer>().material.mainTextureOffset = new Vector2 (offset_X, offset_Y);
	}
	
}
 
public class Tool_PackAtlaTextures : MonoBehaviour
{
   // Input	
   public Texture2D textureAtla;
   public Texture2D[] textures;
 
   public Rect[] UVRects;
   byte[] bytes;
	
   void Start ()
   {
      // Pack the textures into the atlas
     UVRects = textureAtla.PackTextures(textures,1);
		
	   // May be required in some cases where you cant see the output in the scene or game
	  GetComponent<GUITexture>().texture = textureAtla;
		
      // Writes the packed atlas as a PNG under the data folder, replacing any earlier file of that
      // name.
      bytes = textureAtla.EncodeToPNG();
      File.WriteAllBytes (Application.dataPath + "/SavedScreen.png", bytes); 
      print(Application.dataPath);		
   }	
	
   void Update ()
   {
		
   }	
	
}
