/*
 * Builds coin formations ahead of the car and pools the Gold objects that make them up. createGold
 * picks a layout by type number. Each layout puts coins goldSpace apart in z from startPos.z,
 * taking x from a lane or from an AnimationCurve evaluated at the coin's index. Coins come from
 * goldStorage when possible, else from goldTemplate; they sit under this object while live and
 * move under goldStorageOject when returned. Start rebuilds every curve in code, replacing any
 * inspector values, so formations should be made after it.
 */
using UnityEngine;
using System.Collections.Generic;

public class GoldCreater : MonoBehaviour {
	/// <summary>
	/// The six Type_ values run 0 to 5; createGold does nothing for any other number.
	/// </summary>
	public const int goldTypeCount = 6;
	private const float leftEdge = -5.5f;
	private const float rightEdge = 5.5f;
	public const int Type_Ellipse = 5;
	public const int Type_Fish = 4;
	public const int Type_OneLine = 0;
	public const int Type_Opposite_S_Shape = 3;
	public const int Type_S_Shape = 2;
	public const int Type_ThreeLine = 1;

	public CarController carCtrl;
	public AnimationCurve curve_Opposite_S_Shape;
	public AnimationCurve curve_S_Shape;
	public AnimationCurve curveEllipse_Left;
	public AnimationCurve curveEllipse_Right;
	public AnimationCurve curveFish_Left;
	public AnimationCurve curveFish_Right;
	public GameObject goldEffectTemplate;
	public GameObject goldStorageOject;
	public GameObject goldTemplate;
	public static GoldCreater instance;

	/// <summary>
	/// Each count is also the curve's last key time, so indices 0 to count trace the whole shape.
	/// </summary>
	private int countGold_Opposite_S_Shape = 25;
	private int countGold_S_Shape = 25;
	private int countGoldEllipse = 15;
	private int countGoldFish = 15;
	private int countGoldOneLine = 20;
	private int countGoldThreeLine = 15;
	public float goldSpace = 3;
	private List<Gold> goldStorage = new List<Gold> ();

	void Awake(){
		instance = this;
	}

	private void create_Opposite_S_Shape(Vector3 startPos){
		createCurveImp (curve_Opposite_S_Shape, countGold_Opposite_S_Shape, startPos);
	}

	private void create_S_Shape(Vector3 startPos){
		createCurveImp (curve_S_Shape, countGold_S_Shape, startPos);
	}

	private void createCurveImp(AnimationCurve curve, int count, Vector3 startPos){
		// Runs count+1 times so both curve ends get a coin: an S shape puts 26 coins over 75 units
		// of z.
		for (int i = 0; i < count + 1; i++) {
			Gold gold = getGold();
			if(gold == null){
				gold = ((GameObject)Instantiate(goldTemplate)).GetComponent<Gold> ();
			}

			gold.transform.parent = this.transform;
			// startPos.x is not used; the curves start and end at x 0.
			gold.transform.position = new Vector3(
				curve.Evaluate(i),
				0.8F,
				startPos.z + i * goldSpace);
			gold.reset ();
		}
	}

	private void createEllipse(Vector3 startPos){
		// Both halves start and end at x 0 with the same z, so their end coins meet to close the
		// loop.
		createCurveImp (curveEllipse_Left, countGoldEllipse, startPos);
		createCurveImp (curveEllipse_Right, countGoldEllipse, startPos);
	}

	private void createFishShape(Vector3 startPos){
		createCurveImp (curveFish_Left, countGoldFish, startPos);
		createCurveImp (curveFish_Right, countGoldFish, startPos);
	}

	public void createGold(int type, Vector3 startPos){
		switch (type) {
		case Type_OneLine:
			createOneLine(startPos);
			break;
		case Type_ThreeLine:
			createThreeLine(startPos);
			break;
		case Type_S_Shape:
			create_S_Shape(startPos);
			break;
		case Type_Opposite_S_Shape:
			create_Opposite_S_Shape(startPos);
			break;
		case Type_Fish:
			createFishShape(startPos);
			break;
		case Type_Ellipse:
			createEllipse(startPos);
			break;
		}
	}

	public void createGoldEffect(Vector2 pos){
	}

	private void createOneLine(Vector3 startPos){
		// Random.Range with ints excludes the upper bound, so the lane is 0, 1 or 2.
		createOneLineImp (new Vector3 (Lane.convertToXpos(Random.Range(0, 3)), 0, startPos.z), countGoldOneLine);
	}

	private void createOneLineImp(Vector3 startPos, int countGold){
		// Places exactly countGold coins, one fewer than a curve of the same count.
		for (int i = 0; i < countGold; i++) {
			Gold gold = getGold();
			if(gold == null){
				gold = ((GameObject)Instantiate(goldTemplate)).GetComponent<Gold> ();
			}
			gold.transform.parent = this.transform;
			gold.transform.position = new Vector3(
				startPos.x , 
				0.8F, 
				startPos.z + i * goldSpace);
			gold.reset ();
		}
	}

