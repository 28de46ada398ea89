/*
 * Sets walk's sound mode to enterMode while inside this trigger and to exitMode after leaving it.
 */
using UnityEngine;

public class SoundTrigger : MonoBehaviour {
	public Walk walk;
	public int exitMode=0;
	public int enterMode=1;
	
	void OnTriggerEnter(){
		walk.WalkSoundMode = enterMode;
	}
	
	void OnTriggerExit(){
		walk.WalkSoundMode = exitMode;
	}
	
}
