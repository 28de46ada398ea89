/*
 * First-person player helper. It sets movement speeds and plays camera bob animations from the
 * controller's speed. It also handles footstep sounds, keeps the flashlight's pitch following the
 * camera, and plays the death camera once the static IsDead flag is set. While alive, Escape or
 * Backspace returns to the menu.
 */
using UnityEngine;

public class Walk : MonoBehaviour 
{

	private bool flashlightON;
	private bool moveLightDown;
	private bool flashRun = true;
	
	public Quaternion myRotation;
	public Transform lightTransform;
	public Light myFlashlight;
	
	public CharacterController playerController;
	public Animation cameraAnimation;
	public Camera cam;
	private Quaternion flashRotation;
	/// <summary>
	/// Static, so the value GeistKI sets through any Walk reference is seen by this instance's
	/// Update.
	/// </summary>
	private static bool isDead;
	private bool isDeadCheck;
	
	private bool runKlicked;
	private bool runCoolDown;
	//atmen sound scary
	public AudioSource atmen;
	private float atmenCounter;
	public AudioClip[] walkingSound = new AudioClip[6];
	public AudioClip[] walkingWoodSound = new AudioClip[6];
	
	public FirstPersonControl fpC;
	
	private bool run;
	private bool runButton;
	private float tempSpeed;
	
	public AudioClip klick1;
	public AudioClip klick2;
	public AudioSource klickSnd;
	
	/// <summary>
	/// Static as well. Values 0 and 1 pick the first or second footstep array; any other value
	/// makes WalkSound replay the last clip.
	/// </summary>
	private static int walkSoundMode;
	public Transform camAnimationPos;
	private bool sndPlayedLeft;
	public AudioSource laufenSound;
	
	public bool IsDead {
		get {
			return isDead;
		}
		set {
			isDead = value;
		}
	}
	
	
	
	// Use this for initialization
	void Start () 
	{
		fpC.forwardSpeed = 2.3f;
		fpC.sidestepSpeed = 2f;
		fpC.backwardSpeed = 2f;
		flashlightON = true;
		myRotation = lightTransform.localRotation;
		walkSoundMode = 0;
		runCoolDown = false;
		runKlicked = false;
		atmenCounter = 0;
		sndPlayedLeft = true;
		isDead = false;
		isDeadCheck = false;
		run = false;
		cameraAnimation.animation["Camera_Rest"].speed = 0.4f;
		cameraAnimation.animation["Camera_Run"].speed = 0.7f;
	}
	public bool RunButton {
		set{ runButton = value;}
	}
	private void Run()
	{
	}
	// Update is called once per frame
	void Update () 
	{
		if(cam.transform.localPosition.z != cam.transform.localPosition.y)
		{
			cam.transform.localPosition = new Vector3(0,0,0);
		}
		if(cam.transform.localRotation.y != cam.transform.localRotation.z)
		{
			cam.transform.localRotation = new Quaternion(cam.transform.localRotation.x, 0, 0, cam.transform.localRotation.w);
		}
		
		FlashlightOnOff();
		
		// On death the field of view widens 15 degrees per second up to 110. isDeadCheck makes the
		// death animation start only once.
		if(isDead)
		{
			SetFlashlightBack();
			if(cam.fieldOfView < 110)
			{
				cam.fieldOfView += 15 * Time.deltaTime;
			}
			if(!isDeadCheck)
			{
				isDeadCheck = true;
				cameraAnimation.CrossFade("Camera_Death");
			}
		}
		else
		{
			if(Input.GetKeyDown(KeyCode.Escape) || Input.GetKeyDown(KeyCode.Backspace))
			{
				Application.LoadLevel("Menu");
			}
			Run();
			if(playerController.velocity.magnitude > 0.3f)
			{//gehen
				cameraAnimation.CrossFade("Camera_Run");
				WalkSound();
				// Bob speed scales with movement speed and is capped at 0.7. For example, at the
				// forward speed of 2.3 it is 0.575.
				tempSpeed = playerController.velocity.magnitude * 0.25f;
				if(tempSpeed > 0.7f)
				{
					tempSpeed = 0.7f;
				}
				cameraAnimation.animation["Camera_Run"].speed = tempSpeed;
				// While running, the flashlight pitch rises to about 0.37, then swings between
				// about 0.38 and 0.48 using moveLightDown as its direction.
				if(run)
				{
					flashRun = true;
					if(myRotation.x < 0.37f)
					{
						myRotation.x += 1f * Time.deltaTime;
					}
					else if(moveLightDown && myRotation.x < 0.48f)
					{
						myRotation.x += 0.26f * Time.deltaTime;
					}
					else
					{
						moveLightDown = false;
					}
					
					if(!moveLightDown && myRotation.x > 0.38f)
					{
						myRotation.x -= 0.26f * Time.deltaTime;
					}
					else
					{
						moveLightDown = true;
					}
					lightTransform.localRotation = myRotation;
				}
				else
				{
					SetFlashlightBack();
				}
			}
			else
			{ //steht rum
				cameraAnimation.CrossFade("Camera_Rest");
				SetFlashlightBack();
			}
		}
	}
	
	/// <summary>
	/// While flashRun is set, the light's x moves toward the camera's at 2 per second and snaps
	/// once within one step. Example: from 0.45 to 0.05 with frames of 0.02 seconds takes about ten
	/// frames. After that the light copies the camera rotation directly.
	/// </summary>
	private void SetFlashlightBack()
	{
		if(flashRun)
		{
			if(myRotation.x > cam.transform.localRotation.x + 0.01f)
			{
				if(myRotation.x - cam.transform.localRotation.x <= 2f * Time.deltaTime)
				{
					myRotation.x = cam.transform.localRotation.x;
					flashRun = false;
				}
				else
				{
					myRotation.x -= 2f * Time.deltaTime;
				}
			}
			else if (myRotation.x < cam.transform.localRotation.x - 0.01f)
			{
				if(cam.transform.localRotation.x - myRotation.x <= 2f * Time.deltaTime)
				{
					myRotation.x = cam.transform.localRotation.x;
					flashRun = false;
				}
				else
				{
					myRotation.x += 2f * Time.deltaTime;
				}
			}
		}
		else
		{
			myRotation = cam.transform.localRotation;
		}
		lightTransform.localRotation = myRotation;
	}
	private void FlashlightOnOff()
	{
	}
	
	public int WalkSoundMode {
		set {
			walkSoundMode = value;
		}
	}
	
	void WalkSound()
	{
		// && binds tighter than ||, so a step plays each time the bob position crosses to the side
		// opposite the last step, and sndPlayedLeft then flips.
		if(sndPlayedLeft && camAnimationPos.localPosition.x > 0 || !sndPlayedLeft && camAnimationPos.localPosition.x < 0)
		{//rechts und links
			sndPlayedLeft = !sndPlayedLeft;
			if(walkSoundMode == 0)
			{
				laufenSound.clip = walkingSound[Random.Range(0,walkingSound.Length)];
			}
			else if(walkSoundMode == 1)
			{
				laufenSound.clip = walkingWoodSound[Random.Range(0,walkingWoodSound.Length)];
			}
			laufenSound.Play();
		}
	}
}
