/*
 * Handles a collectible paper: while the player is inside its trigger and the object is visible,
 * pressing the "使用" button plays a sound, hides the renderer and raises a count shared by all
 * papers. A label then fades in and out before the object destroys itself.
 */
using UnityEngine;

public class Papers  : MonoBehaviour {

    /// <summary>
    /// Static, so each paper's Start resets the shared count to zero.
    /// </summary>
    static private float paperCounter;

	float counter;
	Color tempClr;
	public GUISkin mySkin;
	public AudioSource myAudio;

	private bool isActive;
	private bool drawText;
	private bool einblenden;

	public Transform myObject;

	void Start(){
		tempClr = GUI.color;
		einblenden = true;
		paperCounter = 0;
		drawText = false;
		counter = 0.0f;
		isActive = false;
		mySkin.label.fontSize = (int)(Screen.height * 0.05f);
	}
	
	void Update(){
		if(drawText){
			if(einblenden == true){
				counter += Time.deltaTime;
				// Fade-in runs three seconds, then counter drops to 1, so fade-out lasts one
				// second.
				if(counter >= 3.0f){
					counter = 1.0f;
					einblenden = false;
				}
			} else {
				counter -= Time.deltaTime;
				if(counter <= 0.0f){
					counter = 0.0f;
					Destroy(this.gameObject);
				}
			}
		}else if(isActive == true){
			if(Input.GetButton("使用")==true){
				if(myObject.renderer.isVisible == true){
          myAudio.Play();
					drawText = true;
					myObject.renderer.enabled = false;
          paperCounter++;
				}
			}
		}
	}
	
	void OnGUI(){
		// Counter doubles as the label's alpha.
		if(counter > 0.0f){
			tempClr.a = counter;
			mySkin.label.normal.textColor =  tempClr;
			GUI.skin = mySkin;
			GUI.Label(new Rect(0, 0, Screen.width, Screen.height*1.2f), "["+paperCounter+"/3] 无用的文件");
		}
	}
	
	void OnTriggerEnter(){
		isActive = true;
	}
	
	void OnTriggerExit(){
		isActive = false;
	}
}
