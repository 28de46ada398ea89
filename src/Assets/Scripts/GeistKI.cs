/*
 * Drives a ghost enemy that stalks the player through a cycle of four modes, with a "rage" value
 * that rises over time and tightens every random range. Mode 0 parks the ghost far off the map for
 * a random wait. Mode 1 teleports it near the player behind a burst of static. Mode 2 holds it in
 * place, or walks it forward. Mode 3 hops it closer a set number of times before it returns to
 * mode 0. Static flicker, screen overlays and sounds track distance and visibility, and getting
 * within 2.5 units ends the game.
 */
using UnityEngine;

public class GeistKI : MonoBehaviour 
{
	private float blackTexCounter;
	public Texture blackTex;
	
	/// <summary>
	/// Added to rageState once per second, so the default of 1 gives a rage of 100 after 100
	/// seconds.
	/// </summary>
	public float rageCounter = 1.0f; //increase this to up the difficulty of the game
	private bool goToBonus;
	/// <summary>
	/// Thresholds of 100 to 500 in the mode methods choose ever shorter waits and closer teleports
	/// as this grows.
	/// </summary>
	public float rageState;
	/// <summary>
	/// Each mode method runs its one-time setup when modeCheck differs from mode, then copies mode
	/// into modeCheck. Setting mode alone therefore starts the next mode fresh on the following
	/// frame.
	/// </summary>
	public int mode, modeCheck;
	public float modeCounter;		//zeiten zwischen tp	= modeCounter
	public Transform playerPos;
	
	public AudioSource teleportSound;
	public Camera cam;
	private Color guiColor;
	
	private float manchmalRauschenCounter;
	private bool doRauschen,doRauschenCheck;
	private int manchmalRauschenMode;
	
	public Texture[] rauschenTex = new Texture[3];
	private bool isDead;
	
	private int doWalk;			//int to decide of the ghost walks or not
	/// <summary>
	/// -33 means no jump count has been drawn for this cycle yet. Mode0 sets it back, and Mode2
	/// draws a new count when it sees it.
	/// </summary>
	private int jumpCounter;	//number of jumps for ghost
	public Walk walk;
	
	/// <summary>
	/// Makes sure Mode3 teleports at most once per hop, even though it keeps running until its 0.6
	/// second timer ends.
	/// </summary>
	private bool mode3Ported;
	/// <summary>
	/// These setters take int even where the field is float, so callers can only set whole numbers.
	/// </summary>
	public int Mode {
		set{ mode = value;}
	}
	public int RageState {
		set{ rageState = value;}
	}
	public int ModeCounter{
		set{ modeCounter = value;}
	}
	public bool GoToBonus {
		set{goToBonus = value;}
	}
	public Joystick joy1;
	public Joystick joy2;
	public FirstPersonControl fpc;
	
	//sounds
	public AudioClip shockClip;
	public AudioClip endClip;
	public AudioSource shockSnd;
	private float shockCounter;
	//atmen sound scary
	public AudioSource atmen;
	//visible sound
	public float distance; //distance to player
	public AudioSource ghostVisibleSound;
	public AudioSource schrillSound;
	private float ghostSndCounter;
	private float tempVolume;
	
	private int rauschenTexID;
	private float rauschenCounter;
	private int rauschenID;
	public Texture[] geistTexturen = new Texture[4];
	public AudioSource geistRauschen;
	
