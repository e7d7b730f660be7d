/*
 * An options screen that adds nothing to UIBase.
 */
using UnityEngine;

public class UIOptions : UIBase {
}
