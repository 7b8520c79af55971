/*
 * Handles the trigger zones that its own Rigidbody enters. Each frame it keeps innercam orbiting
 * the current car and turns on the stage's robot dummies once. Zones tagged Parking1 add 1 to
 * parking.b through Updateplayer, and a zone tagged Parking freezes this body and sets
 * parking.levelup. In L3 and L6 it also advances b itself at the values where Update leaves it
 * waiting.
 */
using UnityEngine;

public class playerparking : MonoBehaviour
{
    public parking park;

    /// <summary>
    /// A one-shot flag, so each stage's robot dummies are enabled on the first Update only. L6 does
    /// not use it.
    /// </summary>
    public bool okr;

    public GameObject[] robodummy;
    public GameObject innercam;
    public lookAt lt;

    private void Start()
    {
        
        innercam.SetActive(false);

        for (int i = 0; i < robodummy.Length; i++)
        {
            robodummy[i].SetActive(false);
        }

        okr = false;

        park = (FindObjectOfType(typeof(parking)) as parking);

       lt= (FindObjectOfType(typeof(lookAt)) as lookAt);
    }

    private void Update()
    {
        lt = (FindObjectOfType(typeof(lookAt)) as lookAt);

        park = (FindObjectOfType(typeof(parking)) as parking);

       // innercam aims at the car and then orbits it around world up at 20 degrees per scaled
       // second. In the 3 s before Successwindow stops time, it sweeps 60 degrees.
       innercam.transform.LookAt(park.Playercar[gameplay.count].transform.position);
        innercam.transform.RotateAround(park.Playercar[gameplay.count].transform.position, new Vector3(0, 1, 0), Time.deltaTime * 20);
        
       if (MadLevelManager.MadLevel.arguments == "L1" && !okr)
        {
            robodummy[0].SetActive(true);
            okr = true;
        }
        if (MadLevelManager.MadLevel.arguments == "L2" && !okr)
        {
            robodummy[1].SetActive(true);
            okr = true;
        }
        if (MadLevelManager.MadLevel.arguments == "L3")
        {
            if (!okr)
            {
                robodummy[2].SetActive(true);
                okr = true;
            }
            // Update leaves b at 6 after the last step of L3. This block retargets lookAt, shows
            // robot 0 and moves b to 7, so it runs once.
            if (park.b == 6)
            {
                lt.target(1);
                robodummy[0].SetActive(true);
                park.b = 7;
            }
        }
        if (MadLevelManager.MadLevel.arguments == "L4" && !okr)
        {
            robodummy[3].SetActive(true);
            robodummy[0].SetActive(true);
            okr = true;
        }
        if (MadLevelManager.MadLevel.arguments == "L5" && !okr)
        {
            robodummy[3].SetActive(true);
            robodummy[0].SetActive(true);
            okr = true;
        }
        // L6 does the same at 4 and at 9, the values b holds after each of its two deals.
        if (MadLevelManager.MadLevel.arguments == "L6")
        {
            if (park.b == 4)
            {
                lt.target(1);
                robodummy[0].SetActive(true);
                park.b = 5;
            }
            if (park.b == 9)
            {
                lt.target(1);
                robodummy[0].SetActive(true);
                park.b = 10;
            }
        }
        if (MadLevelManager.MadLevel.arguments == "L7" && !okr)
        {
            robodummy[0].SetActive(true);
            okr = true;
        }
        if (MadLevelManager.MadLevel.arguments == "L8" && !okr)
        {
            robodummy[1].SetActive(true);
            okr = true;
        }
        if (MadLevelManager.MadLevel.arguments == "L9" && !okr)
        {
            robodummy[3].SetActive(true);
            robodummy[0].SetActive(true);
            okr = true;
        }
        if (MadLevelManager.MadLevel.arguments == "L10" && !okr)
        {
            robodummy[3].SetActive(true);
            robodummy[0].SetActive(true);
            okr = true;
        }
    }

    private void OnTriggerEnter(Collider col)
    {
        park = (FindObjectOfType(typeof(parking)) as parking);
        if (col.gameObject.tag == "Parking")
        {
            // Deactivating the zone means each one counts only once.
            col.gameObject.SetActive(false);
            GetComponent<Rigidbody>().constraints = RigidbodyConstraints.FreezeAll;
            GetComponent<AudioSource>().PlayOneShot(park.Suces, 0.7f);
            park.levelup = true;
        }
        if (col.gameObject.tag == "Parking1")
        {
            park.Updateplayer(1);
            col.gameObject.SetActive(false);
            GetComponent<AudioSource>().PlayOneShot(park.nice, 0.7f);
        }
    }
}
