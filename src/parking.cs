/*
 * Runs one scene of a parking game whose stage comes from the string in MadLevel.arguments, L1 to
 * L10. Start hides every optional object, then turns on the truck, robot, joystick, camera and
 * particle set for that stage. Later the coroutines open the start, rate, deal, success and fail
 * panels, and each of them stops Time.timeScale. The counter b holds the shared stage state.
 * playerparking and playerparking1 raise it through Updateplayer when trigger zones are entered,
 * and Update turns each odd value into the next setup. A final trigger sets levelup, which Update
 * turns into the success panel, an interstitial and a saved completion.
 */
using MadLevelManager;
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

public class parking : MonoBehaviour
{
    /// <summary>
    /// These are the vehicles the player drives, and gameplay.count picks the entry. Start hides
    /// only indices 0 and 1, so the array needs at least two entries.
    /// </summary>
    public GameObject[] Playercar;

    /// <summary>
    /// These panels are toggled by the coroutines and the button handlers below. Start hides all
    /// five before any of them is shown.
    /// </summary>
    public GameObject success;
    public GameObject failed;
    public GameObject pause;
    public GameObject start;
    public GameObject rateus;

    /// <summary>
    /// Parking targets that are switched on as stages are cleared. Indices up to 5 are read, so the
    /// array needs at least six entries.
    /// </summary>
    public GameObject[] parking_objects;
    /// <summary>
    /// Spawn and teleport points for trucks and cars. Indices up to 7 are read, so the array needs
    /// at least eight entries.
    /// </summary>
    public Transform[] locations;

    private bool scoreAdded;

    public AudioClip nice;

    public AudioClip Suces;

    public AudioClip failsnd;

    private bool completed;

    /// <summary>
    /// playerparking sets this true when its body enters a zone tagged Parking. The stage branch in
    /// Update uses it and clears it in the same frame.
    /// </summary>
    [HideInInspector]
    public bool levelup;

    public int a;

    /// <summary>
    /// b is the stage counter shared with playerparking and playerparking1. Triggers add 1 and make
    /// it odd, and the stage branch reacts by setting the next even value, so one trigger drives
    /// one step. For example, in L3 a trigger takes it from 0 to 1, Update sets 2, a trigger makes
    /// 3, Update sets 4, a trigger makes 5, Update sets 6, and playerparking moves it to 7.
    /// </summary>
    public int b;

    public lookAt lt;

    /// <summary>
    /// doneok opens this panel after a stage is cleared, and dealok leads from it into driving.
    /// </summary>
    public GameObject dealdone;

    /// <summary>
    /// A value of -1 means nothing is pending, and 0 requests the fail window. Update puts it back
    /// to -1 before it starts failwindow, so the fail sequence runs once.
    /// </summary>
    public int leveldecision;

    public Text timeleft;

    /// <summary>
    /// The countdown in seconds is set to 400 in Start and reduced by scaled deltaTime. It stands
    /// still whenever a panel has set timeScale to 0.
    /// </summary>
    private float timeRemaining;

    public float totalTime;

    private float timeConsumed;

    /// <summary>
    /// The driving cameras, one per vehicle, indexed by gameplay.count the same way as Playercar.
    /// </summary>
    public GameObject[] cam1;

    /// <summary>
    /// Stage cameras, switched together with joysticks and playersrobo at the same index. Indices
    /// run up to 9, so each of these three arrays needs ten entries.
    /// </summary>
    public GameObject[] cam2;
    public GameObject[] joysticks;
    public GameObject[] playersrobo;
    /// <summary>
    /// The trucks that are not driven, indexed by gameplay.count. Start moves the chosen one to the
    /// location of the stage.
    /// </summary>
    public GameObject[] truckdummy;
    public GameObject[] playerdummy;

    /// <summary>
    /// Effects used in pairs: entries 0 and 1 go with a stage's first robot set, and entries 2 and
    /// 3 with the second.
    /// </summary>
    public GameObject[] particl;

    public playerparking plr;

    /// <summary>
    /// The driving HUD canvas. It is enabled while a Playercar is driven and disabled when control
    /// passes to the truck set.
    /// </summary>
    public Canvas rcc;

    /// <summary>
    /// Messages enabled when a stage step is cleared. Indices 0 to 2 are used.
    /// </summary>
    public Text[] popuptext;

