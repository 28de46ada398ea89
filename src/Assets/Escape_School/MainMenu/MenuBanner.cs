/*
 * Wraps one static flag, so every MenuBanner shares ShowMe.
 */
using UnityEngine;

public class MenuBanner : MonoBehaviour {
	
	static bool showMe=false;
	
	bool showMeCheck = false;
	
	public bool ShowMe {
		get {
			return showMe;
		}
		set {
			showMe = value;
		}
	}
	
}