	/// <summary>
	/// The order matters here: distance is measured first, because the death check, the sounds and
	/// the modes all read it in the same frame.
	/// </summary>
	private void Update () 
	{
		GetDistance(); //For Ghost-Sounds
		DeadCheckAndDo();
		LookAtGhostSound();
		//wenn ghost noch am leben
		if(!isDead)
		{
			rageState += rageCounter * Time.deltaTime;
			ShockSound();
			//Modes for ghost ai
			switch(mode)
			{
			case 0:
				Mode0();
				break;
			case 1:
				Mode1();
				break;
			case 2:
				Mode2();
				break;
			case 3:
				Mode3();
				break;
			}
		}
		else
		{
			// blackTexCounter starts at -1.5 and rises 0.5 per second. The black overlay appears
			// after 3 seconds and the level loads at 1.7, which is (1.5 + 1.7) / 0.5 = 6.4 seconds
			// after death.
			blackTexCounter += Time.deltaTime * 0.5f;
			if(blackTexCounter >= 1.7f)
			{
				if(!goToBonus)
				{
					Application.LoadLevel("GameOver");
				}
				else
				{
					Application.LoadLevel("Bonus_Level");
				}
			}
		}
		
		//Rauschen:
		ManchmalRauschen();
		//rausch state
		if(doRauschen)
		{
			// doRauschenCheck remembers the last state, so RauschenStop runs only once when the
			// random static turns off, not every frame.
			Rauschen();
			doRauschenCheck = true;
		}
		else if(doRauschen != doRauschenCheck)
		{
			RauschenStop();
			doRauschenCheck = false;
		}
		
		//Look At Player
		LookToPlayer();
	}
	
	
	/// <summary>
	/// OnGUI can be called several times per frame, so the static overlay texture advances per GUI
	/// call and not per frame.
	/// </summary>
	private void OnGUI () 
	{
		// tempVolume sets both the shrill sound volume and the static overlay alpha, so the
		// overlay fades together with that sound.
		if(tempVolume > 0)
		{
			guiColor.a = tempVolume;
			GUI.color = guiColor;
			GUI.DrawTexture(new Rect(0,0,Screen.width, Screen.height), rauschenTex[rauschenTexID], ScaleMode.StretchToFill, true);
			rauschenTexID++;

			if(rauschenTexID == 3)
			{
				rauschenTexID = 0;
			}
		}
		
		if(blackTexCounter > 0)
		{
			guiColor.a = blackTexCounter;
			GUI.color = guiColor;
			GUI.DrawTexture(new Rect(0,0,Screen.width, Screen.height), blackTex, ScaleMode.StretchToFill, true);

		}
	}
	
	//Manchmal Rauschen
	private void ManchmalRauschen()
	{
		// Repeating cycle: state 1 turns static off and draws a 1 to 5 second pause, state 2
		// counts it down, state 3 draws a 0.1 to 2 second burst, and state 4 keeps static on until
		// the burst ends, then returns to 1.
		switch (manchmalRauschenMode) 
		{
			case 1:
				doRauschen = false;
				manchmalRauschenCounter = Random.Range(1f,5f);
				manchmalRauschenMode = 2;
				break;
			case 2:
				manchmalRauschenCounter -= Time.deltaTime;
				if(manchmalRauschenCounter < 0)
				{
					manchmalRauschenMode = 3;
				}
				break;
			case 3:
				manchmalRauschenCounter = Random.Range(0.1f,2);
				manchmalRauschenMode = 4;
				break;
			case 4:
				doRauschen = true;
				manchmalRauschenCounter -= Time.deltaTime;
				if(manchmalRauschenCounter < 0)
				{
					manchmalRauschenMode = 1;
				}
				break;
			
		}
	}
	
