/*
 * Shows a number as a row of digit textures built under this object by
 * UIUtil.numConvertToTextureShow. The textures are rebuilt only when the text changes or nothing
 * is shown, and showNum records the last text drawn.
 */
using UnityEngine;

public class NumberTexture : MonoBehaviour {
	public UIUtil.NumberAlignment align = UIUtil.NumberAlignment.Middle;
	public bool isAddComma = true;							// コンマ付けるかどうか
	public bool isShowAutomatically = true;					// Startで自動的に表示するかのどうか
	public Texture[] numberTextures;						// 数字テクスチャの素材
	public Rect pixelInset;									// rectTransform.pixelInset
	public string showNum;									// どのようにtextureを作ったかを記録しておく。ここで数字を変更してもテクスチャは変更されない
	public float spaceSize;									// 数値っぽく表示するための数値の間隔
	public int z_layer=1;

	private bool isShow;									// 表示されているかどうか

	/**
	 * 表示されているテクスチャを非表示にするための関数
	 * */
	public void hide(){
		// すべての子を消す
		for (int i = 0; i < transform.GetChildCount(); i++) {
			// Destroy takes effect at the end of the frame, so the child count stays fixed while
			// this loop runs.
			Destroy(transform.GetChild(i).gameObject);
		}
		isShow = false;
	}

	/** 
	 * 数値をテクスチャにして表示する関数 
	 */
	public void show(int num){
		// 前回表示してたのと違う数値が渡されたら or 表示してないテクスチャだったら
		if (showNum != num.ToString() || !isShow) {
			// Old digit objects are removed first so the new ones are not stacked on top of them.
			hide();
			showNum = num.ToString();
      UIUtil.numConvertToTextureShow(gameObject, showNum, numberTextures, pixelInset, spaceSize, GlobalDefine.screenScale, isAddComma, align, z_layer);
			isShow = true;
		}
	}

	/** 
	 * 数値をテクスチャにして表示する関数 
	 */
	public void show(string strNum){
		// 前回表示してたのと違う数値が渡されたら or 表示してないテクスチャだったら
		if (showNum != strNum || !isShow) {
			hide();
			showNum = strNum;
      UIUtil.numConvertToTextureShow(gameObject, showNum, numberTextures, pixelInset, spaceSize, GlobalDefine.screenScale, isAddComma, align, z_layer);
			isShow = true;
		}
	}

	// Use this for initialization
	void Start () {
		if (isShowAutomatically) {
			// isShow starts false, so this first call always builds the textures from the showNum
			// set in the inspector.
			show(showNum);
		}
	}
	
	// Update is called once per frame
	void Update () {
	}
}
