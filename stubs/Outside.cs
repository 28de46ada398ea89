// Stand-ins for outside code that the game's scripts name: Unity's mobile standard assets (Joystick,
// FirstPersonControl), the AppLovin ad SDK (it shows no ad, it only notes the request) and the
// GoogleMobileAds plugin's AdSize and AdRequest (empty: the plugin's interfaces only name them).
using UnityEngine;

/// <summary>
/// This is empty here, while the real Joystick reads touch input.
/// </summary>
public class Joystick : MonoBehaviour
{
}

public class FirstPersonControl : MonoBehaviour
{
	public float forwardSpeed;
	public float backwardSpeed;
	public float sidestepSpeed;
}

public static class AppLovin
{
	public static void InitializeSdk()
	{
	}

	public static void ShowInterstitial()
	{
		Application.events.Add("ad interstitial");
	}
}

namespace GoogleMobileAds.Api
{
	public class AdSize
	{
	}

	public class AdRequest
	{
	}
}