	private void Start()
	{
		goToBonus = false;
		blackTexCounter = -1.5f;
		manchmalRauschenMode = 1;
		doRauschen = false;
		// Starting this as true makes the first frame with static off call RauschenStop once,
		// which sets the ghost's plain texture.
		doRauschenCheck = true;
		
		// Starting above 55 makes the shock sound ready the first time the ghost is seen within 8
		// units.
		shockCounter = 60;
		guiColor = GUI.color;
		guiColor.a = 0.01f;
		GUI.color = guiColor;
		tempVolume = 0;
		
		doWalk = 0;
		mode = 0;
		modeCheck = -1;
		jumpCounter = -33;
		ghostSndCounter = 0;
		isDead = false;
		fpc.enabled = true;
		joy1.enabled = true;
		joy2.enabled = true;
	}
#region ghost modes
	/// <summary>
	/// Example: at rage 150 the wait is Random.Range(10, 50) seconds. From rage 500 on it shrinks
	/// to between 10 and 20 seconds.
	/// </summary>
	private void Mode0()
	{
		if(mode != modeCheck)
		{
			jumpCounter = -33;
			modeCheck = mode;
			float rageCount;
			if(rageState < 100f)
			{
				rageCount = 55f;
			}
			else if(rageState < 200f)
			{
				rageCount = 50f;
			}
			else if(rageState < 300f)
			{
				rageCount = 45f;
			}
			else if(rageState < 400f)
			{
				rageCount = 40f;
			}
			else if(rageState < 500f)
			{
				rageCount = 30f;
			}
			else
			{
				rageCount = 20f;
			}
			modeCounter = Random.Range(10,rageCount);
			// Moved far below the map so the ghost is hidden and its distance is far too large to
			// kill.
			transform.position = new Vector3(-5000, -5000, -5000);
		}
		modeCounter -= Time.deltaTime;
		if(modeCounter < 0)
		{
			mode = 1;
		}
		
	}
	/// <summary>
	/// Offsets are drawn per axis and then flipped at random. At rage 250, for example, each axis
	/// gets 6 to 20 units, giving a spot such as (-12, 8) from the player. SetY inside Teleport
	/// then replaces the 0 height with the ground height.
	/// </summary>
	private void Mode1()
	{
		if(modeCheck != mode)
		{
			modeCheck = mode;
			modeCounter = 0;
			float posX,posZ;
			if(rageState < 100f)
			{
				posX = Random.Range(15f,28f);
				posZ = Random.Range(15f,28f);
			}
			else if(rageState < 200f)
			{
				posX = Random.Range(7f,24f);
				posZ = Random.Range(7f,24f);
			}
			else if(rageState < 300f)
			{
				posX = Random.Range(6f,20f);
				posZ = Random.Range(6f,20f);
			}
			else if(rageState < 400f)
			{
				posX = Random.Range(5f,16f);
				posZ = Random.Range(5f,16f);
			}
			else if(rageState < 500f)
			{
				posX = Random.Range(4f,11f);
				posZ = Random.Range(4f,11f);
			}
			else
			{
				posX = Random.Range(2f,7f);
				posZ = Random.Range(2f,7f);
			}
			if(Random.Range(0,2) == 1)
			{
				posX *= -1;
			}
			if(Random.Range(0,2) == 1)
			{
				posZ *= -1;
			}
			Teleport(new Vector3(posX + playerPos.position.x, 0, posZ + playerPos.position.z));
		}
		modeCounter += Time.deltaTime;
		// Static plays for half a second after the teleport, then the ghost's texture is reset and
		// it moves on to mode 2.
		if(modeCounter > 0.5f)
		{
			RauschenStop();
			mode = 2;
		}
		else
		{
			Rauschen();
		}
	}
	/// <summary>
	/// Waits a random time scaled by rage, plus 3 seconds when this teleport chose walking, then
	/// goes to mode 3.
	/// </summary>
	private void Mode2()
	{
		if(modeCheck != mode)
		{
			modeCheck = mode;
			GehenStop();
			if(rageState < 100f)
			{
				modeCounter = Random.Range(0.5f,12f);
			}
			else if(rageState < 200f)
			{
				modeCounter = Random.Range(0.5f,8f);
			}
			else if(rageState < 300f)
			{
				modeCounter = Random.Range(0.5f,7f);
			}
			else if(rageState < 400f)
			{
				modeCounter = Random.Range(0.4f,5f);
			}
			else
			{
				modeCounter = Random.Range(0.3f,2f);
			}
			if(doWalk == 2)
			{
				modeCounter += 3; //time to walk towards player
			}
			// Drawn only once per cycle, so jumps left over from earlier hops are kept. Integer
			// Random.Range excludes its top value, so at rage below 100 the result is 0 or 1, and
			// from 400 on it is 4 or 5.
			if(jumpCounter == -33)
			{
				if(rageState < 100f)
				{
					jumpCounter = Random.Range(0,2);
				}
				else if(rageState < 200f)
				{
					jumpCounter = Random.Range(0,3);
				}
				else if(rageState < 300f)
				{
					jumpCounter = Random.Range(0,4);
				}
				else if(rageState < 400f)
				{
					jumpCounter = Random.Range(0,5);
				}
				else
				{
					jumpCounter = Random.Range(4,6);
				}
			}
		}
		Gehen();
		modeCounter -= Time.deltaTime;
		if(modeCounter < 0)
		{
			mode = 3;
		}
	}
	/// <summary>
	/// Each hop lasts 0.6 seconds of static. At 0.3 seconds the ghost teleports closer if jumps are
	/// left, or goes straight to mode 0 if none are.
	/// </summary>
	private void Mode3()
	{
		Gehen();
		if(modeCheck != mode)
		{
			modeCounter = 0;
			modeCheck = mode;
			mode3Ported = false;
		}
		modeCounter += Time.deltaTime;
		Rauschen();
		if(!mode3Ported && modeCounter > 0.3f)
		{
			mode3Ported = true;
			if(jumpCounter > 0)
			{
				GetTelePos();
			}
			else
			{
				mode = 0;
			}
		}
		if(modeCounter > 0.6f)
		{
			RauschenStop();
			if(jumpCounter > 0)
			{
				mode = 2;
			}
			else
			{
				mode = 0;
			}
			// Runs once per hop, after the check above, so a count of 3 gives hops at 3, 2 and 1.
			jumpCounter--;
		}
	}
#endregion
	
