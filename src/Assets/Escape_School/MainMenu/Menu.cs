/*
 * Runs the main menu as a small mode machine in immediate-mode GUI. OnGUI dispatches on mode to
 * the start page, level chooser, credits or settings, and each page's buttons change mode or start
 * a fade. Start loads saved progress and settings, works out which levels are locked, and begins a
 * fade-in from black. Update advances the fade; once a fade-out reaches full black, it quits or
 * loads the scene picked in goTo, so no button loads a scene directly. The settings page edits the
 * shared JoystickPosition values live but persists them only on its save button.
 */
using UnityEngine;

public class Menu : MonoBehaviour {
	SaveGame saveGame = new SaveGame();
	Bonus_Base bonusBase = new Bonus_Base();
	JoystickPosition jp = new JoystickPosition();
	public AudioSource klickSound;
	public Texture2D dayTex,dayTexOn,banner;
	public Texture2D blackTex,lvlOne,lvlOne_hover,lvlTwo,lvlTwo_hover,lvlTwoLocked,bonus_hover,bonus,bonus_locked,end,end_hover,end_Locked;
	public Texture2D joyTex,joyTex_back;
	public GUISkin mySkin,chooseLvlSkin;
	public MenuBanner menuBanner;
	
	/// <summary>
	/// Selects the page OnGUI draws: 0 is the level chooser, 1 the start page, 3 credits and 4
	/// settings. Any other value draws no page.
	/// </summary>
	private int mode;
	/// <summary>
	/// Fade state: 1 fades in from black, 2 fades out toward black and then acts on goTo, and 0 is
	/// idle.
	/// </summary>
	private int einblenden;
	/// <summary>
	/// The action taken when a fade-out completes: 0 quits and 1 to 4 load a scene. The initial -1
	/// matches none of them.
	/// </summary>
	private int goTo;
	private Color myColor,stickColor;
	/// <summary>
	/// Alpha of the full-screen black overlay. It starts at 1, so the menu opens fully black.
	/// </summary>
	private float blackCounter;
	/// <summary>
	/// Set once in Start from the saved progress. A locked button is still drawn, with its locked
	/// image, but ignores clicks.
	/// </summary>
	private bool lockedTwo,lockedEnd,lockedBonus;
	
	public Texture btnTexW,btnTexG;
	
	public Terrain myTerrain;
	public Light myLight;
	public Light flashlight;
	
	public GUITexture leftStick;
	public GUITexture backL;
	public GUITexture rightStick;
	public GUITexture backR;
	
	/// <summary>
	/// Selects the settings tab: true shows the joystick sliders, false shows grass and brightness.
	/// </summary>
	bool controlSetting=false;

	string isMouseInvert_str;
	bool isMouseInvert=false;
	
	/// <summary>
	/// Copied from the save in Start and written back unchanged on save, since this menu shows no
	/// control that edits it.
	/// </summary>
	float mouseSensitivity;
	
	// Use this for initialization
	void  Start (){
		// Day mode is reset to off each time the menu starts; only the level chooser button
		// toggles it here.
		saveGame.DoDay=false;
		// The preview lights and on-screen sticks stay off until the settings page turns them on.
		myLight.intensity = 0;
		flashlight.intensity = 0;
		
		leftStick.enabled=false;
		rightStick.enabled=false;
		backL.enabled=false;
		backR.enabled=false;
		
		// Fills JoystickPosition's static fields from PlayerPrefs, or from screen-based defaults
		// if nothing was saved.
		jp.Load();
		bonusBase.StartUnnormal = false;
		stickColor = leftStick.color;
		// The shared color takes the stick texture's color, so SetJoysticks later tints its sticks
		// the same way.
		jp.MyColor = leftStick.color;
		
		saveGame.LoadAll();
		
		mouseSensitivity = saveGame.Sensitivity;
		// A loaded 3 sets the flag true, but ChangeMouseInvert below flips it, so 3 ends as false
		// and any other value ends as true. The save button maps false back to 3 and true to 5, so
		// both 3 and 5 come back unchanged.
		if (saveGame.InvertMouse==3){isMouseInvert = true;}
		else {isMouseInvert = false;}
		
		ChangeMouseInvert();
		
		// Each lock opens only when the matching saved value equals 33.
		if (saveGame.LevelEnd==33){lockedEnd=false;}
		else {lockedEnd=true;}
		if (saveGame.LevelTwo==33){lockedTwo=false;}
		else {lockedTwo=true;}
		if (saveGame.LevelBonus_playable==33){lockedBonus=false;}
		else {lockedBonus=true;}
		
		// The menu opens on the start page with no pending action, fading in from fully black.
		mode = 1;
		goTo = -1;
		einblenden = 1;
		myColor = GUI.color;
		blackCounter = 1;
	}
	
