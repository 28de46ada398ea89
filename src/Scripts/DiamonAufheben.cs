/*
 * Lets the player, while inside the trigger, press the use button to pick up a visible diamond. It
 * hides the object and raises the shared DiamondCounter, then fades a count label in and out over
 * about 4 s and destroys its own object.
 */
using UnityEngine;

public class DiamonAufheben : MonoBehaviour 
{
	private float counter;
	private Color tempClr;
	public GUISkin mySkin;
	public AudioSource myAudio;
	
	private bool isActive;
	private bool drawText;
	
	private bool einblenden;
	
	public Transform myObject;
	public Material diamondMat;
	
	private DiamondBase diamondBase = new DiamondBase();
	private SaveGame saveGame = new SaveGame();
	// Use this for initialization
	void Start () 
	{
		// Tints the diamond material red when LevelBonus is 33, otherwise grey.
		if(saveGame.LevelBonus == 33){
			diamondMat.color = new Color(1.0f,0.0f,0.0f);
		}else{
			diamondMat.color = new Color(0.7f,0.7f,0.7f);
		}
	
		// Every instance writes the same reset into the static counters, so several pickups in a
		// scene agree; DiamondEnde writes the same values.
		diamondBase.DiamondCounter = 0;
		diamondBase.MaxDiamond = 5;
	
		tempClr = GUI.color;
		einblenden = true;
		drawText = false;
		counter = 0.0f;
		
		isActive = false;
		
		mySkin.label.fontSize = (int)(Screen.height * 0.05f);
	}
	
	// Update is called once per frame
	void Update () 
	{
		if(drawText){
			if(einblenden)
			{
				counter += Time.deltaTime;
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
			if(isActive && Input.GetButton("使用") && myObject.renderer.isVisible)
			{
				myAudio.Play();
				drawText = true;
				myObject.renderer.enabled = false;
				// No upper bound is applied here; MaxDiamond is only lowered by DiamondPlace.
				diamondBase.DiamondCounter++;
				
			}
		}
	}
	
	void OnGUI()
	{
		if(counter > 0.0f)
		{
			tempClr.a = counter;
			mySkin.label.normal.textColor = tempClr;
			GUI.skin = mySkin;
			if(saveGame.LevelBonus == 33){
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
