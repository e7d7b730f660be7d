/*
 * Controls how a MyButton's child parts look. Start collects the children if none were assigned,
 * then hands setNormal, setActived and setDisable to btMain as callbacks. Those callbacks rescale
 * or recolour each child according to activedType. isClick reads and writes btMain's own flag.
 */
using UnityEngine;

public class MyButtonContainer : MonoBehaviour {
	public MyButton btMain;				// ボタンの本体
	public GameObject[] childrenObject;			// ボタンの画像等の子パーツ
	public ButtonActivedType activedType = ButtonActivedType.ChangeScale;		// 押されたときの見た目の変化タイプ

	public void hide(){
		gameObject.SetActive(false);
	}

	/**
	 * ボタンが押された時の見た目の変化
	 * 引数はMyButtonから
	 * */
	private void setActived(int btID){
		// ボタンの種類が大きさ変更だったら
		if (activedType == ButtonActivedType.ChangeScale) {
			// すべての子オブジェクトの大きさを押した時の大きさにする
			for (int i = 0; i < childrenObject.Length; i++) {
				// Only X and Y take the pressed scale; each child keeps its own Z.
				childrenObject[i].transform.localScale = new Vector3(btMain.activedScale.x, btMain.activedScale.y, childrenObject[i].transform.localScale.z);
			}
		// ボタンの種類が色変更だったら
		} else if (activedType == ButtonActivedType.ChangeColor){
			// すべての子オブジェクトの色を押した時の色にする
			for (int i = 0; i < childrenObject.Length; i++) {
				childrenObject[i].GetComponent<GUITexture>().color = btMain.activedColor;
			}
		}
	}
	/// <summary>
	/// This ignores activedType and recolours through GUITexture, so each child needs that
	/// component; the int argument of each callback is never read.
	/// </summary>
	private void setDisable(int id){
		for (int i = 0; i < childrenObject.Length; i++) {
				childrenObject[i].GetComponent<GUITexture>().color = btMain.activedColor;
			}
	}
	private void setNormal(int btID){
		// ボタンの種類が大きさ変更だったら
		if (activedType == ButtonActivedType.ChangeScale) {
			// すべての子オブジェクトの大きさを非表示0にする
			for (int i = 0; i < childrenObject.Length; i++) {
				// In scale mode the normal state shrinks children to zero, so they are visible
				// only while pressed.
				childrenObject[i].transform.localScale = Vector3.zero;
			}
		// ボタンの種類が色変更だったら
		} else if (activedType == ButtonActivedType.ChangeColor){
			// すべての子オブジェクトの色を元の色にする
			for (int i = 0; i < childrenObject.Length; i++) {
				childrenObject[i].GetComponent<GUITexture>().color = btMain.normalColor;
			}
		}
	}
	
	public void show(){
		gameObject.SetActive(true);
	}

	// Use this for initialization
	void Start () {
		// 子オブジェクトの情報がなかったら
		if (childrenObject.Length == 0) {
			// Children are taken in transform order; an array already filled in the inspector is
			// kept as is.
			childrenObject = new GameObject[transform.GetChildCount()];
			// すべての子オブジェクトの情報を取得する
			for (int i = 0; i < childrenObject.Length; i++) {
				childrenObject[i] = transform.GetChild(i).gameObject;
			}
		}
		// ボタンの見た目を変化させる関数の情報を格納しておく
		btMain.normalMethod = setNormal;
		btMain.activedMethod = setActived;
		btMain.disableMethod = setDisable;
	}

	/// <summary>
	/// Forwards straight to btMain, so setting it here changes the button's own click state.
	/// </summary>
	public bool isClick{
		get{return btMain.isClick;}
		set{btMain.isClick = value;}
	}
}