	/// <summary>
	/// The check on walk.IsDead makes this run once. Walk stores that flag in a static field, so
	/// the death state also reaches the player's Walk instance.
	/// </summary>
	private void DisableControl()
	{
		if(walk.IsDead == false)
		{
			fpc.enabled = false;
			joy1.enabled = false;
			joy2.enabled = false;
			walk.IsDead = true;
		}
	}
	private void ShockSound()
	{
		shockCounter += Time.deltaTime;
		// While the ghost is visible but 8 or more units away, the counter is held at 55. When it
		// is visible within 8 units and the counter is past 70, the shock plays and the counter
		// restarts, so the sound has at least 70 seconds between plays.
		if(shockCounter > 55f  && distance > 8 && renderer.isVisible)
		{
			shockCounter = 55; 
		}
		if(shockCounter > 70  && distance < 8 && renderer.isVisible)
		{
			shockCounter = 0;
			shockSnd.clip = shockClip;
			shockSnd.Play();
		}
	}
	
	private void DeadCheckAndDo()
	{
		if(distance < 2.5f && !isDead)
		{//ghost zum player nah genug dann Tot
			isDead = true;
			GehenStop();
			RauschenStop();
		shockSnd.clip = endClip;
		shockSnd.Play();
		ghostVisibleSound.Stop();
		schrillSound.Stop();
		atmen.Stop();
		}
		//wenn ghost instant tot, player soll an ghost schauen
		if(isDead)
		{
			LookToGhost();
		}
	}
	
	private void GetDistance()
	{
		// Uses the player's own height for the ghost, so only horizontal distance counts.
		distance = Vector3.Distance(new Vector3(transform.position.x,playerPos.position.y,transform.position.z),playerPos.position); //get distance, y koordinate from fpc
	}
	
	private void LookToPlayer()
	{
		transform.LookAt(new Vector3(playerPos.position.x, transform.position.y, playerPos.position.z)); //ghost sieht zum player
	}
	
	/// <summary>
	/// Points at a spot 2.5 units above the ghost's base. The x and z parts of the rotation are
	/// zeroed so the turn applied to the player is mostly around the vertical axis.
	/// </summary>
	private void LookToGhost()
	{//player muss im tod zum ghost schauen
		cam.transform.localRotation = new Quaternion(0,0,0,0);
		DisableControl();
		Quaternion lookDirection;
		Vector3 playerPosAndGhost = new Vector3(transform.position.x, transform.position.y + 2.5f , transform.position.z ) - playerPos.transform.position;
		//direcrion vec cam to ghost
		lookDirection = Quaternion.LookRotation(playerPosAndGhost);
		lookDirection.x = 0;
		lookDirection.z = 0;
		playerPos.transform.rotation = Quaternion.Slerp(cam.transform.rotation, lookDirection, 4 * Time.deltaTime);
	}
	
	private void Gehen()
	{ //vorm player gehen an den player ganz nah wenn doWalk == 2
		if(doWalk == 2)
		{
			// Speed grows with rage. At rage 300 it is 1.2 + 1.8 = 3, so the walk animation plays
			// three times as fast and the ghost moves 3 units per second toward the player it
			// faces.
			float animSpeed = 1.2f + (rageState * 0.006f);
			gameObject.animation["geist_walk"].speed = animSpeed;
			gameObject.animation.CrossFade("geist_walk");
			transform.Translate(Vector3.forward * Time.deltaTime * animSpeed);
			SetY(transform.position);
		}
	}
	
