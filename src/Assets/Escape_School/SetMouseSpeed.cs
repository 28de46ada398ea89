/*
 * An empty component with no fields or callbacks, so it does nothing.
 */
using UnityEngine;

public class SetMouseSpeed : MonoBehaviour {
	
}
