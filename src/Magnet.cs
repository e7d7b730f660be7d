using UnityEngine;

public class Magnet : MonoBehaviour
{
	private const float distanceToCarForCollision = 10f;	// 車からそれ以下になると判定チェック
	private const float length = 1.2f;						// 長さ
	private float carXLength;				// 車のXの長さ（今回は使用していません）
	private float carZLength;				// 車のZの長さ
	private GameController gameCtrl;		// ゲームコントローラーの参照
	private bool isCarCollsion;				// 車がアイテムとぶつかったかどうかの判定

	// Use this for initialization
	void Awake ()
	{
		gameCtrl = GameController.instance; // ゲームコントローラーの参照を取得しておく
	}

	/**
	 * 磁石を非表示にして当たり判定もOFFにする関数
	 * GameControllerの方から呼ばれる
	 */
	public void hide ()
	{
		gameObject.SetActive (false);
		isCarCollsion = false;
	}

	/**
	 * collider(Is Trigger)がほかのGameObjectとぶつかった時に呼ばれる関数
	 */
	void OnTriggerEnter (Collider other)
	{
		// アイテムと車が衝突したら
		if (other.gameObject.layer == 9) {
			// 車とアイテムがぶつかった判定にする
			isCarCollsion = true;
		}
	}

	/**
	 * 磁石を引数で渡された座標に表示するための関数
	 * GameControllerの方から呼ばれる
	 */
	public void show (float startPos)
	{
		gameObject.SetActive (true);
		// The integer Random.Range excludes its upper bound, so only lanes 0 to 2 are picked.
		transform.position = new Vector3 (Lane.convertToXpos (Random.Range (0, 3)), 0, startPos);
	}

	void Start ()
	{
	}

	// Update is called once per frame
	void Update ()
	{
		// ゲームが一時停止中だったら or ゲーム中じゃない時には移動しない
		if (GameState.state == GameState.State.UI || GameState.state == GameState.State.Pause) {
			return;
		}
		// Moves toward the car at car speed. It uses the smoothed frame time so the magnet stays
		// in step with other moving objects.
		transform.position += new Vector3 (0, 0, -CarController.carSpeed * MySmoothDeltaTime.deltaTime);
		// 画面外まで移動したら
		if (transform.position.z < -10) {
			hide ();
		}
    
		// 任意の場所以下になったら
		if (transform.position.z < distanceToCarForCollision) {
			// 車とアイテムぶつかっていたら
			if (isCarCollsion) {
				// The collision flag is kept until hide, so a hit made in another state is
				// collected once the state returns to Play or Recover.
				if (GameState.state == GameState.State.Play || GameState.state == GameState.State.Recover) {
					// ゲームの状態がPlay or Recoverの時にアイテムを取る
					gameCtrl.gameProp.buyProp (GameProp.Type.Magnet, 1);	// +1個
					gameCtrl.gameProp.useProp (GameProp.Type.Magnet);	// -1個
					hide ();
					AudioController.playSound (AudioName.GetMagnet);
				}
			}
		}
	}
}
