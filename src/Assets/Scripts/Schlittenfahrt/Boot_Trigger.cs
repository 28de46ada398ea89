/*
 * End trigger for the boat. On entry it checks the shared item flags. If oil, diesel or plug is
 * missing, it fades in a message naming the missing ones. With all three, it fades to black and
 * loads the end level. The key flag is not checked here.
 */
using UnityEngine;

public class Boot_Trigger : MonoBehaviour 
{
	public Transform ghost;
	//GUI
	private bool isActive;
	private float counter;
	private bool einblenden;
	public GUISkin mySkin;
	private string text;
	private Color tempClr;
	public Texture blackTex;
	
	private bool goNext;
	
	private Boot_base bootBase = new Boot_base();
	// Use this for initialization
	void Start () 
	{
		// Boot_base flags are static, so clearing them here resets collected items for every
		// script when this scene starts.
		goNext = false;
		bootBase.Oil = false;
		bootBase.Key = false;
		bootBase.Plug = false;
		bootBase.Diesel = false;
		tempClr = mySkin.label.normal.textColor;
		counter = 0;
		einblenden = true;
		mySkin.label.fontSize = (int)(Screen.height * 0.05f);
		isActive = false;
	}
	
	// Update is called once per frame
	void Update () 
	{
		if(isActive)
		{
			if(goNext)
			{
				// The fade to black takes 1.1 / 0.5 = 2.2 seconds. The ghost is moved away each
				// frame so it cannot reach the player during the fade.
				counter += Time.deltaTime * 0.5f;
				
				ghost.position = new Vector3(-1000,-1000,-1000);
				
				if(counter > 1.1f)
				{
					Application.LoadLevel("End_Level");
				}
			}
			else if(einblenden)
			{
				counter += Time.deltaTime;
				if(counter >= 3)
				{
					counter = 1;
					einblenden = false;
				}
			}
			else
			{ //Text wird wieder ausgeblendet
				// After the fade-in the counter drops from 1 to -4. The text is gone after about
				// one second, but entry stays blocked for 5 seconds before isActive is cleared.
				counter -= Time.deltaTime;
				
				if(counter <= -4)
				{
					counter = 0;
					isActive = false;
				}
			}
		}
	}
	
	void OnGUI()
	{
		if(isActive)
		{
			tempClr.a = counter;
			
			if(!goNext)
			{
				mySkin.label.normal.textColor = tempClr;
				GUI.skin = mySkin;
				
				GUI.Label (new Rect (0,0, Screen.width, Screen.height * 1.2f), text);
			}
			else
			{
				GUI.color = tempClr;
				GUI.DrawTexture (new Rect (0, 0, Screen.width, Screen.height), blackTex, ScaleMode.StretchToFill, true);
			}
		}
	}
	
	//find:
	void OnTriggerEnter()
	{
		// Ignored while a message or the ending is already running, so repeated trigger entries do
		// not restart it.
		if(!isActive)
		{
			isActive = true;
			einblenden = true;
			
			// The seven branches cover every mix of the three flags except all true. That case
			// falls to the else and starts the ending.
			if(!bootBase.Oil && bootBase.Diesel && bootBase.Plug)
			{
				text = "我需要油";
			}
			else if(bootBase.Oil && !bootBase.Diesel && bootBase.Plug)
			{
				text = "我需要柴油";
			}
			else if(bootBase.Oil && bootBase.Diesel && !bootBase.Plug)
			{
				text = "我需要火花塞";
			}
			else if (!bootBase.Oil && !bootBase.Diesel && bootBase.Plug)
			{
				text = "我需要油和柴油";
			}
			else if(!bootBase.Oil && bootBase.Diesel && !bootBase.Plug)
			{
				text = "我需要油和火花塞";
			}
			else if(bootBase.Oil && !bootBase.Diesel && !bootBase.Plug)
			{
				text = "我需要柴油和火花塞";
			}
			else if(!bootBase.Oil && !bootBase.Diesel && !bootBase.Plug)
			{
				text = "我需要油，柴油和火花塞";
			}
			else
			{
				goNext = true;
			}
		}
	}
}
