/*
 * Stores the on-screen stick layout, stick alpha, brightness and grass density in static fields.
 * Every instance therefore reads and writes one shared set of values, and that set lasts across
 * scene loads. The menu loads, edits and saves the values through PlayerPrefs, and SetJoysticks
 * reads them back in play scenes.
 */
using UnityEngine;

public class JoystickPosition {
	
	static float 	x_;
	static float 	y_;
	static float 	w_;
	static float 	a_;
	static float 	flashlight;
	static Color 	myColor;
	static float 	enableGrass;
	
	public Color MyColor {
		get {
			return myColor;
		}
		set {
			myColor = value;
		}
	}
	
	public float X {
		get {
			return x_;
		}
		set {
			x_ = value;
		}
	}
	
	public float Y {
		get {
			return y_;
		}
		set {
			y_ = value;
		}
	}
	
	public float A {
		get {
			return a_;
		}
		set {
			a_ = value;
		}
	}
	
	public float W {
		get {
			return w_;
		}
		set {
			w_ = value;
		}
	}
	
	public float Flashlight {
		get {
			return flashlight;
		}
		set {
			flashlight = value;
		}
	}
	
	public float EnableGrass {
		get {
			return enableGrass;
		}
		set {
			enableGrass = value;
		}
	}
	
	/// <summary>
	/// Defaults scale with the current screen height. On a 1000-pixel-high screen this gives
	/// X=Y=250 and W=200.
	/// </summary>
	public void Standard ()
	{
		flashlight = 5;
		a_ = 0.3f;
		x_ = Screen.height*0.25f;
		y_ = Screen.height*0.25f;
		w_ = Screen.height*0.2f;
		enableGrass=0.22f;
	}
	
	public void Load()
	{
		enableGrass = PlayerPrefs.GetFloat("enableGrass");
		
		x_ = PlayerPrefs.GetFloat("x");
		y_ = PlayerPrefs.GetFloat("y");
		w_ = PlayerPrefs.GetFloat("w");
		a_ = PlayerPrefs.GetFloat("a");
		flashlight = PlayerPrefs.GetFloat("flashlight");
		// GetFloat returns 0 for a missing key, and the menu's alpha slider never goes below 0.05.
		// An A of 0 therefore means nothing was saved, so the defaults are applied.
		if (A==0){Standard();}
	}
	
	public void Save ()
	{
		PlayerPrefs.SetFloat("x", x_);
		PlayerPrefs.SetFloat("a", a_);
		PlayerPrefs.SetFloat("y", y_);
		PlayerPrefs.SetFloat("w", w_);
		PlayerPrefs.SetFloat("flashlight", flashlight);
		PlayerPrefs.SetFloat("enableGrass", enableGrass);
	}
	
}