    /// <summary>
    /// Found in the scene in Start. On an Android device Start calls LoadInterstitial on it at
    /// once, so the object has to be present there.
    /// </summary>
    public InterstitialAdTest fbads;

    private float waittime = 30f;
 

    private void Start()
    {
        // timeScale is global and survives scene loads, and the success, fail, pause, start, rate
        // and deal panels all leave it at 0. It is therefore reset here before anything else runs.
        Time.timeScale = 1;

        fbads = FindObjectOfType(typeof(InterstitialAdTest)) as InterstitialAdTest;

        totalTime = timeRemaining;

        leveldecision = -1;

        a = 0;

        b = 0;
        totalTime = timeRemaining;

        lt = (FindObjectOfType(typeof(lookAt)) as lookAt);

        plr = (FindObjectOfType(typeof(playerparking)) as playerparking);

        Screen.orientation = ScreenOrientation.LandscapeLeft;

        levelup = false;

        scoreAdded = false;

        rcc.enabled = false;

        // Ad SDKs are initialised and interstitials preloaded on an Android device outside the
        // editor. Ad1 to Ad5 repeat the same check before they show anything.
        if (Application.platform == RuntimePlatform.Android && !Application.isEditor)
        {
            UnityEngine.Advertisements.Advertisement.Initialize("YOUR_UNITY_ADS_GAME_ID");

            AdManager.instance.HideBanner();
            AdManager.instance.Init(Adpack.AD_MOB_ID, AdManager.BannerPosition.TOP, false, Adpack.AD_MOB_INTERSTITIAL_ID);
            Heyzap.HeyzapAds.Start("YOUR_HEYZAP_PUBLISHER_ID", 0);
            AdManager.instance.LoadInterstitial();
            AdManager.instance.LoadAndShowBanner();

            Heyzap.HZInterstitialAd.fetch("default");

           AppLovin.SetSdkKey("YOUR_APPLOVIN_SDK_KEY");
            AppLovin.InitializeSdk();
            AppLovin.SetUnityAdListener(gameObject.name);
            AppLovin.PreloadInterstitial();
                               
             fbads.LoadInterstitial();
        }
        // Everything optional is hidden first, so each stage branch below only has to switch on
        // its own objects.
        for (int i = 0; i < popuptext.Length; i++)
        {
            popuptext[i].enabled = false;
        }
        for (int j = 0; j < joysticks.Length; j++)
        {
            joysticks[j].SetActive(false);
        }
        for (int k = 0; k < parking_objects.Length; k++)
        {
            parking_objects[k].SetActive(false);
        }
        for (int l = 0; l < cam1.Length; l++)
        {
            cam1[l].SetActive(false);
        }
        for (int m = 0; m < cam2.Length; m++)
        {
            cam2[m].SetActive(false);
        }
        for (int n = 0; n < particl.Length; n++)
        {
            particl[n].SetActive(false);
        }
        // These three loops hide indices 0 and 1 only. The entry at gameplay.count is then shown
        // again wherever a stage needs it.
        for (int i = 0; i < 2; i++)
        {
            Playercar[i].SetActive(false);
        }
        for (int i = 0; i < 2; i++)
        {
            truckdummy[i].SetActive(false);
        }
        for (int i = 0; i < 2; i++)
        {
            playerdummy[i].SetActive(false);
        }
        for (int i = 0; i < playersrobo.Length; i++)
        {
            playersrobo[i].SetActive(false);
        }
        // The current truck is made visible for every stage, including L6, which starts in the car
        // and moves the truck later.
        truckdummy[gameplay.count].SetActive(true);
        dealdone.SetActive(false);
        timeRemaining = 400f;
        success.SetActive(false);
        failed.SetActive(false);
        pause.SetActive(false);
        start.SetActive(false);
        rateus.SetActive(false);
        // The start panel appears after 2 s of play and pauses the scene. startok then restarts
        // time and frees the car.
        StartCoroutine(startwindow());
        // The car stays frozen until startok, later, nobuy, okdone or truckon clears the
        // constraints. L6 clears them just below, and it works because that happens after this
        // line.
        Playercar[gameplay.count].GetComponent<Rigidbody>().constraints = RigidbodyConstraints.FreezeAll;
        // L1 to L5 each place the truck at a location and enable the joystick, robot and camera at
        // a set index. From L4 on the set index differs from the location index: L5 uses
        // locations[5] with set 6.
        if (MadLevelManager.MadLevel.arguments == "L1")
        {
            truckdummy[gameplay.count].transform.position = locations[0].transform.position;
            joysticks[0].SetActive(true);
            playersrobo[0].SetActive(true);
            cam2[0].SetActive(true);
            particl[0].SetActive(true);
            particl[1].SetActive(true);
        }
        if (MadLevelManager.MadLevel.arguments == "L2")
        {
            truckdummy[gameplay.count].transform.position = locations[1].transform.position;
            joysticks[1].SetActive(true);
            playersrobo[1].SetActive(true);
            cam2[1].SetActive(true);
            particl[0].SetActive(true);
            particl[1].SetActive(true);
        }
        if (MadLevelManager.MadLevel.arguments == "L3")
        {
            truckdummy[gameplay.count].transform.position = locations[2].transform.position;
            joysticks[2].SetActive(true);
            playersrobo[2].SetActive(true);
            cam2[2].SetActive(true);
            particl[0].SetActive(true);
            particl[1].SetActive(true);
        }
        if (MadLevelManager.MadLevel.arguments == "L4")
        {
            // Only L4 opens the rate panel. Its 4 s wait runs in scaled time and startwindow stops
            // time at 2 s. The panel therefore appears about 2 s after the player closes the start
            // panel.
            StartCoroutine(rateuswindow());
            truckdummy[gameplay.count].transform.position = locations[4].transform.position;
            joysticks[4].SetActive(true);
            playersrobo[4].SetActive(true);
            cam2[4].SetActive(true);
            particl[0].SetActive(true);
            particl[1].SetActive(true);
        }
        if (MadLevelManager.MadLevel.arguments == "L5")
        {
            truckdummy[gameplay.count].transform.position = locations[5].transform.position;
            joysticks[6].SetActive(true);
            playersrobo[6].SetActive(true);
            cam2[6].SetActive(true);
            particl[0].SetActive(true);
            particl[1].SetActive(true);
        }
        // L6 starts in the car instead of the truck. It turns on the HUD, puts the car at
        // locations[1] with free physics, and enables its camera and parking_objects[4].
        if (MadLevelManager.MadLevel.arguments == "L6")
        {
            rcc.enabled = true;
            Playercar[gameplay.count].SetActive(true);
            Playercar[gameplay.count].transform.position = locations[1].transform.position;
            Playercar[gameplay.count].GetComponent<Rigidbody>().constraints = RigidbodyConstraints.None;
            cam1[gameplay.count].SetActive(true);
            parking_objects[4].SetActive(true);
        }
        // L7, L8, L9 and L10 reuse the layouts of L1, L2, L4 and L5. Unlike L4, L9 does not open
        // the rate panel.
        if (MadLevelManager.MadLevel.arguments == "L7")
        {
            truckdummy[gameplay.count].transform.position = locations[0].transform.position;
            joysticks[0].SetActive(true);
            playersrobo[0].SetActive(true);
            cam2[0].SetActive(true);
            particl[0].SetActive(true);
            particl[1].SetActive(true);
        }
        if (MadLevelManager.MadLevel.arguments == "L8")
        {
            truckdummy[gameplay.count].transform.position = locations[1].transform.position;
            joysticks[1].SetActive(true);
            playersrobo[1].SetActive(true);
            cam2[1].SetActive(true);
            particl[0].SetActive(true);
            particl[1].SetActive(true);
        }
        if (MadLevelManager.MadLevel.arguments == "L9")
        {
            truckdummy[gameplay.count].transform.position = locations[4].transform.position;
            joysticks[4].SetActive(true);
            playersrobo[4].SetActive(true);
            cam2[4].SetActive(true);
            particl[0].SetActive(true);
            particl[1].SetActive(true);
        }
        if (MadLevelManager.MadLevel.arguments == "L10")
        {
            truckdummy[gameplay.count].transform.position = locations[5].transform.position;
            joysticks[6].SetActive(true);
            playersrobo[6].SetActive(true);
            cam2[6].SetActive(true);
            particl[0].SetActive(true);
            particl[1].SetActive(true);
        }

       
    }

