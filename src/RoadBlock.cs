/*
 * Places an obstacle that blocks one side of the road for a random length and scrolls it toward
 * the car. Start builds a pool of side boxes per side and deactivates the object. Show picks a
 * side, sizes the block and its collider, activates only the needed parts, updates AiMap, tells
 * the AI controller and spawns a warning. Hide, called once the block has passed, undoes these
 * steps.
 */
using UnityEngine;

public class RoadBlock : RoadEx
{
    public AiController aiCtrl;
    private float[] blockOffsets_X = new float[] { -2.3f, 2.3f }; 
    private const int maxSideBoxCount = 20;
    private const int minSideBoxCount = 5;
    private const float oneSideBoxLength = 3.5f;
    private const float frontLenth = 13f;
    private int sideBoxCount = 10;
    private int blockIndex = 0;

    private float sidesLenth;
    public GameObject[] blockFrontList;
    public GameObject[] blockSidesList;
    public GameObject[] boxTemlateList;
    private GameObject[] sideBoxes_L;
    private GameObject[] sideBoxes_R;
    public GameObject warningObject_L;
    public GameObject warningObject_R;

    public GameObject[] sideColliderList;
    private GameObject warningObjectHandle;

    public GameObject[] blockList;


    // Use this for initialization
    void Start()
    {

        // Each pool holds 20 boxes spaced 3.5 apart along local z, starting at 3.5, so show only
        // toggles how many are active.
        sideBoxes_L = new GameObject[maxSideBoxCount];
        GameObject obj;
        for (int i = 0; i < maxSideBoxCount; i++)
        {
            obj = GameObject.Instantiate(boxTemlateList[0]) as GameObject;
            obj.transform.parent = blockSidesList[0].transform;
            obj.transform.localPosition = new Vector3(0, 0, oneSideBoxLength * (i+1));
            obj.SetActive(false);
            sideBoxes_L[i] = obj;
        }
        sideBoxes_R = new GameObject[maxSideBoxCount];
        for (int i = 0; i < maxSideBoxCount; i++)
        {
            obj = GameObject.Instantiate(boxTemlateList[1]) as GameObject;
            obj.transform.parent = blockSidesList[1].transform;
            obj.transform.localPosition = new Vector3(0, 0, oneSideBoxLength * (i + 1));
            obj.SetActive(false);
            sideBoxes_R[i] = obj;
        }

        gameObject.SetActive(false);
    }

    // Update is called once per frame
    void Update()
    {
        if (GameState.state != GameState.State.UI)
        {

            if (!GameController.isUseFixedUpdate && GameState.state != GameState.State.Pause)
                transform.position += new Vector3(0, 0, -CarController.carSpeed * MySmoothDeltaTime.deltaTime);

            // Hidden once its far end, the centre plus half the length, is more than 10 units
            // behind z 0.
            if (transform.position.z + 0.5f * length < -10)
            {
                hide();
            }
        }
    }

    public override bool show(Vector3 startPos)
    {
        if (!base.show(startPos))
            return false;

        // blockIndex 0 or 1 picks the left or right block, and laneType maps 1 to 2, so the
        // limited lane is 0 or 2.
        blockIndex = laneType = Random.Range(0, 2);

        if (laneType == 1)
            laneType = 2;

        AiMap.limitLane = laneType;

        AiMap.isTwoLanes = true;
        // The integer Random.Range excludes its max, hence the +1: 5 to 20 boxes, giving a total
        // length of 30.5 to 83.
        sideBoxCount = Random.Range(minSideBoxCount, maxSideBoxCount + 1);

        sidesLenth = sideBoxCount * oneSideBoxLength;

        length = frontLenth + sidesLenth;

        // The centre goes half a length ahead, so the near end sits at startPos.z.
        transform.position = new Vector3(0, 0, startPos.z + 0.5f * length);

        {
            correctBlockAxis(frontLenth, sidesLenth, blockIndex);

            correctSideCollider(sideColliderList[blockIndex], sidesLenth);

            hideOther(blockIndex);

            if (blockIndex == 0)
            {
                hideOtherBoxes(sideBoxes_L, sideBoxCount);
            }
            else
            {
                hideOtherBoxes(sideBoxes_R, sideBoxCount);
            }
        }

        warningObjectHandle = Instantiate(blockIndex == 0 ? warningObject_L : warningObject_R) as GameObject;

        aiCtrl.onRoadBlockEnter();

        return true;
    }


    private void correctBlockAxis(float frontLength, float sidesLength, int index)
    {
        float a = (sidesLenth - frontLenth) / 2;
        // With 10 boxes, sides 35 and front 13 give a = 11, so the block sits at local z 79.
        blockList[index].transform.localPosition = new Vector3(blockOffsets_X[index], 0, -a + 90);

    }

    private void hideOther(int index)
    {
        for(int i = 0; i < blockList.Length ; i++)
        {
            if (index == i)
                blockList[i].SetActive(true);
            else
                blockList[i].SetActive(false);
        }
    }

    private void hideOtherBoxes(GameObject[] boxes, int showCount)
    {
        // Boxes below showCount are active and the rest inactive, so reused pools need no cleanup.
        for (int i = 0; i < boxes.Length; i++)
        {
            if (i < showCount)
                boxes[i].SetActive(true);
            else
                boxes[i].SetActive(false);

        }

    }

    private void correctSideCollider(GameObject sideCollider, float _sideLength)
    {
        Vector3 temp_pos = sideCollider.transform.localPosition;
        Vector3 temp_scale = sideCollider.transform.localScale;
        // The collider is centred at half the side length and scaled to the full length, e.g. 35
        // long at 17.5.
        sideCollider.transform.localPosition = new Vector3(temp_pos.x, temp_pos.y, _sideLength / 2);
        sideCollider.transform.localScale = new Vector3(temp_scale.x, temp_scale.y, _sideLength);
    }

    public override bool hide()
    {
        if (!base.hide())
            return false;

        // base.hide already set limitLane to -1; the two-lane rule ends with it.
        AiMap.isTwoLanes = false;

        aiCtrl.onRoadBlockExit();


        if (warningObjectHandle != null)
            Destroy(warningObjectHandle);


        return true;
    }
}
