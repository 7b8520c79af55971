/*
 * Drives a vehicle-selection screen. Arrow buttons step a shared index through the bikes array,
 * swap which model is visible, and show either a price with a buy button or a play button, while
 * Update eases the camera toward pos1 or pos2 according to that index. Unlocks and the spendable
 * score live in PlayerPrefs under "TotalScore" and "carN" keys and are copied into fields at Start
 * and again inside each purchase handler. bikeselect checks the score against the price for the
 * current index and opens either the purchase canvas or the not-enough canvas. BUYCAR deducts the
 * price, while watchVideo shows a rewarded Unity Ads video whose result unlocks or clears the
 * entry without touching the score.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using SimpleJSON;
using UnityEngine.Advertisements;
public class gameplay : MonoBehaviour
{

	public GameObject[] bikes;
	public float speed = 0.05f;
	public Transform cam;
	public Transform pos1;
	public Transform pos2;
	public GameObject prices;
	public Text score;
	public Text carprice;
	/// <summary>
	/// Static, so it outlives this component, but Start sets it back to 0 on every scene load; it
	/// is the selected index that Update, bikeselect and the purchase handlers branch on.
	/// </summary>
	public static int count = 0;
	public Canvas buycar;
	public Canvas maincanvas;
	public Canvas notEnoughscr;
	public Button buy;
	public Button play;
	string car1;
	string car2;
	string car3;
	string car4;
	string car5;
	/// <summary>
	/// Purchase flags as read from PlayerPrefs: 1 means unlocked, and 0 (also what GetInt returns
	/// for an unset key) means not yet.
	/// </summary>
	int purchasedcar1;
	int purchasedcar2;
	int purchasedcar3;
	int purchasedcar4;
	int purchasedcar5;
	int purchasedcar6;
	int purchasedcar7;
	int purchasedcar8;
	int purchasedcar9;
	public AudioClip sound_touch;
	AudioSource audio;
	AudioClip defaultClip;

	/// <summary>
	/// startTime is set once in Start and never reset, so the Lerp fraction in Update keeps growing
	/// for the whole scene.
	/// </summary>
	private float startTime;
	private float journeyLength;
	int scorecount;
	int i;

	void Start()
	{
		// Update divides by this one length for moves toward either pos1 or pos2.
		journeyLength = Vector3.Distance(cam.position, pos2.position);//start to end journey length 
		startTime = Time.time;
		Time.timeScale = 1;

		Advertisement.Initialize("YOUR_UNITY_ADS_GAME_ID");
		AdManager.instance.Init(Adpack.AD_MOB_ID, AdManager.BannerPosition.TOP, false, Adpack.AD_MOB_INTERSTITIAL_ID);
		AdManager.instance.LoadInterstitial();
		count = 0;
		audio = gameObject.GetComponent<AudioSource>();
		audio.volume = 1f;
		defaultClip = audio.clip;
		buy = buy.GetComponent<Button>();
		buycar = buycar.GetComponent<Canvas>();
		notEnoughscr = notEnoughscr.GetComponent<Canvas>();
		maincanvas = maincanvas.GetComponent<Canvas>();
		buycar.enabled = false;
		notEnoughscr.enabled = false;
		// GetInt yields 0 for missing keys, so a fresh install starts with score 0 and no vehicles
		// unlocked.
		scorecount = PlayerPrefs.GetInt("TotalScore");
		purchasedcar1 = PlayerPrefs.GetInt("car1");
		purchasedcar2 = PlayerPrefs.GetInt("car2");
		purchasedcar3 = PlayerPrefs.GetInt("car3");
		score.text = scorecount.ToString();
		for (int i = 0; i < 2; i++)
		{
			bikes[i].SetActive(false);
		}
		// Index 0 is the free model and the starting selection, matching count and current at 0.
		bikes[0].SetActive(true);
		carprice.text = "FREE";
		buy.gameObject.SetActive(true);
		buy.gameObject.SetActive(false);
		prices.SetActive(true);
	}
	void Update()
	{
		if (Input.GetKey(KeyCode.Escape))
		{
			Application.LoadLevel("MainMenu");
		}
		if(count==1){
			// Lerp starts from the camera's current position each frame, so each step covers a
			// fraction of what remains and the camera eases in, while the fraction itself grows
			// with elapsed time. Example: speed 0.05 and journeyLength 10 give fracJourney 0.01
			// after 2 seconds, and at 200 seconds it reaches 1 and the camera sits on the target.
			float distCovered = (Time.time - startTime) * speed;
			float fracJourney = distCovered / journeyLength;
			cam.transform.position = Vector3.Lerp(cam.position, pos2.position, fracJourney);
		}
		// For count values other than 0 or 1, neither branch runs and the camera stays where it
		// is.
		if(count==0){
			float distCovered = (Time.time - startTime) * speed;
			float fracJourney = distCovered / journeyLength;
			cam.transform.position = Vector3.Lerp(cam.position, pos1.position, fracJourney);
		}
	}

	void Play_ButtonClickSound()
	{
		// PlayOneShot layers the click at 0.7 volume without replacing the clip assigned to the
		// AudioSource.
		gameObject.GetComponent<AudioSource>().PlayOneShot(sound_touch, 0.7f);
	}

	IEnumerator waitSeconds()
	{
		yield return new WaitForSeconds(0.1f);
		audio.clip = defaultClip;
		audio.loop = true;
		audio.Play();
	}

	/// <summary>
	/// current and previous only move by one step together with count, so current always equals
	/// count on this screen.
	/// </summary>
	int current = 0;//current car index
	int previous = 0;//previous car index
	/// <summary>
	/// Steps the selection forward. current and count rise together, the price or play button is
	/// chosen from the purchase flag, and then the new model is shown and the old one hidden. The
	/// guard lets it run only while current is 0, so from index 1 a press does nothing. Example: at
	/// 0 with purchasedcar1 0, a press sets current 1, previous 0 and count 1, shows the price and
	/// buy button, and hides play.
	/// </summary>
	public void nextteam()
	{
		Play_ButtonClickSound();
		if(current < 1 || current==0)
	   {
			current++;
			previous = current - 1;
		
			count ++;
		if(count==1 && purchasedcar1 == 0){
				prices.SetActive(true);
				carprice.text = "15,00";
				prices.SetActive(true);
				buy.gameObject.SetActive(true);
				play.gameObject.SetActive(false);
			}
			else if(count==1 && purchasedcar1 == 1){
				prices.SetActive(false);
				buy.gameObject.SetActive(false);
				play.gameObject.SetActive(true);
			}
			else if(count==2 && purchasedcar2 == 0){
				prices.SetActive(true);
				carprice.text = "25,00";
				buy.gameObject.SetActive(true);
				play.gameObject.SetActive(false);
			}
			else if(count==2 && purchasedcar2 == 1 ){
				prices.SetActive(false);
				buy.gameObject.SetActive(false);
				play.gameObject.SetActive(true);
			}
		// previous is current - 1 here, so only these two models change visibility and the rest
		// keep their state.
		bikes[current].SetActive(true);
		bikes[previous].SetActive(false);
	   }
	}	
	/// <summary>
	/// Mirror of nextteam: when current is above 0, it steps current and count down by one and
	/// refreshes the buttons. Example: going from 1 back to 0 hides prices and buy, shows play,
	/// activates bikes[0] and hides bikes[1].
	/// </summary>
	public void backteam()
	{
		Play_ButtonClickSound();
		if(current >0)
		{
			current--;
			previous=current+1;
			count--;

			if(count==0)
			{
				prices.SetActive(false);
				buy.gameObject.SetActive(false);
				play.gameObject.SetActive(true);
			}
			else if(count==1 && purchasedcar1 == 0)
			{
				prices.SetActive(true);
				carprice.text = "15,000";
				buy.gameObject.SetActive(true);
				play.gameObject.SetActive(false);
			}
			else if(count==1 && purchasedcar1 == 1){
				prices.SetActive(false);
				buy.gameObject.SetActive(false);
				play.gameObject.SetActive(true);
			}
			else if(count==2 && purchasedcar1 == 0){
				prices.SetActive(true);
				carprice.text = "15,000";
				buy.gameObject.SetActive(true);
				play.gameObject.SetActive(false);
			}
			else if(count==2 && purchasedcar1 == 1){
				prices.SetActive(false);
				buy.gameObject.SetActive(false);
				play.gameObject.SetActive(true);

			}
			bikes[current].SetActive(true);
			bikes[previous].SetActive(false);
		}
	}
	/// <summary>
	/// Opens the not-enough screen directly, with no score check.
	/// </summary>
	public void buyflycar(){
		notEnoughscr.enabled = true;
		maincanvas.enabled = false;
	}
	/// <summary>
	/// Holds the score check for each paid index: 2000 for 1, 4000 for 2 and 7000 for 3, the same
	/// amounts BUYCAR deducts. The single &amp; evaluates both sides, which gives the same result
	/// here because neither side has effects. Example: count 2 with scorecount 3500 falls through
	/// to the not-enough canvas.
	/// </summary>
	public void bikeselect(){
		Play_ButtonClickSound();
		if(count==0) {
			
			buy.gameObject.SetActive(false);
			play.gameObject.SetActive(true);
		}
		else if(count==1 & scorecount >= 2000){
			buycar.enabled = true;
			maincanvas.enabled = false;
		}
		else if(count==2 & scorecount >= 4000){
			buycar.enabled = true;
			maincanvas.enabled = false;
		}
		else if(count==3 & scorecount >= 7000){
			buycar.enabled = true;
			maincanvas.enabled = false;
		}
		else{
			notEnoughscr.enabled = true;
			maincanvas.enabled = false;
		}
	}
	/// <summary>
	/// Confirms a purchase from the buycar canvas. It re-reads the stored score so the deduction
	/// uses the persisted total, writes the unlock flag and the reduced score, then refreshes the
	/// label and swaps buy for play. It does not check the balance itself; bikeselect enables
	/// buycar only when the score covers the price. Example: TotalScore 2500 at count 1 stores car1
	/// = 1 and TotalScore 500, and the label shows 500.
	/// </summary>
	public void BUYCAR(){
		Play_ButtonClickSound();
		scorecount = PlayerPrefs.GetInt("TotalScore");
		purchasedcar1 = PlayerPrefs.GetInt("car1");
		buycar.enabled = false;
		if(count==1){
			PlayerPrefs.SetInt("car1",1);
			purchasedcar1 = PlayerPrefs.GetInt("car1");
			PlayerPrefs.SetInt("TotalScore",scorecount - 2000);
			scorecount = PlayerPrefs.GetInt("TotalScore");
			score.text = scorecount.ToString();
			buy.gameObject.SetActive(false);
			play.gameObject.SetActive(true);
			maincanvas.enabled = true;
		}
		if(count==2){
			PlayerPrefs.SetInt("car2",1);
			purchasedcar2 = PlayerPrefs.GetInt("car2");
			PlayerPrefs.SetInt("TotalScore",scorecount - 4000);
			scorecount = PlayerPrefs.GetInt("TotalScore");
			score.text = scorecount.ToString();
			buy.gameObject.SetActive(false);
			play.gameObject.SetActive(true);
			maincanvas.enabled = true;
		}
		if(count==3){
			PlayerPrefs.SetInt("car2",1);
			purchasedcar2 = PlayerPrefs.GetInt("car2");
			PlayerPrefs.SetInt("TotalScore",scorecount - 7000);
			scorecount = PlayerPrefs.GetInt("TotalScore");
			score.text = scorecount.ToString();
			buy.gameObject.SetActive(false);
			play.gameObject.SetActive(true);
			maincanvas.enabled = true;
		}
	}
	/// <summary>
	/// Runs when a rewarded video finishes. The key for the current index is set to 1 with no score
	/// deducted, and the score is re-read only to refresh the label. Any open purchase or
	/// not-enough overlay is closed and the main canvas is shown again.
	/// </summary>
	public void ifVideoWatched(){
		scorecount = PlayerPrefs.GetInt("TotalScore");
		purchasedcar1 = PlayerPrefs.GetInt("car1");
		buycar.enabled = false; //clear if any misclick
		if(count==1){
			PlayerPrefs.SetInt("car1",1);
			purchasedcar1 = PlayerPrefs.GetInt("car1");
			scorecount = PlayerPrefs.GetInt("TotalScore");
			score.text = scorecount.ToString();
			buy.gameObject.SetActive(false);
			play.gameObject.SetActive(true);
		}
		if(count==2){
			PlayerPrefs.SetInt("car2",1);
			purchasedcar2 = PlayerPrefs.GetInt("car2");
			scorecount = PlayerPrefs.GetInt("TotalScore");
			score.text = scorecount.ToString();
			buy.gameObject.SetActive(false);
			play.gameObject.SetActive(true);
		}
		if(count==3){
			PlayerPrefs.SetInt("car3",1);
			purchasedcar1 = PlayerPrefs.GetInt("car3");
			scorecount = PlayerPrefs.GetInt("TotalScore");
			score.text = scorecount.ToString();
			buy.gameObject.SetActive(false);
			play.gameObject.SetActive(true);
		}
		if(count==4){
			PlayerPrefs.SetInt("car4",1);
			purchasedcar1 = PlayerPrefs.GetInt("car4");
			scorecount = PlayerPrefs.GetInt("TotalScore");
			score.text = scorecount.ToString();
			buy.gameObject.SetActive(false);
			play.gameObject.SetActive(true);
		}
		if(count==5){
			PlayerPrefs.SetInt("car5",1);
			purchasedcar1 = PlayerPrefs.GetInt("car5");
			scorecount = PlayerPrefs.GetInt("TotalScore");
			score.text = scorecount.ToString();
			buy.gameObject.SetActive(false);
			play.gameObject.SetActive(true);
		}
		if(count==6){
			PlayerPrefs.SetInt("car6",1);
			purchasedcar2 = PlayerPrefs.GetInt("car6");
			scorecount = PlayerPrefs.GetInt("TotalScore");
			score.text = scorecount.ToString();
			buy.gameObject.SetActive(false);
			play.gameObject.SetActive(true);
		}
		if(count==7){
			PlayerPrefs.SetInt("car7",1);
			purchasedcar1 = PlayerPrefs.GetInt("car7");
			scorecount = PlayerPrefs.GetInt("TotalScore");
			score.text = scorecount.ToString();
			buy.gameObject.SetActive(false);
			play.gameObject.SetActive(true);
		}
		if(count==8){
			PlayerPrefs.SetInt("car8",1);
			purchasedcar1 = PlayerPrefs.GetInt("car8");
			scorecount = PlayerPrefs.GetInt("TotalScore");
			score.text = scorecount.ToString();
			buy.gameObject.SetActive(false);
			play.gameObject.SetActive(true);
		}
		notEnoughscr.enabled = false;
		maincanvas.enabled = true;

	}
	/// <summary>
	/// Runs on skipped or failed videos. For counts 1 to 4 it writes 0 to that index's key so the
	/// entry stays locked, then restores the main canvas the same way a finished video does.
	/// </summary>
	public void ifVideoNotWatched(){
		scorecount = PlayerPrefs.GetInt("TotalScore");
		purchasedcar1 = PlayerPrefs.GetInt("car1");
		buycar.enabled = false;
		if(count==1){
			PlayerPrefs.SetInt("car1",0);
			purchasedcar1 = PlayerPrefs.GetInt("car1");
			scorecount = PlayerPrefs.GetInt("TotalScore");
			score.text = scorecount.ToString();
			buy.gameObject.SetActive(false);
			play.gameObject.SetActive(true);
		}
		if(count==2){
			PlayerPrefs.SetInt("car2",0);
			purchasedcar2 = PlayerPrefs.GetInt("car2");
			scorecount = PlayerPrefs.GetInt("TotalScore");
			score.text = scorecount.ToString();
			buy.gameObject.SetActive(false);
			play.gameObject.SetActive(true);
		}
		if(count==3){
			PlayerPrefs.SetInt("car3",0);
			purchasedcar1 = PlayerPrefs.GetInt("car3");
			scorecount = PlayerPrefs.GetInt("TotalScore");
			score.text = scorecount.ToString();
			buy.gameObject.SetActive(false);
			play.gameObject.SetActive(true);
		}
		if(count==4){
			PlayerPrefs.SetInt("car4",0);
			purchasedcar1 = PlayerPrefs.GetInt("car4");
			scorecount = PlayerPrefs.GetInt("TotalScore");
			score.text = scorecount.ToString();
			buy.gameObject.SetActive(false);
			play.gameObject.SetActive(true);
		}

		notEnoughscr.enabled = false;
		maincanvas.enabled = true;

	}
	public void watchVideo()
	{
		Play_ButtonClickSound();
		ShowAd("rewardedVideo");
	}

	/// <summary>
	/// When the zone is not ready, nothing is shown and AdCallbackHandler never runs, so whichever
	/// overlay is open stays open until it is closed by hand.
	/// </summary>
	public void ShowAd(string zone = "rewardedVideo")
	{
		var options = new ShowOptions();
		options.resultCallback = AdCallbackHandler;

		if (Advertisement.isReady(zone))
		{
			Advertisement.Show(zone, options);
		}
	}

	/// <summary>
	/// Only Finished unlocks; Skipped and Failed both go to the clearing path.
	/// </summary>
	void AdCallbackHandler(ShowResult result)
	{
		switch (result)
		{
		case ShowResult.Finished:
			ifVideoWatched();
			break;
		case ShowResult.Skipped:
			Debug.Log("Ad Skipped");
			ifVideoNotWatched();
			break;
		case ShowResult.Failed:
			Debug.Log("Ad failed");
			ifVideoNotWatched();
			break;
		}
	}
	public void DNTBUYCAR(){
		Play_ButtonClickSound();
		buycar.enabled = false;
		maincanvas.enabled = true;
	}
	public void OK(){
		Play_ButtonClickSound();
		notEnoughscr.enabled = false;
		maincanvas.enabled = true;
	}
	/// <summary>
	/// Time.timeScale is global rather than per scene, so the value set here carries into the
	/// loaded level.
	/// </summary>
	public void playlevel()
	{
		Play_ButtonClickSound();
		AdManager.instance.ShowInterstitial();
		Application.LoadLevel("Madlevel");
		Time.timeScale = 1;
	}
}
