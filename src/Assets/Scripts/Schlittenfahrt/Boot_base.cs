/*
 * Holds the four boat-item flags in static fields. Every instance, however it is created, reads
 * and writes the same values.
 */
using UnityEngine;

public class Boot_base
{
	private static bool diesel;
	private static bool oil;
	private static bool plug;
	private static bool key;
	
	public bool Diesel {
		get {
			return diesel;
		}
		set {
			diesel = value;
		}
	}
	
	public bool Oil {
		get {
			return oil;
		}
		set {
			oil = value;
		}
	}
	
	public bool Plug {
		get {
			return plug;
		}
		set {
			plug = value;
		}
	}
	
	public bool Key {
		get {
			return key;
		}
		set {
			key = value;
		}
	}
}
