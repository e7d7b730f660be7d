/*
 * Declares an empty Unity component that adds no fields or behavior.
 */
using UnityEngine;

public class WaysideCollider : MonoBehaviour {
}