	private void GehenStop()
	{
		gameObject.animation["geist_rest"].speed = 1;
		gameObject.animation.Play("geist_rest");
	}
	
	
	/// <summary>
	/// Translate works in the ghost's local space and the ghost always faces the player, so forward
	/// means toward them. Example: at distance 10 the ghost moves 2.5 to 6 units forward and up to
	/// 3 units to either side. At distance 4 it moves 2.4 forward, ending about 1.6 units away.
	/// </summary>
	private void GetTelePos()
	{
		if(distance > 4)
		{
			float randomPos = Random.Range(0,distance * 0.6f) - distance * 0.3f;
			transform.Translate(Vector3.forward * Random.Range(distance * 0.25f, distance * 0.6f));
			transform.Translate(Vector3.left * randomPos);
		}
		else
		{
			float randomPos = Random.Range(0,distance * 0.4f) - distance * 0.2f;
			transform.Translate(Vector3.forward * (distance - 1.6f) );
			transform.Translate(Vector3.left * randomPos );
		}
		Teleport (transform.position);
	}
	
	
	private void Teleport(Vector3 telePos)
	{
		SetY(telePos); //sets Y vom Boden
		// Above rage 450 the draw is 0 to 2, so walking (value 2) comes up one time in three.
		// Below that it is 0 to 3, or one time in four.
		if(rageState > 450)
		{
			doWalk = Random.Range(0,3); //0,1,2
		}
		else
		{
			doWalk = Random.Range(0,4); //0,1,2,3
		}
		if(doWalk == 2)
		{
			Gehen();
		}
		else
		{
			GehenStop();
		}
		
		// The teleport is only heard when the ghost is on screen or within 6 units.
		if(renderer.isVisible ||distance < 6f)
		{
			teleportSound.Play();
		}
	}
	
	private void SetY(Vector3 telePosY)
	{
		telePosY.y = 300;
		RaycastHit hits;
		// Casts downward from height 300 for up to 350 units, so a hit sets y to 300 minus the hit
		// distance, which is the ground height. With no hit the ghost stays at height 300.
		if(Physics.Raycast(telePosY,-Vector3.up,out hits,350))
		{
			telePosY.y -= hits.distance;
		}
		transform.position = telePosY;
	}
	
	/// <summary>
	/// While the ghost is visible within 10 units, tempVolume moves toward a tenth of the distance
	/// at 0.1 per second. Otherwise it fades at 0.2 per second. The visible-ghost sound rises 0.2
	/// per second up to 0.7 while the ghost is seen outside mode 0, and falls while it is not seen.
	/// </summary>
	private void LookAtGhostSound()
	{
		//Schrill Sound		
		if(renderer.isVisible && distance < 10f && tempVolume < 0.4f)
		{
			if(tempVolume < distance * 0.1f)
			{
				tempVolume += Time.deltaTime * 0.1f;
			}
			else
			{
				tempVolume -= Time.deltaTime * 0.1f;
			}
			schrillSound.volume = tempVolume;
		}
		//ghost not visible
		else if(tempVolume > 0)
		{
			tempVolume -= Time.deltaTime * 0.2f;
			schrillSound.volume = tempVolume;
		}	
		
		//Ghost Visible Sound						
		if(mode != 0 && ghostSndCounter < 0.7f && renderer.isVisible)
		{
			ghostSndCounter += 0.2f * Time.deltaTime;
			ghostVisibleSound.volume = ghostSndCounter;
		}
		else if (ghostSndCounter > 0 && !renderer.isVisible)
		{
			ghostSndCounter -= 0.2f * Time.deltaTime;
			ghostVisibleSound.volume = ghostSndCounter;
		}
	}
	
	
	private void RauschenStop()
	{
		renderer.material.mainTexture = geistTexturen[0];
		if(geistRauschen.isPlaying)
		{
			geistRauschen.Stop();
		}
		// Setting the counter to 1 makes the next Rauschen call change the texture at once,
		// instead of waiting a twelfth of a second.
		rauschenCounter = 1;
		rauschenID = 0;
	}
	
	private void Rauschen()
	{
		if(geistRauschen.isPlaying == false && renderer.isVisible)
		{
			geistRauschen.Play();
		}
		// Steps through textures 1, 2, 3, 0 at about 12 changes per second. Index 0 is the texture
		// RauschenStop puts back.
		rauschenCounter += 12 * Time.deltaTime;
		
		if(rauschenCounter >= 1)
		{
			rauschenCounter = 0;
			if(rauschenID < 3)
			{
				rauschenID ++;
			}
			else
			{
				rauschenID = 0;
			}
			renderer.material.mainTexture = geistTexturen[rauschenID];
		}
	}
}