    /// <summary>
    /// Shows an interstitial 1.5 s after success, trying Unity Ads first and the AdManager
    /// interstitial otherwise. The wait uses scaled time, so it has to end before Successwindow
    /// freezes time at 3 s; a longer delay would hold the ad until time resumes.
    /// </summary>
    private IEnumerator Ad1()
    {
        yield return new WaitForSeconds(1.5f);
 
        if (Application.platform == RuntimePlatform.Android && !Application.isEditor)
        {
            if (UnityEngine.Advertisements.Advertisement.IsReady())
                UnityEngine.Advertisements.Advertisement.Show();
            else
            {
                AdManager.instance.ShowInterstitial();
             }
        }
    }

    /// <summary>
    /// Waits the same 1.5 s as Ad1 but uses only the interstitial that Start loaded into fbads.
    /// </summary>
    private IEnumerator Ad2()
    {
        yield return new WaitForSeconds(1.5f);

        if (Application.platform == RuntimePlatform.Android && !Application.isEditor)
        {
           
            fbads.ShowInterstitial();
           

        }
    }

    /// <summary>
    /// Tries Unity Ads first and then the preloaded AppLovin interstitial. If neither is ready,
    /// nothing is shown.
    /// </summary>
    private IEnumerator Ad3()
    {
        yield return new WaitForSeconds(1.5f);

        if (Application.platform == RuntimePlatform.Android && !Application.isEditor)
        {
            if (UnityEngine.Advertisements.Advertisement.IsReady())
                UnityEngine.Advertisements.Advertisement.Show();
            else if (AppLovin.HasPreloadedInterstitial())
            {
                AppLovin.ShowInterstitial();
            }
        }
    }