	void  Update (){
		// Forces the cursor visible and unlocked on every frame.
		Screen.lockCursor = false;
		Screen.showCursor = true;
		// Escape or Backspace quits from the start page. From any other page it returns to the
		// start page and turns off the settings preview without saving, although edits stay in the
		// static JoystickPosition values for this session.
		if(Input.GetKeyDown(KeyCode.Escape) ||  Input.GetKeyDown(KeyCode.Backspace))
		{
			if(mode==1){Application.Quit();}
			else 
			{
				myLight.intensity = 0;
				flashlight.intensity = 0;
				
				leftStick.enabled=false;
				rightStick.enabled=false;
				backL.enabled=false;
				backR.enabled=false;
				
				mode=1;
			}
		}
		
		//EINBLENDEN (!)
		if (einblenden==1)
		{
			// The fade-in runs at half speed, so going from 1 to 0 takes two seconds before the
			// fade stops.
			blackCounter -= Time.deltaTime*0.5f;
		
			if(blackCounter<=0)
			{
				blackCounter=0;
				einblenden=0;
			}
		}
		
		//AUSBLENDEN (!)
		if (einblenden==2)
		{
			// The fade-out takes one second. The chosen action runs only once the overlay is fully
			// opaque, so the screen is black before a scene loads.
			blackCounter +=  Time.deltaTime;
			if(blackCounter>=1)
			{
				if (goTo==0){Application.Quit();}
				if (goTo==1){Application.LoadLevel("Start_Level");}
				if (goTo==2){Application.LoadLevel("Boot_Level");}
				if (goTo==3){Application.LoadLevel("Bonus_Level");}
				if (goTo==4){Application.LoadLevel("End_Level");}
			}
		}
	}
	
