/*
 * Runs the main menu. It locks landscape orientation, hides the exit confirmation canvas and, on
 * an Android device, starts the ad SDKs and preloads their interstitials. Escape shows an
 * interstitial and then the exit canvas, and the buttons load the next scene, quit, or open store
 * and social pages with Application.OpenURL.
 */
using UnityEngine;
using Heyzap;
using UnityEngine.UI;
using UnityEngine.Advertisements;
public class mainmenu : MonoBehaviour {
	public Canvas exitscreen;
	public InterstitialAdTest fbads;
	void Start () {
		Time.timeScale = 1;
		// FindObjectOfType returns null when no InterstitialAdTest is in the scene, so the calls
		// on fbads need one to be present.
		fbads = FindObjectOfType (typeof(InterstitialAdTest)) as InterstitialAdTest;
		Screen.orientation = ScreenOrientation.LandscapeLeft;
		exitscreen = exitscreen.GetComponent <Canvas> ();
		exitscreen.enabled = false;

		// Keeps SDK setup out of the editor and away from other platforms.
		if (Application.platform == RuntimePlatform.Android && !Application.isEditor) {
			Advertisement.Initialize("YOUR_UNITY_ADS_GAME_ID");
			AdManager.instance.Init(Adpack.AD_MOB_ID, AdManager.BannerPosition.TOP, false, Adpack.AD_MOB_INTERSTITIAL_ID);
			HeyzapAds.Start("YOUR_HEYZAP_PUBLISHER_ID", 0);
			AdManager.instance.LoadInterstitial();
			HZInterstitialAd.fetch("default");
			AppLovin.SetSdkKey("YOUR_APPLOVIN_SDK_KEY");
			AppLovin.InitializeSdk();
			AppLovin.SetUnityAdListener (this.gameObject.name);
			AppLovin.PreloadInterstitial();
			fbads.LoadInterstitial();
		}
	}
	
	void Update () {
		// GetKeyDown is true only in the frame the key goes down, so a held key asks for one ad.
		if (Input.GetKeyDown (KeyCode.Escape)) {
			Exiitscreen();
		}
	}
	public void PlayLevel(){
		fbads.ShowInterstitial();
		Application.LoadLevel ("Inappurchase");
	}
	public void Exit(){
		Application.Quit ();
	}
	public void Exiitscreen(){
		if (Application.platform == RuntimePlatform.Android && !Application.isEditor) {
			// A preloaded AppLovin interstitial is preferred; otherwise fbads shows its own.
			if (AppLovin.HasPreloadedInterstitial ())
				AppLovin.ShowInterstitial();
			else
				fbads.ShowInterstitial();
		}
		// Outside Android the exit canvas still opens, just with no ad before it.
		exitscreen.enabled = true;
	}
	public void noexit(){
		exitscreen.enabled = false;
	}
	public void Rateus(){
		// The store link is built from Adpack.PACKAGE_NAME, so it follows whatever that constant
		// holds.
		Application.OpenURL ("market://details?id="+Adpack.PACKAGE_NAME);
	}
	public void more(){
		Application.OpenURL ("market://search?q=pub: Sample Game Studio");
	}
	public void fb(){
		Application.OpenURL ("fb://page/000000000000000");
	}
	public void twitter(){
		Application.OpenURL ("twitter://user?user_id=000000000000000000");
	}
	public void policecargame(){
		Application.OpenURL ("market://details?id=com.example.police.car.racing");
	}
	public void offroad(){
		Application.OpenURL ("market://details?id=com.example.offroad.parking");
	}
	public void farming(){
		Application.OpenURL ("market://details?id=com.example.farmingtruck");
	}
	public void yt(){
		Application.OpenURL ("https://www.youtube.com/channel/EXAMPLE_CHANNEL_ID");
	}
}
