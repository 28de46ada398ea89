/*
 * Fades a label in and then out, then loads the Menu scene; gameOver picks which text is shown.
 */
using UnityEngine;

public class GameOver_Level : MonoBehaviour 
{
	private Color tempClr;
	public GUISkin mySkin;
	
	private bool einblenden;
	private float counter;
	public bool gameOver = true;
		
	void Start () 
	{
		tempClr = GUI.color;
		einblenden = true;
		counter = -0.02f;
		mySkin.label.fontSize = (int)(Screen.height * 0.05f);
	}
	
	void Update () 
	{
		if(einblenden)
		{
			// Starting at -0.02 and rising 0.2 per second, alpha passes 1 after about 5.1 s; the
			// fade-out at 0.5 per second then takes about 2 s.
			counter += Time.deltaTime * 0.2f;
			if(counter > 1.0f){
				einblenden = false;
			}
		}else{
			counter -= Time.deltaTime * 0.5f;
			if(counter < 0)
			{
				Application.LoadLevel("Menu");	
			}
		}
	}
	
	void OnGUI()
	{
		tempClr.a = counter;
		mySkin.label.normal.textColor = tempClr;
		GUI.skin = mySkin;
		if(gameOver){
			GUI.Label(new Rect(0, 0, Screen.width, Screen.height), "游戏结束");
		}else{
			GUI.Label(new Rect(0, 0, Screen.width, Screen.height),"感谢游戏");	
		}
	}
}