    /// <summary>
    /// Tries Unity Ads first and otherwise shows the Heyzap interstitial fetched in Start.
    /// </summary>
    private IEnumerator Ad4()
    {
        yield return new WaitForSeconds(1.5f);

        if (Application.platform == RuntimePlatform.Android && !Application.isEditor)
        {
            if (UnityEngine.Advertisements.Advertisement.IsReady())
                UnityEngine.Advertisements.Advertisement.Show();
            else
            {
                Heyzap.HZInterstitialAd.Show();
            }
        }
    }

    /// <summary>
    /// Behaves the same as Ad2. L5 and L10 use it.
    /// </summary>
    private IEnumerator Ad5()
    {
        yield return new WaitForSeconds(1.5f);

        if (Application.platform == RuntimePlatform.Android && !Application.isEditor)
        {
            fbads.ShowInterstitial();
        }
    }


    /// <summary>
    /// The trigger scripts call this with 1. Moving b to an odd value is what lets Update run the
    /// next stage step: if b waits at 2 in L4, a trigger makes it 3, and the L4 branch runs and
    /// sets 4.
    /// </summary>
    public void Updateplayer(int pl)
    {
        b += pl;
    }

    /// <summary>
    /// Uses the same format as Update. F0 rounds, so a value of 399.6 shows as " 400".
    /// </summary>
    public void SetTimerText()
    {
        timeleft.text = " " + timeRemaining.ToString("F0");
    }

    /// <summary>
    /// Plays the fail sound at once. After 2 s of scaled time it shows the fail panel and stops
    /// time.
    /// </summary>
    private IEnumerator failwindow()
    {
        GetComponent<AudioSource>().PlayOneShot(failsnd, 0.7f);
        yield return new WaitForSeconds(2f);
        failed.SetActive(true);
        Time.timeScale = 0f;
        leveldecision = -1;
    }

    /// <summary>
    /// Swaps the driving camera for the orbiting innercam of playerparking and freezes the car.
    /// After 3 s it shows the success panel and stops time. plr is looked up again because innercam
    /// belongs to whichever playerparking is in the scene now.
    /// </summary>
    private IEnumerator Successwindow()
    {
        plr = (FindObjectOfType(typeof(playerparking)) as playerparking);
        cam1[gameplay.count].SetActive(false);
        plr.innercam.SetActive(true);
        GetComponent<AudioSource>().PlayOneShot(Suces, 0.7f);
        Playercar[gameplay.count].GetComponent<Rigidbody>().constraints = RigidbodyConstraints.FreezeAll;
        yield return new WaitForSeconds(3f);
        success.SetActive(true);
        Time.timeScale = 0f;
        leveldecision = -1;
    }

    private IEnumerator startwindow()
    {
        yield return new WaitForSeconds(2f);
        start.SetActive(true);
        Time.timeScale = 0f;
    }

