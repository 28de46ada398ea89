/*
 * When anything enters this object's trigger, it moves ghost to a far-away point every frame and
 * fades the screen to black over one second, using the elapsed time as the overlay alpha. It then
 * loads the Boot_Level scene.
 */
using UnityEngine;

public class GoBootLevel : MonoBehaviour {
	public Texture blackTex;
	public Transform ghost;
	Color myClr;
	float counter;
	bool isActive;
	
	// Use this for initialization
	void Start () {
		GUI.color = myClr;
		myClr.a = 0;
		isActive = false;
		counter = 0;
	}
	
	// Update is called once per frame
	void Update () {
		if (isActive)
		{
			ghost.position = new Vector3(-1000,-1000,-1000);
			counter += Time.deltaTime;
			if (counter > 1)
			{
				Application.LoadLevel("Boot_Level");
			}
		}
	}
	
	void OnGUI(){
		if (isActive)
		{
			myClr.a = counter;
			GUI.color = myClr;
			GUI.DrawTexture(new Rect(0, 0, Screen.width, Screen.height), blackTex,ScaleMode.StretchToFill,true);
		}
	}
	
	void OnTriggerEnter()
	{
		isActive = true;
	}
}