	/// <summary>
	/// Draws the current page first and the black overlay last, so the overlay covers the page
	/// during fades.
	/// </summary>
	void  OnGUI (){
		
	if(mode==0){ChooseLevel();}//Level wählen
	else if (mode==1){StartSeite();}//Startseite
	else if (mode==3){Credits();}//Credits
	else if (mode==4){Settings();}//Settings
	
	//RESET COLOR (!)
	if (blackCounter>0)
	{
		// The overlay alpha equals blackCounter; for example, 0.5 halfway through a fade-out gives
		// half-transparent black.
		myColor.a = blackCounter;
		GUI.color = myColor;
		GUI.DrawTexture(new Rect(0, 0, Screen.width, Screen.height), blackTex,ScaleMode.StretchToFill,true);
	}//END RESET COLOR
	
	}
	
	
	/// <summary>
	/// Start page: a banner image and four buttons. Start opens the level chooser, Settings turns
	/// on the stick preview, Credits shows the credits page, and Exit fades out with goTo 0 so the
	/// game quits after the fade.
	/// </summary>
	void  StartSeite (){
		menuBanner.ShowMe = false;
		// Font size scales with screen height; for example, 8% of a 1080-pixel screen gives 86
		// pixels.
		mySkin.button.fontSize = (int)(Screen.height*0.08f);
		GUI.skin = mySkin;
		// Restores an opaque GUI color, because the overlay code changes both myColor's alpha and
		// GUI.color.
		myColor.a = 1;
		GUI.color = myColor;
		
		GUI.DrawTexture (new Rect(Screen.width*0.37f, Screen.height*0.1f, Screen.width*0.26f, Screen.height*0.2f), banner,ScaleMode.StretchToFill,true);
		
		//START
		if(GUI.Button(new Rect(Screen.width*0.4f, Screen.height*0.4f, Screen.width*0.2f, Screen.height*0.1f), "开始"))
        {
			klickSound.Play();
			mode=0;
			menuBanner.ShowMe = true;
        }//END START
		
		//SETTINGS
		if(GUI.Button(new Rect(Screen.width*0.4f, Screen.height*0.5f, Screen.width*0.2f, Screen.height*0.1f), "设置"))
        {
			klickSound.Play();
			
			mode=4;
			
			leftStick.enabled=true;
			rightStick.enabled=true;
			backL.enabled=true;
			backR.enabled=true;

			
        }//END SETTINGS
		
		
		//CREDITS
		if(GUI.Button(new Rect(Screen.width*0.4f, Screen.height*0.6f, Screen.width*0.2f, Screen.height*0.1f), "介绍"))
        {
			klickSound.Play();
			
			mode=3;
			
			
        }//END CREDITS
		
		
		//EXIT
		if(GUI.Button(new Rect(Screen.width*0.4f, Screen.height*0.7f, Screen.width*0.2f, Screen.height*0.1f), "退出"))
        {
			klickSound.Play();
			einblenden=2;
			goTo=0;
        }//END EXIT
			
			
		
	}//END StartSeite
	
