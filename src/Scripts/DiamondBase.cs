/*
 * Plain wrapper whose two counters live in static fields, so every instance reads and writes the
 * same values.
 */
using UnityEngine;



public class DiamondBase
{
	private static int maxDiamond;
	private static int diamondCounter;
	
	public int MaxDiamond
	{
		get{
			return maxDiamond;
		}
		set{
			maxDiamond = value;
		}
	}
	public int DiamondCounter
	{
		get{
			return diamondCounter;
		}
		set{
			diamondCounter = value;
		}
	}

}
