/*
 * Lets the player collect one of four boat items, chosen by id. Collecting happens when the player
 * is inside this object's trigger, presses the use button and can see the item. It then records
 * the item in the shared Boot_base flags, hides the mesh, and fades a checklist label in and out
 * before destroying this object.
 */
using UnityEngine;

public class Boot_Aufheben : MonoBehaviour 
{
	public AudioSource myAudio;
	private bool isActive;
	private float counter;
	private bool einblenden;
	public GUISkin mySkin;
	private string text;
	private Color tempClr;
	/// <summary>
	/// Boot_base keeps its flags in static fields, so this private instance reads and writes the
	/// same values as every other script's instance.
	/// </summary>
	private Boot_base bootBase = new Boot_base();
	private bool drawText;
	public Transform myObject;
	
	public int id; //0 Diesel , 1 Key, 2 Oil, 3 Plug
	void Start () 
	{
		myObject.renderer.enabled = true;
		switch(id)
		{
		case 0:
			text = "[  ] 柴油";
			break;
		case 1:
			text = "[  ] 钥匙";
			break;
		case 2:
			text = "[  ] 油";
			break;
		case 3:
			text = "[  ] 火花塞";
			break;
		}
		tempClr = mySkin.label.normal.textColor;
		counter = 0;
		einblenden = true;
		// Font size is set on the shared skin asset, so every script using mySkin gets 5% of the
		// screen height.
		mySkin.label.fontSize = (int)(Screen.height * 0.05f);
		isActive = false;
	}
	
	// Update is called once per frame
	void Update () 
	{
		if(drawText)
		{
			if(einblenden)
			{
				// counter is also the label's alpha. It rises for 3 seconds, with the label
				// switching to its checked form after the first second.
				counter += Time.deltaTime;
				if(counter > 1)
				{
					switch(id)
					{
					case 0:
						text = "[X] 柴油";
						break;
					case 1:
						text = "[X] 钥匙";
						break;
					case 2:
						text = "[X] 油";
						break;
					case 3:
						text = "[X] 火花塞";
						break;
					}
					
				}
				// Fade-out restarts at alpha 1, takes one second, and then removes the whole
				// object, so each item can only be collected once.
				if(counter >= 3)
				{
					counter = 1;
					einblenden = false;
				}
			}
			else
			{ //Text wird wieder ausgeblendet
				counter -= Time.deltaTime;
				if(counter <= 0)
				{
					counter = 0;
					Destroy(gameObject);
				}
			}
		}
		else if(isActive && Input.GetButton("使用") && myObject.renderer.isVisible)
		{
			// Setting drawText here takes later frames down the fade branch, so the pickup code
			// runs only once.
			myAudio.Play();
			drawText = true;
			myObject.renderer.enabled = false;
			switch(id)
			{
			case 0:
				bootBase.Diesel = true;
				break;
			case 1:
				bootBase.Key = true;
				break;
			case 2:
				bootBase.Oil = true;
				break;
			case 3:
				bootBase.Plug = true;
				break;
			}
		}
	}
	
	void OnGUI()
	{
		// Nothing is drawn before pickup, because counter stays 0 until then.
		if(counter > 0)
		{
			tempClr.a = counter;
			mySkin.label.normal.textColor = tempClr;
			GUI.skin = mySkin;
			
			GUI.Label (new Rect (0,0, Screen.width, Screen.height * 1.2f), text);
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
