/*
 * Lets the player, while inside the trigger, press the use button to place a held diamond here. It
 * then shows the placed diamond, lowers both shared counters, fades a count label in and out, and
 * destroys its own object.
 */
using UnityEngine;

public class DiamondPlace : MonoBehaviour 
{
	private Color myColor;
	public AudioSource myAudio;
	private bool isActive;
	private bool einblenden;
	private bool drawText;
	public Transform myDiamond;
	public Transform diamondBasis;
	
	private float counter;
	
	public GUISkin mySkin;
	
	private SaveGame saveGame = new SaveGame();
	private DiamondBase diamondBase = new DiamondBase();
	
	// Use this for initialization
	void Start () 
	{
		myDiamond.renderer.enabled = false;
		isActive = false;
		
		einblenden = true;
		drawText = false;
		
		myColor = GUI.color;
		counter = 0.0f;
		
		mySkin.label.fontSize = (int)(Screen.height * 0.05f);
		
		
	}
	
	// Update is called once per frame
	void Update () 
	{
		if(drawText){
			if(einblenden)
			{
				counter += Time.deltaTime;
				// The label fades in over 3 s, drops to 1, then fades out over 1 s before the
				// object is removed.
				if(counter >= 3.0f)
				{
					counter = 1.0f;
					einblenden = false;
				}
			}else{
				counter -= Time.deltaTime;
				if(counter <= 0)
				{
					counter = 0.0f;
				    Destroy(gameObject);
				}
			}
		}else{
		    // drawText turns true on the same frame, so holding the button places only one
		    // diamond; at least one held diamond is required.
		    if(isActive && Input.GetButton("使用") && diamondBasis.renderer.isVisible && diamondBase.DiamondCounter > 0)
		    {
				drawText = true;
				myAudio.Play();
				myDiamond.renderer.enabled = true;
				
				diamondBase.DiamondCounter--;
				diamondBase.MaxDiamond--;
		    }
		}
	}
	
	void OnGUI()
	{
		if(counter > 0.0f){
			myColor.a = counter;
			mySkin.label.normal.textColor = myColor;
			GUI.skin = mySkin;
			if(saveGame.LevelBonus == 33){
				// Counts are read after the decrement, e.g. holding 2 with 5 slots shows [1/4].
				GUI.Label(new Rect(0, 0, Screen.width, Screen.height * 1.2f),"[" + diamondBase.DiamondCounter + "/" + diamondBase.MaxDiamond + "] 神秘的红水晶");	
			}else{
				GUI.Label(new Rect(0, 0, Screen.width, Screen.height * 1.2f),"[" + diamondBase.DiamondCounter + "/" + diamondBase.MaxDiamond + "] 神秘水晶");		
			}
		}
	}
	
	void OnTriggerEnter()
	{
		isActive = true;
	}
	
	void OnTriggerExit()
	{
		isActive = false;
	}
}
