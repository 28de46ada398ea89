using UnityEngine;

public class Einblenden : MonoBehaviour 
{
	public Texture blackTex;
	
	private Color myColor;
	
	private float counter;
		
	// Use this for initialization
	void Start () 
	{
		counter = 1.0f;
	}
	
	// Update is called once per frame
	void Update () 
	{
		// Full black fades to clear over 2 seconds, then the object removes itself.
		counter -= Time.deltaTime * 0.5f;
		if(counter <= 0) Destroy(gameObject);
	}
	
	void OnGUI()
	{
		myColor.a = counter;
		GUI.color = myColor;
				
		GUI.DrawTexture(new Rect(0, 0, Screen.width, Screen.height), blackTex, ScaleMode.StretchToFill, true);

	}
}