	private void createThreeLine(Vector3 startPos){
		createOneLineImp (new Vector3 (Lane.convertToXpos(0), 
		                               0, 
		                               startPos.z), 
		                               countGoldThreeLine);
		
		createOneLineImp (new Vector3 (Lane.convertToXpos(1), 
		                               0, 
		                               startPos.z), 
		                               countGoldThreeLine);
		
		createOneLineImp (new Vector3 (Lane.convertToXpos(2), 
		                               0, 
		                               startPos.z), 
		                               countGoldThreeLine);
	}

	public void destroyAllGolds(){
		// Children are copied out first because destory reparents each coin under
		// goldStorageOject, which would shift GetChild indices mid-loop. Every child is expected
		// to carry Gold.
		GameObject[] gos = new GameObject[this.transform.GetChildCount()];
		for (int i = 0; i < gos.Length; i++) {
			gos[i] = this.transform.GetChild(i).gameObject;
		}
		for (int i = 0; i < gos.Length; i++) {
			gos[i].GetComponent<Gold>().destory(false);
		}
	}

	public Gold getGold(){
		if (goldStorage.Count == 0) {
			return null;
		}
		// Takes from the front; the coin is activated here but keeps its old state until the
		// caller runs reset.
		Gold pop = goldStorage [0];
		goldStorage.RemoveAt (0);
		pop.gameObject.SetActive (true);
		return pop;
	}

	public void putBackGold(Gold gold){
		if (gold != null) {
			gold.gameObject.SetActive (false);
			// Moving the coin out from under this object keeps destroyAllGolds from seeing pooled
			// coins.
			gold.transform.parent = goldStorageOject.transform;
			goldStorage.Add (gold);
		}
	}

	void Start () {
		Keyframe[] keyframes = new Keyframe[4];

		keyframes[0] = new Keyframe(0, 0);
		// With 25 coins the S reaches rightEdge at index 6.25, leftEdge at 18.75, and returns to 0
		// at 25.
		keyframes[1] = new Keyframe(0.25f * countGold_S_Shape, rightEdge);
		keyframes[2] = new Keyframe(0.75f * countGold_S_Shape, leftEdge);
		keyframes[3] = new Keyframe(countGold_S_Shape, 0);
		curve_S_Shape = new AnimationCurve (keyframes);

		keyframes[0] = new Keyframe(0, 0);
		keyframes[1] = new Keyframe(0.25f * countGold_S_Shape, leftEdge);
		keyframes[2] = new Keyframe(0.75f * countGold_S_Shape, rightEdge);
		keyframes[3] = new Keyframe(countGold_S_Shape, 0);
		curve_Opposite_S_Shape = new AnimationCurve (keyframes);

		keyframes = new Keyframe[3];
		keyframes [0] = new Keyframe (0, 0);
		// Tangents of ±1 at the ends set the slope leaving and entering x 0. This half peaks at
		// rightEdge at index 7.5, and the next half peaks at leftEdge.
		keyframes [0].outTangent = 1;
		keyframes [1] = new Keyframe (0.5f * countGoldEllipse, rightEdge);
		keyframes [2] = new Keyframe (countGoldEllipse, 0);
		keyframes [2].inTangent = -1;

		curveEllipse_Left = new AnimationCurve (keyframes);

		keyframes [0] = new Keyframe (0, 0);
		keyframes [0].outTangent = -1;
		keyframes [1] = new Keyframe (0.5f * countGoldEllipse, leftEdge);
		keyframes [2] = new Keyframe (countGoldEllipse, 0);
		keyframes [2].inTangent = 1;

		curveEllipse_Right = new AnimationCurve (keyframes);

		keyframes = new Keyframe[5];
		keyframes [0] = new Keyframe (0, 0);
		keyframes [0].outTangent = -1;
		// The fish body swings to leftEdge at index 5.625 and crosses x 0 at 11.25. It then forms
		// a tail reaching 1.375 on the other side at 13.125 and closes at 15.
		keyframes [1] = new Keyframe (0.375f * countGoldFish, leftEdge);
		keyframes [2] = new Keyframe (0.75f * countGoldFish, 0);
		keyframes [2].inTangent = 1;
		keyframes [2].outTangent = 1;
		keyframes [3] = new Keyframe (0.875f * countGoldFish, 1.375f);
		keyframes [4] = new Keyframe (countGoldFish, 0);
		keyframes [4].inTangent = -1;

		curveFish_Left = new AnimationCurve (keyframes);


		keyframes [0] = new Keyframe (0, 0);
		keyframes [0].outTangent = 1;
		keyframes [1] = new Keyframe (0.375f * countGoldFish, rightEdge);
		keyframes [2] = new Keyframe (0.75f * countGoldFish, 0);
		keyframes [2].inTangent = -1;
		keyframes [2].outTangent = -1;
		keyframes [3] = new Keyframe (0.875f * countGoldFish, -1.375f);
		keyframes [4] = new Keyframe (countGoldFish, 0);
		keyframes [4].inTangent = 1;

		curveFish_Right = new AnimationCurve (keyframes);
	}

	// Update is called once per frame
	void Update () {
	
	}
}
