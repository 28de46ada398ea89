/*
 * Randomly keeps one of two objects and then removes itself.
 */
using UnityEngine;

public class Boot_RandomDestroy : MonoBehaviour 
{
	public GameObject a;
	public GameObject b;
	
	void Start () 
	{
		// Integer Random.Range(0,3) gives 0, 1 or 2, so a is destroyed one time in three and b two
		// times in three.
		int zufall = Random.Range(0,3);
		if(zufall == 1)
		{
			Destroy(a);
		}
		else
		{
			Destroy(b);
		}
		Destroy(gameObject);
	}
}
