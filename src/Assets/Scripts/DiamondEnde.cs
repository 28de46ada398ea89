/*
 * Runs the finale once the shared diamond tally shows every slot filled. One branch fades a label
 * in and out. The other plays a timed sequence on endCounter and then loads another scene: the
 * figure appears, its texture flickers with noise, a scream and explosion follow, then a black
 * fade. State is shared with the pickup and placement scripts through the static DiamondBase
 * fields.
 */
using UnityEngine;

public class DiamondEnde : MonoBehaviour 
{
	private bool einblenden;
	private float counter;
	
	public GUISkin mySkin;
	private Color myColor;
	
	public Transform ghost;
	public Transform geistOpfern;
	public Transform playerPos;
	public SkinnedMeshRenderer meshrenderer;
	public Animation endAnimation;
	public float endCounter;
	public AudioSource schrei;
	public AudioSource atmen;
	private bool geschreit;
	
	public Texture blackTex;
	public ParticleEmitter endExplosion;
	public ParticleEmitter[] emitters = new ParticleEmitter[5];
	
	private float rauschenCounter;
	private int rauschenID;
	public Texture[] geistTexturen = new Texture[4];
	public AudioSource geistRauschen;
	
	private SaveGame saveGame = new SaveGame();
	private DiamondBase diamondBase = new DiamondBase();

	// Use this for initialization
	void Start () 
	{
		geschreit = false;
		meshrenderer.enabled = false;
		
		endExplosion.emit = false;
		emitters[0].emit = false;
		emitters[1].emit = false;
		emitters[2].emit = false;
		emitters[3].emit = false;
		emitters[4].emit = false;
		
		myColor = GUI.color;
		
		// DiamondPlace lowers MaxDiamond by one per placement, so five placements bring it to 0
		// and start the finale in Update.
		diamondBase.DiamondCounter = 0;
		diamondBase.MaxDiamond = 5;
		
		einblenden = true;
		// The label draws only while counter is above 0; rising at 0.8 per second from -4, it
		// appears after 5 seconds.
		counter = -4.0f;
		endCounter = -2.0f;
		
		rauschenCounter = 1.0f;
		rauschenID = 0;
		
		mySkin.label.fontSize = (int)(Screen.height * 0.05f);
	}
	
	// Update is called once per frame
	void Update () 
	{
		if(diamondBase.MaxDiamond < 1)
		{	
			if(saveGame.LevelBonus != 33)
			{
				if(einblenden)
				{
					counter += Time.deltaTime * 0.8f;
					// The peak of 3 is cut to 1, so the fade-out from 1 to 0 takes 1.25 seconds.
					if(counter >= 3.0f){
					    counter = 1.0f;
					    einblenden = false;
					    ghost.position = new Vector3(-1000.0f, -1000.0f, -1000.0f);
					}
				}else{
					counter -= Time.deltaTime * 0.8f;
					if(counter <= 0.0f) counter = 0.0f;
				}
			}else{
				if(saveGame.Completed != 33){
					saveGame.SaveCompleted();	
				}
				ghost.position = new Vector3(-1000.0f, -1000.0f, -1000.0f);
				endCounter += Time.deltaTime;
				if(endCounter > 18.0f){
					Application.LoadLevel("胜利");
				}
				
				if(endCounter < 14.0f)
				{
					// The renderer check makes this setup run once; after 10 seconds the renderer
					// is hidden, but by then endCounter is past 2.
					if(endCounter > 0.0f && endCounter < 2.0f && !meshrenderer.enabled)
					{
					    geistOpfern.LookAt(new Vector3(playerPos.position.x, geistOpfern.position.y, playerPos.position.z));
						endAnimation.Play();
						meshrenderer.enabled = true;
						atmen.Play();
						emitters[0].emit = true;
						emitters[1].emit = true;
						emitters[2].emit = true;
						emitters[3].emit = true;
						emitters[4].emit = true;
					}
				    // Outside these windows RauschenStop resets the texture to index 0 and
				    // silences the noise.
				    if(
					   (endCounter > 0.0f && endCounter < 2.0f)
					   ||
					   (endCounter > 5.0f && endCounter < 5.5f)
					   ||
					   (endCounter > 9.0f && endCounter < 10.0f)
					   ){
					   Rauschen();
					}else{
						RauschenStop();
					}
					
					if(endCounter > 10.0f)
					{
						RauschenStop();
						endExplosion.emit = false;
						meshrenderer.enabled = false;
					}else if(endCounter > 9.0f)
					{
						if(!geschreit)
						{
						    schrei.Play();
						    geschreit = true;
						}
						atmen.Stop();
						endExplosion.emit = true;
						emitters[0].emit = false;
						emitters[1].emit = false;
						emitters[2].emit = false;
						emitters[3].emit = false;
						emitters[4].emit = false;
					}
				}
			} 
		}
	}
	
	void OnGUI()
	{
		if(counter > 0.0f)
		{
		    myColor.a = counter;
			mySkin.label.normal.textColor = myColor;
			GUI.skin = mySkin;
			GUI.Label(new Rect(0, 0, Screen.width, Screen.height),"没有变化...");
		}
		if(endCounter > 15.0f){
			// Alpha is 0 at 15 s, 0.5 at 16.5 s and 1 at 18 s, when Update loads the next scene.
			myColor.a = (endCounter - 15.0f)/3.0f;
			
			GUI.color = myColor;
				
		    GUI.DrawTexture(new Rect(0, 0, Screen.width, Screen.height), blackTex, ScaleMode.StretchToFill, true);
		}
	}
	
	void RauschenStop()
	{
		meshrenderer.material.mainTexture = geistTexturen[0];	
		if(geistRauschen.isPlaying) geistRauschen.Stop();
		rauschenCounter = 1.0f;
		rauschenID = 0;
	}
	/// <summary>
	/// rauschenCounter grows by 12 per second, so the texture steps about every 1/12 second through
	/// indices 1, 2, 3, 0; starting it at 1.0 makes the first call switch at once.
	/// </summary>
	void Rauschen()
	{
		if(!geistRauschen.isPlaying) geistRauschen.Play();
		rauschenCounter += 12.0f * Time.deltaTime;
		if(rauschenCounter >= 1.0f)
		{
		    rauschenCounter = 0.0f;
		    if(rauschenID < 3)// 4 innen gibt es bloss von 0-3
		    {
			    rauschenID++;
		    }else{
			    rauschenID = 0;
		    }
		    meshrenderer.material.mainTexture = geistTexturen[rauschenID];
		}
	}
}
