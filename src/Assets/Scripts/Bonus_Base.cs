/*
 * One flag kept in a static field, so every instance shares it.
 */
using UnityEngine;

public class Bonus_Base
{
	private static bool startUnnormal;
	
	public bool StartUnnormal {
		get {
			return startUnnormal;
		}
		set {
			startUnnormal = value;
		}
	}
}