    private IEnumerator rateuswindow()
    {
        yield return new WaitForSeconds(4f);
        Playercar[gameplay.count].GetComponent<Rigidbody>().constraints = RigidbodyConstraints.FreezeAll;
        rateus.SetActive(true);
        Time.timeScale = 0f;
    }

    /// <summary>
    /// Every stage branch starts this when a step is cleared. One second later the deal panel is on
    /// and time is stopped; dealok resumes it.
    /// </summary>
    private IEnumerator doneok()
    {
        yield return new WaitForSeconds(1f);
        dealdone.SetActive(true);
        Time.timeScale = 0f;
    }

    /// <summary>
    /// The button handler for the deal panel, which passes straight to truckon.
    /// </summary>
    public void dealok()
    {
        truckon();
    }

    /// <summary>
    /// Switches from the robot and truck set to driving. It hides every joystick, stage camera and
    /// robot and the first two trucks. It then shows the HUD, the current car and its camera, frees
    /// the car's physics, closes the deal panel and restarts time.
    /// </summary>
    public void truckon()
    {
        for (int i = 0; i < joysticks.Length; i++)
        {
            joysticks[i].SetActive(false);
        }
        for (int j = 0; j < cam2.Length; j++)
        {
            cam2[j].SetActive(false);
        }
        for (int k = 0; k < 2; k++)
        {
            truckdummy[k].SetActive(false);
        }
        for (int l = 0; l < playersrobo.Length; l++)
        {
            playersrobo[l].SetActive(false);
        }
        rcc.enabled = true;
        Playercar[gameplay.count].SetActive(true);
        cam1[gameplay.count].SetActive(true);
        Playercar[gameplay.count].GetComponent<Rigidbody>().constraints = RigidbodyConstraints.None;
        dealdone.SetActive(false);
        Time.timeScale = 1f;
    }


