/*
 * Moves one pooled coin toward the car along -z at CarController.carSpeed, using
 * MySmoothDeltaTime, and holds it still in the UI and Pause states. A coin is collected after a
 * trigger hit from layer 9 once its z is below 10. It is dropped once it passes z -10, and it
 * switches to homing on the car while Magnet is active. GoldCreater places each coin and calls
 * reset, and destory hands it back to GoldCreater's pool.
 */
using UnityEngine;

public class Gold : MonoBehaviour {

	/// <summary>
	/// A coin whose z is below 30 (ahead of the car or just past it) starts homing when Magnet is
	/// active.
	/// </summary>
	private const float distanceForGoldMagnet = 30;
	private const float distanceToCarForCollision = 10;
	private const float goldLength = 1.2f;
	private const float goldMagnetTime = 0.5f;
	/// <summary>
	/// goldMagnetTime squared, so that the x motion covers deltaX in goldMagnetTime.
	/// </summary>
	private const float goldMagnetTimeSquare = goldMagnetTime * goldMagnetTime;
	private const float rotateSpeed = 4;

	private Car car = null;
	private float carXLength;
	private float carZLength;
	private float countTime = 0;
	/// <summary>
	/// Offset from coin to car, captured on the first homing frame while hasAnimEnter is false.
	/// </summary>
	private float deltaX = 0;
	private float deltaZ = 0;
	private GameController gameCtrl;
	private GoldCreater goldCreater;
	private bool hasAnimEnter = false;
	private bool isInit = false;
	private bool usingGoldMagnet = false;
	/// <summary>
	/// Set by OnTriggerEnter and read in Update; destory clears it so a pooled coin does not come
	/// back already hit.
	/// </summary>
	private bool isCarCollsion = false;

	/// <summary>
	/// The coin goes back to the pool first; the counter, event and sound follow only when isGet is
	/// true, as for a car hit or a finished homing.
	/// </summary>
	public void destory(bool isGet){
		goldCreater.putBackGold (this);
		if (isGet) {
			UIPlaying.countCoins ++;
			EventManager.onGetGoldUpdate();

			AudioController.playSound(AudioName.GetGold);
		}
		isCarCollsion = false;
	}

	/// <summary>
	/// x moves with constant acceleration 2·deltaX/0.25, which sums to deltaX over 0.5 seconds: for
	/// deltaX 3 the speed grows to 12 and the coin travels 3. Meanwhile z moves at the steady rate
	/// deltaZ/0.5.
	/// </summary>
	private void goldMagnet(){
		if (!hasAnimEnter) {
			hasAnimEnter = true;
			deltaX = car.transform.position.x - gameObject.transform.position.x;
			deltaZ = car.transform.position.z - gameObject.transform.position.z;
			countTime = 0;
		}
		countTime += MySmoothDeltaTime.deltaTime;

		float x = gameObject.transform.position.x;
		float z = gameObject.transform.position.z + MySmoothDeltaTime.deltaTime * (deltaZ / goldMagnetTime);
		x += MySmoothDeltaTime.deltaTime * (2 * countTime * deltaX / goldMagnetTimeSquare);
		gameObject.transform.position = new Vector3 (x, gameObject.transform.position.y, z);

		if(countTime > goldMagnetTime){
			destory(true);
		}
	}

	/// <summary>
	/// Re-aims x at the car's current position every frame with twice goldMagnet's acceleration,
	/// while z closes at the speed fixed on entry. For an entry deltaZ of -20 that speed is 40
	/// units per second toward the car. It never ends by itself; Update collects the coin on
	/// contact.
	/// </summary>
	private void goldMagnetTrack(){
		if (!hasAnimEnter) {
			hasAnimEnter = true;
			deltaX = car.transform.position.x - gameObject.transform.position.x;
			deltaZ = car.transform.position.z - gameObject.transform.position.z;
			countTime = 0;
			EventManager.onGoldMagnet();
		}

		float deltaTrackX = car.transform.position.x - gameObject.transform.position.x;
		float deltaTrackZ = car.transform.position.z - gameObject.transform.position.z;

		float x = gameObject.transform.position.x;
		float z = gameObject.transform.position.z;
		countTime += MySmoothDeltaTime.deltaTime;
		x += MySmoothDeltaTime.deltaTime * (2 * countTime * deltaTrackX / goldMagnetTimeSquare) * 2;
		// Moves toward the car's z at the speed fixed on entry; a coin already at the car's z stays.
		if (deltaTrackZ != 0) z += MySmoothDeltaTime.deltaTime * (deltaTrackZ/Mathf.Abs(deltaTrackZ)) * Mathf.Abs(deltaZ / goldMagnetTime);
		gameObject.transform.position = new Vector3 (x, gameObject.transform.position.y, z);
	}

	/// <summary>
	/// Looks up its references only once, so GoldCreater.instance must already be set by
	/// GoldCreater's Awake.
	/// </summary>
	private void init(){
		if (!isInit) {
			goldCreater = GoldCreater.instance;
			car = goldCreater.carCtrl.currentCar;
			gameCtrl = goldCreater.carCtrl.gameCtrl;
			isInit = true;
			isCarCollsion = false;
		}
	}

	public void reset(){
		init ();
		usingGoldMagnet = false;
		hasAnimEnter = false;
		deltaX = 0;
		deltaZ = 0;
		countTime = 0;
		this.gameObject.transform.rotation = Quaternion.identity;
	}

	void Start () {
		init ();
	}

	void OnTriggerEnter(Collider other){
		if (other.gameObject.layer == 9) {
			isCarCollsion = true;
		}
	}

	void Update () {
		if (GameState.state != GameState.State.UI && GameState.state != GameState.State.Pause) {
			if (!usingGoldMagnet) {
				transform.position += new Vector3 (0, 0, -CarController.carSpeed) * MySmoothDeltaTime.deltaTime;
				if (transform.position.z < -distanceToCarForCollision) {
					destory (false);
				}
				if(transform.position.z < distanceToCarForCollision && 
				   isCarCollsion){
					destory (true);
				}

				if (gameCtrl.gameProp.isPropUsing (GameProp.Type.Magnet)) {
					if (transform.position.z < distanceForGoldMagnet) {
						// Homing stays on until reset, even after Magnet runs out.
						usingGoldMagnet = true;
					}
				}
			} else {
				goldMagnetTrack();
				if(isCarCollsion){
					destory (true);
				}
			}
			if (transform.position.z < 42) {
				gameObject.transform.RotateAroundLocal (Vector3.up, MySmoothDeltaTime.deltaTime * rotateSpeed);
			}
		}
	}

}
