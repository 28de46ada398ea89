/*
 * Wraps one static int, so every AdCounter instance shares Counter.
 */
using UnityEngine;

public class AdCounter {
	
	static int counter=0;
	
	public int Counter{
		get {
			return counter;
		}
		set {
			counter = value;
		}
	}

}