    private void Update()
    {
        // The references are fetched again every frame, so plr and lt follow whichever instance
        // exists now.
        plr = (FindObjectOfType(typeof(playerparking)) as playerparking);
        lt = (FindObjectOfType(typeof(lookAt)) as lookAt);
        // The countdown runs only while the value is positive. Once it reaches 0 this block is
        // skipped, so the fail request is raised once. At 60 fps each frame removes about 0.017 s.
        if (timeRemaining > 0f)
        {
            timeRemaining -= Time.deltaTime;
            timeleft.text = " " + timeRemaining.ToString("F0");
            if (timeRemaining <= 0f)
            {
                leveldecision = 0;
            }
        }
        if (leveldecision == 0)
        {
            leveldecision = -1;
            StartCoroutine(failwindow());
        }
        // GetKey is true on every frame the key is held, and on Android the back key is reported
        // as Escape. Holding it keeps reopening the pause panel with time at 0.
        if (Input.GetKey(KeyCode.Escape))
        {
            pause.SetActive(true);
            Time.timeScale = 0f;
        }
        // Each stage branch watches b for the odd values that triggers produce, and levelup for
        // the final zone. L1, L2, L7 and L8 have a single step and set b back to 0 afterwards, so
        // another checkpoint trigger runs that step again.
        if (MadLevelManager.MadLevel.arguments == "L1")
        {
            if (b == 1)
            {
                StartCoroutine(doneok());
                popuptext[0].enabled = true;
                Playercar[gameplay.count].transform.position = locations[0].transform.position;
                parking_objects[0].SetActive(true);
                b = 0;
            }
            // levelup is cleared in the same frame, so the success window, the ad and the save run
            // once for each final trigger.
            if (levelup)
            {
               
                StartCoroutine(Successwindow());
                
                StartCoroutine(Ad1());
                
                
                MarkLevelCompleted();
                levelup = false;
            }
        }
        if (MadLevelManager.MadLevel.arguments == "L2")
        {
            if (b == 1)
            {
                StartCoroutine(doneok());
                popuptext[1].enabled = true;
                Playercar[gameplay.count].transform.position = locations[1].transform.position;
                parking_objects[1].SetActive(true);
                b = 0;
            }
            if (levelup)
            {
                StartCoroutine(Successwindow());
               
                StartCoroutine(Ad2());
                
                MarkLevelCompleted();
                levelup = false;
            }
        }
        // L3 has three steps. At 1 the car is moved to locations[2]. At 3 control passes to the
        // second truck and robot set at locations[3]. At 5 the second target is shown and b
        // becomes 6, which playerparking then moves to 7.
        if (MadLevelManager.MadLevel.arguments == "L3")
        {
            if (b == 1)
            {
                StartCoroutine(doneok());
                popuptext[2].enabled = true;
                Playercar[gameplay.count].transform.position = locations[2].transform.position;
                parking_objects[3].SetActive(true);
                b = 2;
            }
            if (b == 3)
            {
                rcc.enabled = false;
                Playercar[gameplay.count].SetActive(false);
                cam1[gameplay.count].SetActive(false);
                truckdummy[gameplay.count].SetActive(true);
                playerdummy[gameplay.count].SetActive(true);
                truckdummy[gameplay.count].transform.position = locations[3].transform.position;
                joysticks[3].SetActive(true);
                playersrobo[3].SetActive(true);
                cam2[3].SetActive(true);
                particl[2].SetActive(true);
                particl[3].SetActive(true);
                b = 4;
            }
            if (b == 5)
            {
                StartCoroutine(doneok());
                popuptext[2].enabled = true;
                parking_objects[2].SetActive(true);
                b = 6;
            }
            if (levelup)
            {
                
                StartCoroutine(Successwindow());
                
                StartCoroutine(Ad3());
                
                MarkLevelCompleted();
                levelup = false;
            }
        }
        // At 1 the first robot set is swapped for the second and the player dummy appears. At 3
        // the step is cleared and the car is placed at locations[4] for the final drive.
        if (MadLevelManager.MadLevel.arguments == "L4")
        {
            if (b == 1)
            {
                joysticks[4].SetActive(false);
                playersrobo[4].SetActive(false);
                cam2[4].SetActive(false);
                particl[0].SetActive(false);
                particl[1].SetActive(false);
                joysticks[5].SetActive(true);
                playersrobo[5].SetActive(true);
                playerdummy[gameplay.count].SetActive(true);
                cam2[5].SetActive(true);
                particl[2].SetActive(true);
                particl[3].SetActive(true);
                b = 2;
            }
            if (b == 3)
            {
                StartCoroutine(doneok());
                popuptext[2].enabled = true;
                Playercar[gameplay.count].transform.position = locations[4].transform.position;
                parking_objects[1].SetActive(true);
                b = 4;
            }
            if (levelup)
            {
             
                StartCoroutine(Successwindow());
                
                StartCoroutine(Ad4());
               
                MarkLevelCompleted();
                levelup = false;
            }
        }
        // Follows the same pattern as L4, with sets 6 and 7 and locations[5].
        if (MadLevelManager.MadLevel.arguments == "L5")
        {
            if (b == 1)
            {
                joysticks[6].SetActive(false);
                playersrobo[6].SetActive(false);
                cam2[6].SetActive(false);
                particl[0].SetActive(false);
                particl[1].SetActive(false);
                joysticks[7].SetActive(true);
                playersrobo[7].SetActive(true);
                cam2[7].SetActive(true);
                playerdummy[gameplay.count].SetActive(true);
                particl[2].SetActive(true);
                particl[3].SetActive(true);
                b = 2;
            }
            if (b == 3)
            {
                StartCoroutine(doneok());
                popuptext[2].enabled = true;
                Playercar[gameplay.count].transform.position = locations[5].transform.position;
                parking_objects[0].SetActive(true);
                b = 4;
            }
            if (levelup)
            {
              
                StartCoroutine(Successwindow());
               
                StartCoroutine(Ad5());
                
                MarkLevelCompleted();
                levelup = false;
            }
        }
        // L6 alternates between car and truck. At 1 the car is hidden and frozen and the truck
        // goes to locations[6] with set 8. At 3 parking_objects[5] and the deal panel come on, and
        // playerparking moves 4 to 5. At 6 the truck goes to locations[7] with set 9. At 8
        // parking_objects[1] comes on, and playerparking moves 9 to 10.
        if (MadLevelManager.MadLevel.arguments == "L6")
        {
            if (b == 1)
            {
                Playercar[gameplay.count].SetActive(false);
                Playercar[gameplay.count].GetComponent<Rigidbody>().constraints = RigidbodyConstraints.FreezeAll;
                cam1[gameplay.count].SetActive(false);
                truckdummy[gameplay.count].transform.position = locations[6].transform.position;
                joysticks[8].SetActive(true);
                playersrobo[8].SetActive(true);
                cam2[8].SetActive(true);
                particl[0].SetActive(true);
                particl[1].SetActive(true);
                b = 2;
            }
            if (b == 3)
            {
                StartCoroutine(doneok());
                popuptext[2].enabled = true;
                parking_objects[5].SetActive(true);
                b = 4;
            }
            if (b == 6)
            {
                Playercar[gameplay.count].SetActive(false);
                Playercar[gameplay.count].GetComponent<Rigidbody>().constraints = RigidbodyConstraints.FreezeAll;
                cam1[gameplay.count].SetActive(false);
                truckdummy[gameplay.count].SetActive(true);
                truckdummy[gameplay.count].transform.position = locations[7].transform.position;
                joysticks[9].SetActive(true);
                playersrobo[9].SetActive(true);
                cam2[9].SetActive(true);
                playerdummy[gameplay.count].SetActive(true);
                particl[2].SetActive(true);
                particl[3].SetActive(true);
                b = 7;
            }
            if (b == 8)
            {
                StartCoroutine(doneok());
                popuptext[2].enabled = true;
                parking_objects[1].SetActive(true);
                b = 9;
            }
            if (levelup)
            {
               
                StartCoroutine(Successwindow());
                
                StartCoroutine(Ad1());
               
                MarkLevelCompleted();
                levelup = false;
            }
        }
        // L7 and L8 repeat L1 and L2 but show popuptext[2].
        if (MadLevelManager.MadLevel.arguments == "L7")
        {
            if (b == 1)
            {
                StartCoroutine(doneok());
                popuptext[2].enabled = true;
                Playercar[gameplay.count].transform.position = locations[0].transform.position;
                parking_objects[0].SetActive(true);
                b = 0;
            }
            if (levelup)
            {
               
                StartCoroutine(Successwindow());
              
                StartCoroutine(Ad2());
               
                MarkLevelCompleted();
                levelup = false;
            }
        }
        if (MadLevelManager.MadLevel.arguments == "L8")
        {
            if (b == 1)
            {
                StartCoroutine(doneok());
                popuptext[2].enabled = true;
                Playercar[gameplay.count].transform.position = locations[1].transform.position;
                parking_objects[1].SetActive(true);
                b = 0;
            }
            if (levelup)
            {

                StartCoroutine(Successwindow());
                StartCoroutine(Ad3());

                MarkLevelCompleted();
                levelup = false;
            }
        }
        // L9 repeats L4, and L10 repeats L5.
        if (MadLevelManager.MadLevel.arguments == "L9")
        {
            if (b == 1)
            {
                joysticks[4].SetActive(false);
                playersrobo[4].SetActive(false);
                cam2[4].SetActive(false);
                particl[0].SetActive(false);
                particl[1].SetActive(false);
                joysticks[5].SetActive(true);
                playersrobo[5].SetActive(true);
                cam2[5].SetActive(true);
                playerdummy[gameplay.count].SetActive(true);
                particl[2].SetActive(true);
                particl[3].SetActive(true);
                b = 2;
            }
            if (b == 3)
            {
                StartCoroutine(doneok());
                popuptext[2].enabled = true;
                Playercar[gameplay.count].transform.position = locations[4].transform.position;
                parking_objects[1].SetActive(true);
                b = 4;
            }
            if (levelup)
            {

                StartCoroutine(Successwindow());
                StartCoroutine(Ad4());

                MarkLevelCompleted();
                levelup = false;
            }
        }
        if (MadLevelManager.MadLevel.arguments == "L10")
        {
            if (b == 1)
            {
                joysticks[6].SetActive(false);
                playersrobo[6].SetActive(false);
                cam2[6].SetActive(false);
                particl[0].SetActive(false);
                particl[1].SetActive(false);
                joysticks[7].SetActive(true);
                playersrobo[7].SetActive(true);
                cam2[7].SetActive(true);
                playerdummy[gameplay.count].SetActive(true);
                particl[2].SetActive(true);
                particl[3].SetActive(true);
                b = 2;
            }
            if (b == 3)
            {
                StartCoroutine(doneok());
                popuptext[2].enabled = true;
                Playercar[gameplay.count].transform.position = locations[5].transform.position;
                parking_objects[0].SetActive(true);
                b = 4;
            }
            if (levelup)
            {

                StartCoroutine(Successwindow());
                StartCoroutine(Ad5());

                MarkLevelCompleted();
                levelup = false;
            }
        }
    }