	/// <summary>
	/// Level chooser: each button is a picture whose image comes from the shared chooseLvlSkin. The
	/// skin's three backgrounds are therefore reassigned right before each GUI.Button call to give
	/// that button its own image.
	/// </summary>
	void  ChooseLevel (){
		chooseLvlSkin.button.hover.background = lvlOne_hover;
		chooseLvlSkin.button.normal.background = lvlOne;
		chooseLvlSkin.button.active.background = lvlOne;
		GUI.skin = chooseLvlSkin;
		
		//LVL 01
		if(GUI.Button(new Rect(Screen.width*0.22f, Screen.height*0.35f, Screen.width*0.16f, Screen.height*0.2f), string.Empty))
        {
			klickSound.Play();
			einblenden = 2;
			menuBanner.ShowMe = false;
			goTo=1;
        }//END LVL 01
		
		//LVL 02
		if (!lockedTwo)
		{
			// A locked level shows its locked image in every button state, and the click check
			// below ignores it.
			chooseLvlSkin.button.hover.background = lvlTwo_hover;
			chooseLvlSkin.button.normal.background = lvlTwo;
			chooseLvlSkin.button.active.background = lvlTwo;
		}//END ÄNDERN
		else
		{
			chooseLvlSkin.button.hover.background = lvlTwoLocked;
			chooseLvlSkin.button.normal.background = lvlTwoLocked;
			chooseLvlSkin.button.active.background = lvlTwoLocked;
		}//END ÄNDERN
		
		if(GUI.Button(new Rect(Screen.width*0.42f, Screen.height*0.28f, Screen.width*0.16f, Screen.height*0.2f), string.Empty))
        {
			if(!lockedTwo)
			{
				klickSound.Play();
				einblenden = 2;
				menuBanner.ShowMe = false;
				goTo=2;
			}
        }//END LVL 02
		
		//BONUS
		if (!lockedBonus)
		{
			chooseLvlSkin.button.hover.background = bonus_hover;
			chooseLvlSkin.button.normal.background = bonus;
			chooseLvlSkin.button.active.background = bonus;
		}//END ÄNDERN
		else
		{
			chooseLvlSkin.button.hover.background = bonus_locked;
			chooseLvlSkin.button.normal.background = bonus_locked;
			chooseLvlSkin.button.active.background = bonus_locked;
		}//END ÄNDERN
		
		if(GUI.Button(new Rect(Screen.width*0.42f, Screen.height*0.52f, Screen.width*0.16f, Screen.height*0.2f), string.Empty))
        {
			if(!lockedBonus)
			{
				klickSound.Play();
				einblenden = 2;
				menuBanner.ShowMe = false;
				goTo=3;
			}
        }//END BONUS
		
		//END LEVEL
		if (!lockedEnd)
		{
			chooseLvlSkin.button.hover.background = end_hover;
			chooseLvlSkin.button.normal.background = end;
			chooseLvlSkin.button.active.background = end;
		}//END ÄNDERN
		else
		{
			chooseLvlSkin.button.hover.background = end_Locked;
			chooseLvlSkin.button.normal.background = end_Locked;
			chooseLvlSkin.button.active.background = end_Locked;
		}//END ÄNDERN
		
		if(GUI.Button(new Rect(Screen.width*0.62f, Screen.height*0.35f, Screen.width*0.16f, Screen.height*0.2f), string.Empty))
        {
			if(!lockedEnd)
			{
				klickSound.Play();
				einblenden = 2;
				menuBanner.ShowMe = false;
				goTo=4;
			}
        }//END END LEVEL
		
		
		//DAY
		if (saveGame.DoDay)
		{
			chooseLvlSkin.button.hover.background = dayTexOn;
			chooseLvlSkin.button.normal.background = dayTexOn;
			chooseLvlSkin.button.active.background = dayTexOn;
		}//END ÄNDERN
		else
		{
			chooseLvlSkin.button.hover.background = dayTex;
			chooseLvlSkin.button.normal.background = dayTex;
			chooseLvlSkin.button.active.background = dayTex;
		}//END ÄNDERN
		
		// Toggles the in-memory day flag; the button image follows the flag on the next GUI pass.
		if(GUI.Button(new Rect(Screen.width*0.8f, Screen.height*0.88f, Screen.width*0.18f, Screen.height*0.1f), string.Empty))
        {
			klickSound.Play();
			saveGame.DoDay = !saveGame.DoDay;
        }//END DAY
		
		//ZURÜCK
		GUI.skin = mySkin;
		if(GUI.Button(new Rect(Screen.width*0.4f, Screen.height*0.8f, Screen.width*0.2f, Screen.height*0.1f), "返回"))
        {
			klickSound.Play();
			mode=1;
			menuBanner.ShowMe = false;
        }//END ZURÜCK
		
		
	}//ENDE ChooseLevel


