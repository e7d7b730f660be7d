/*
 * Base for road events that allow only one to be active at a time, tracked in the static
 * currentRoadEx. Subclasses run base.show and base.hide first and stop on false.
 */
using UnityEngine;

public class RoadEx : MonoBehaviour
{
    public enum RoadEx_Type
    {
        Accelerate,
        Decelerate,
        RoadBlock
    }
    public RoadEx_Type roadex_Type;
    public CarController carCtrl;
    protected bool isShow = false;
    public float length;
    public int laneType;
    public static RoadEx currentRoadEx = null;

    public virtual bool hide()
    {

        if (!isShow)
            return false;

        gameObject.SetActive(false);

        AiMap.limitLane = -1;
        isShow = false;

        currentRoadEx = null;
        return true;
    }

    public virtual bool show(Vector3 startPos)
    {
        if (isShow)
            return false;

        // Refuses while any other road event, of any subclass, is active.
        if (currentRoadEx != null)
            return false;

        gameObject.SetActive(true);

        isShow = true;
        currentRoadEx = this;
        return true;
    }

    protected bool isCarIn()
    {
        float carPos_z = carCtrl.currentCar.transform.position.z;
        float carPos_x = carCtrl.currentCar.transform.position.x;

        // Inside means the car's z is within half the length of the centre and Lane.isInLane
        // accepts its x.
        if ((carPos_z >= transform.position.z - 0.5f * length) && (carPos_z <= transform.position.z + 0.5f * length))
        {          
            return Lane.isInLane(laneType, carPos_x);
        }

        return false;
    }
}
