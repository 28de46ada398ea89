/*
 * Opens a door with a sound and an animation when the player presses use inside the trigger while
 * holding the key flag from Boot_base. Without the key it only plays clipA.
 */
using UnityEngine;

public class Boot_OpenDoor : MonoBehaviour 
{

	public AudioSource audioSource;
	public AudioClip clipA;
	public AudioClip clipB;
	public Animation animation1;
	private bool isActive;
	private bool isOpen;
	private Boot_base bootBase = new Boot_base();
	
	// Use this for initialization
	void Start () 
	{
		isActive = false;
		isOpen = false;
		audioSource.clip = clipA;
	}
	
	// Update is called once per frame
	void Update () 
	{
		if(isActive && !isOpen && Input.GetButton("使用"))
		{
			// Clearing isActive means the player has to leave and re-enter the trigger before
			// trying again.
			isActive = false;
			if(bootBase.Key)
			{
				audioSource.clip = clipB;
				isOpen = true;
				audioSource.Play();
				animation1.Play();
			}
			else
			{
				audioSource.Play();
			}
		}
	}
	
	//find:
	void OnTriggerEnter()
	{
		isActive = true;
	}
	void OnTriggerExit()
	{
		isActive = false;
	}
}