	void  Settings (){
		menuBanner.ShowMe = false;
		mySkin.button.fontSize = (int)(Screen.height*0.06f);
		mySkin.label.fontSize = (int)(Screen.height*0.06f);
		GUI.skin = mySkin;
		
		// X and Y are the left stick's center in pixels and W its size. The background is twice as
		// wide around the same center, and the right pair mirrors X across the screen width. With
		// a 1000-pixel height and X=Y=250, W=200, the left background is (50,50,400,400), and on a
		// 1600-wide screen the right stick starts at 1600-(250+100)=1250.
		float tempW = jp.W*2;
		
		backL.pixelInset = new Rect (jp.X-tempW*0.5f, jp.Y-tempW*0.5f, tempW, tempW);
		leftStick.pixelInset = new Rect (jp.X-jp.W*0.5f, jp.Y-jp.W*0.5f, jp.W, jp.W);
		
		backR.pixelInset = new Rect (Screen.width-(jp.X+tempW*0.5f), jp.Y-tempW*0.5f, tempW, tempW);
		rightStick.pixelInset = new Rect (Screen.width-(jp.X+jp.W*0.5f), jp.Y-jp.W*0.5f, jp.W, jp.W);
		
		//CONTROLS
		if (controlSetting)
		{
			// Slider ranges: size runs from 10% to 35% of screen height, horizontal from W to a
			// quarter of the width, vertical from W to the height minus W, and alpha from 0.05 to
			// 0.6.
			GUI.Label(new Rect(Screen.width*0.3f, Screen.height*0.1f, Screen.width*0.4f, Screen.height*0.1f), "尺寸");
			//Größe
			jp.W = GUI.HorizontalSlider (new Rect(Screen.width*0.3f, Screen.height*0.18f, Screen.width*0.4f, Screen.height*0.1f), jp.W, Screen.height*0.1f, Screen.height*0.35f);
			
			GUI.Label(new Rect(Screen.width*0.3f, Screen.height*0.26f, Screen.width*0.4f, Screen.height*0.1f), "水平");
			//X-Position
			jp.X = GUI.HorizontalSlider (new Rect(Screen.width*0.3f, Screen.height*0.34f, Screen.width*0.4f, Screen.height*0.1f), jp.X, jp.W, Screen.width*0.25f);
			
			GUI.Label(new Rect(Screen.width*0.3f, Screen.height*0.42f, Screen.width*0.4f, Screen.height*0.1f), "垂直");
			//Y-Position
			jp.Y = GUI.HorizontalSlider (new Rect(Screen.width*0.3f, Screen.height*0.5f, Screen.width*0.4f, Screen.height*0.1f), jp.Y, jp.W, Screen.height-jp.W);
			
			GUI.Label(new Rect(Screen.width*0.3f, Screen.height*0.58f, Screen.width*0.4f, Screen.height*0.1f), "透明度");
			//Alpha
			jp.A = GUI.HorizontalSlider (new Rect(Screen.width*0.3f, Screen.height*0.66f, Screen.width*0.4f, Screen.height*0.1f), jp.A, 0.05f, 0.6f);
			
		}
		// These clamps run on both tabs, keeping the stick center at least W from the left, bottom
		// and top edges. For example, W=200 on a 1000-high screen keeps Y between 200 and 800.
		if (jp.X<jp.W){jp.X = jp.W;}
		if (jp.Y<jp.W){jp.Y = jp.W;}
		if (jp.Y > Screen.height-jp.W){jp.Y = Screen.height-jp.W;}


		// The background alpha is 15% of the stick alpha, so 0.3 gives 0.045.
		stickColor.a = jp.A;
		rightStick.color = stickColor;
		leftStick.color = stickColor;
		stickColor.a = jp.A*0.15f;
		backL.color = stickColor;
		backR.color = stickColor;
		
		string tempStr;
		if (jp.EnableGrass == 0){tempStr="草地禁用";}
		else {tempStr="草地启用";}
		
		// The value is a terrain detail density where 0 means off, and the toggle below restores
		// 0.22 when switching it back on. The preview terrain follows the value on every GUI pass.
		myTerrain.detailObjectDensity = jp.EnableGrass;
		
		if (!controlSetting)
		{
		//GRASS
			if(GUI.Button(new Rect(Screen.width*0.3f, Screen.height*0.32f, Screen.width*0.4f, Screen.height*0.1f), tempStr))
			{
				if (jp.EnableGrass == 0){jp.EnableGrass = 0.22f;}
				else {jp.EnableGrass = 0;}
			}
			GUI.Label(new Rect(Screen.width*0.3f, Screen.height*0.5f, Screen.width*0.4f, Screen.height*0.1f), "亮度");
			jp.Flashlight = GUI.HorizontalSlider (new Rect(Screen.width*0.3f, Screen.height*0.6f, Screen.width*0.4f, Screen.height*0.1f), jp.Flashlight, 3.0f, 8.0f);
		}
		
		// The preview lights track the brightness value, with the second light getting a tenth of
		// it; for example, 5 gives 0.5.
		flashlight.intensity = jp.Flashlight;
		myLight.intensity = jp.Flashlight*0.1f;
		
		//ZURÜCK
		mySkin.button.fontSize = (int)(Screen.height*0.08f);
		// Only this button persists anything. It writes the mouse settings through SaveGame and
		// the stick, grass and brightness values through JoystickPosition.Save, then hides the
		// preview.
		if(GUI.Button(new Rect(Screen.width*0.55f, Screen.height*0.8f, Screen.width*0.25f, Screen.height*0.1f), "保存 & 返回"))
        {
			klickSound.Play();
			mode=1;
			
			saveGame.Sensitivity = mouseSensitivity;
        
			// True is stored as 5 and false as 3, matching the read in Start.
			if (isMouseInvert){saveGame.InvertMouse = 5;}
			else {saveGame.InvertMouse = 3;}
		
			saveGame.SaveSettings();

			myLight.intensity = 0;
			flashlight.intensity = 0;
			
			leftStick.enabled=false;
			rightStick.enabled=false;
			backL.enabled=false;
			backR.enabled=false;
			
			jp.Save();
        }//END ZURÜCK
		
		//STANDARD
		if(GUI.Button(new Rect(Screen.width*0.25f, Screen.height*0.8f, Screen.width*0.2f, Screen.height*0.1f), "标准"))
        {
			klickSound.Play();
			jp.Standard();
        }//END STANDARD
		
		
		
		// Tab images are drawn beneath the two tab buttons: the selected tab gets btnTexW and the
		// other gets btnTexG.
		if (controlSetting)
		{
			//		Steuerung
			GUI.DrawTexture(new Rect(0, 0, Screen.width*0.2f, Screen.height*0.12f), btnTexW,ScaleMode.StretchToFill,true);
			GUI.DrawTexture(new Rect(0, Screen.height*0.15f, Screen.width*0.2f, Screen.height*0.12f), btnTexG,ScaleMode.StretchToFill,true);
		}
		else 
		{
			//		Grafik
			GUI.DrawTexture(new Rect(0, 0, Screen.width*0.2f, Screen.height*0.12f), btnTexG,ScaleMode.StretchToFill,true);
			GUI.DrawTexture(new Rect(0, Screen.height*0.15f, Screen.width*0.2f, Screen.height*0.12f), btnTexW,ScaleMode.StretchToFill,true);
		}
		
		if(GUI.Button(new Rect(0, 0, Screen.width*0.2f, Screen.height*0.12f), "控制"))
        {
			controlSetting=true;
        }
		if(GUI.Button(new Rect(0, Screen.height*0.15f, Screen.width*0.2f, Screen.height*0.12f), "图形"))
        {
			controlSetting=false;
        }
		
		
	}
	
