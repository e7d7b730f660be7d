// Stand-in for NGUI's UIButton: only its enabled flag.
using UnityEngine;

public class UIButton : MonoBehaviour {
	public bool isEnabled = true;
}
