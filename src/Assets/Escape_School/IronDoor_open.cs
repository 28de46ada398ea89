/*
 * Lets the player try the door while standing in its trigger. Pressing the use button plays clipA;
 * if bootBase.Key is true, it plays clipB and both animations instead and marks the door open, so
 * later presses are ignored.
 */
using UnityEngine;

public class IronDoor_open : MonoBehaviour {
	Boot_base bootBase = new Boot_base();
	public AudioSource audioSource;
	public AudioClip clipA;
	public AudioClip clipB;
	public Animation animation1;
	public Animation animation2;
	
	bool isActive;
	bool isOpen;
	
	// Use this for initialization
	void  Start (){
		bootBase.Key = false;
		isActive = false;
		isOpen = false;
		audioSource.clip = clipA;
	}
	
	// Update is called once per frame
	void  Update (){
		if (isActive && !isOpen && Input.GetButton("使用"))
		{
			// Each press clears the trigger state, so after a failed try the player must leave and
			// re-enter the trigger before pressing again.
			isActive = false;
			
			if (bootBase.Key)
			{
				audioSource.clip = clipB;
				isOpen = true;
				audioSource.Play();
				animation1.Play();
				animation2.Play();
			}
			else {
				audioSource.Play();
			}
			
		}
	}
	
	void  OnTriggerEnter (){
		isActive = true;
	}
	
	
	void  OnTriggerExit (){
		isActive = false;
	}
	
	
	
}