    /// <summary>
    /// The pause button opens the panel and, on an Android device, tries a Heyzap interstitial and
    /// then the AdManager one. It then stops time, and resume undoes both the panel and the stop.
    /// </summary>
    public void paused()
    {
        pause.SetActive(true);
        if (Application.platform == RuntimePlatform.Android && !Application.isEditor)
        {
            if (Heyzap.HZInterstitialAd.IsAvailable())
                Heyzap.HZInterstitialAd.Show();
            else
            {
               AdManager.instance.ShowInterstitial();
                }
        }
        Time.timeScale = 0f;
    }

    /// <summary>
    /// Loads the scene named MadLevel. timeScale is not reset here, so it stays at 0 from the
    /// success panel.
    /// </summary>
    public void nextLevel()
    {

       Application.LoadLevel("MadLevel");
            
      
    }

    /// <summary>
    /// Frees the car's physics only and leaves time and the panels as they are.
    /// </summary>
    public void nobuy()
    {
        Playercar[gameplay.count].GetComponent<Rigidbody>().constraints = RigidbodyConstraints.None;
    }

    /// <summary>
    /// Restarts time and frees the car, but turns the deal panel on instead of off.
    /// </summary>
    public void okdone()
    {
        if (Application.platform == RuntimePlatform.Android && !Application.isEditor)
        {
            if (Heyzap.HZInterstitialAd.IsAvailable())
                Heyzap.HZInterstitialAd.Show();
        }
        Time.timeScale = 1f;
        dealdone.SetActive(true);
        Playercar[gameplay.count].GetComponent<Rigidbody>().constraints = RigidbodyConstraints.None;
    }

