using UnityEngine;

public class Tool_MeasureModelSizeMeasure : MonoBehaviour {
	
	// 获取Mesh的长宽高
	void Start () 
	{
		// Bounds are world-space, so the size includes the object's scale and rotation.
		Vector3 size = this.GetComponent<Renderer>().bounds.size;
	}
	
	// Update is called once per frame
	void Update () 
	{
	
	}
}
