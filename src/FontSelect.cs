/*
 * Picks one of four fonts for a GUIText from the screen width on Awake. It can also tint the font
 * through a copied material.
 */
using UnityEngine;

public class FontSelect : MonoBehaviour {

	public const int FONT_MINI	= 0;
	public const int FONT_SMALL	= 1;
	public const int FONT_MIDDLE	= 2;
	public const int FONT_LARGE	= 3;
	public const int MAX_FONTS_COUNT	= 4;
	
	public Color	fontColor = Color.white;
	public Font[]	fonts = new Font[ MAX_FONTS_COUNT ];
	public bool		isSetColer;
	private int	textSize;

	public void Awake () {
	    // Width thresholds map to font indices; for example, a 320-pixel-wide screen gives index
	    // 1.
	    if( Screen.width < 300 ) { textSize = 0; }
	    else if( Screen.width < 400 ) { textSize = 1; } 
	    else if( Screen.width < 500 ) { textSize = 2; } 
	    else { textSize = 3; }
		GetComponent<GUIText>().font = fonts[textSize];
		// A tint is applied only when the flag is set and the colour differs from the default
		// white.
		if( fontColor != Color.white && isSetColer ) {
			// The tint goes on a copy of the font's material, so other texts sharing that font
			// keep their colour.
			Material mt = new Material(GetComponent<GUIText>().font.material);
			mt.color = fontColor;
			GetComponent<GUIText>().material = mt;
			
		}
	}
	
	public void setActive(bool newActivity)
	{
		gameObject.active = newActivity;
	}
}