    /// <summary>
    /// Hides the fail panel and keeps time stopped. skipno shows the panel again.
    /// </summary>
    public void skip()
    {
        failed.SetActive(false);
        Time.timeScale = 0f;
    }

    /// <summary>
    /// Closes the start panel opened by startwindow, shows an interstitial, and restarts time with
    /// the car free.
    /// </summary>
    public void startok()
    {
        ChartboostSDK.Chartboost.showInterstitial(ChartboostSDK.CBLocation.HomeScreen);

        Time.timeScale = 1f;
        Playercar[gameplay.count].GetComponent<Rigidbody>().constraints = RigidbodyConstraints.None;
        start.SetActive(false);
    }

    public void resume()
    {
        Time.timeScale = 1f;
        pause.SetActive(false);
    }

    /// <summary>
    /// Reloads the current scene by its build index after an interstitial. Start then sets
    /// timeScale back to 1.
    /// </summary>
    public void Resrat()
    {
        if (AppLovin.HasPreloadedInterstitial()) {
            AppLovin.ShowInterstitial();
        } else {
            Heyzap.HZInterstitialAd.Show();
        }

        Application.LoadLevel(Application.loadedLevel);
    }

    /// <summary>
    /// Hides the banner and then loads build index 0, the first scene in the build list.
    /// </summary>
    public void MainMenu()
    {
        AdManager.instance.HideBanner();
        Application.LoadLevel(0);
    }

    /// <summary>
    /// Opens the store page for Adpack.PACKAGE_NAME and then closes the rate panel the same way
    /// later does.
    /// </summary>
    public void cargame()
    {
        Application.OpenURL("market://details?id=" + Adpack.PACKAGE_NAME);
        Time.timeScale = 1f;
        Playercar[gameplay.count].GetComponent<Rigidbody>().constraints = RigidbodyConstraints.None;
        rateus.SetActive(false);
    }

    /// <summary>
    /// Closes the rate panel and restarts time. It also frees the car that rateuswindow froze.
    /// </summary>
    public void later()
    {
        Time.timeScale = 1f;
        Playercar[gameplay.count].GetComponent<Rigidbody>().constraints = RigidbodyConstraints.None;
        rateus.SetActive(false);
    }

    public void skipno()
    {
        failed.SetActive(true);
    }

    /// <summary>
    /// Saves the current level as completed in the MadLevel profile and writes 0 to the TotalScore
    /// preference.
    /// </summary>
    private void MarkLevelCompleted()
    {
        MadLevelProfile.SetCompleted(MadLevel.currentLevelName, true);
        PlayerPrefs.SetInt("TotalScore", 0);
        completed = true;
    }
}
