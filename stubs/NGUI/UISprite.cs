// Stand-in for NGUI's UISprite: a widget with a fill amount (0..1).
public class UISprite : UIWidget {
	public float fillAmount = 1f;
}