	/// <summary>
	/// Credits page: fixed labels placed at fractions of the screen height, with the banner shown
	/// and a back button to the start page.
	/// </summary>
	void  Credits (){
		menuBanner.ShowMe = true;
		
		GUI.skin = mySkin;
		mySkin.label.fontSize = (int)(Screen.height*0.04f);
		
		GUI.Label(new Rect(0, Screen.height*0.25f, Screen.width, Screen.height*0.1f), "创建");
		mySkin.label.fontSize = (int)(Screen.height*0.06f);
		GUI.Label(new Rect(0, Screen.height*0.35f, Screen.width, Screen.height*0.1f), "Sample Developer, Germany");
		GUI.Label(new Rect(0, Screen.height*0.45f, Screen.width, Screen.height*0.1f), "contact@studio.example");
		GUI.Label(new Rect(0, Screen.height*0.55f, Screen.width, Screen.height*0.1f), "www.studio.example");
		
		//ZURÜCK
		if(GUI.Button(new Rect(Screen.width*0.4f, Screen.height*0.8f, Screen.width*0.2f, Screen.height*0.1f), "返回"))
        {
			klickSound.Play();
			mode=1;
        }//END ZURÜCK
		
	}//ENDE Credits
	
	/// <summary>
	/// Flips isMouseInvert and sets the matching caption. Start calls it once, right after reading
	/// the saved value.
	/// </summary>
	void ChangeMouseInvert ()
	{
		if (isMouseInvert) {isMouseInvert = false; isMouseInvert_str="反转鼠标 (OFF)";}
		else {isMouseInvert = true; isMouseInvert_str="反转鼠标 (ON)";}
	}
	
}//END CLASS 
