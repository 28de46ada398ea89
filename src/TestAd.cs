using UnityEngine;

public class TestAd : MonoBehaviour {

	bool showMe;

	// Use this for initialization
	void Start () {
		AppLovin.InitializeSdk ();
		showMe = true;
	}

	// Update is called once per frame
	void Update () {

		// Shows the interstitial once, on the first frame after Start initialised the SDK.
		if (showMe){
			AppLovin.ShowInterstitial();
			showMe = false;	
		}
	}
}
