/*
 * Counts checkpoint zones for another body. Entering a zone tagged Park1 or Park2 adds 1 to
 * parking.b, hides the zone so it counts once, and plays the nice sound. The parking reference is
 * refreshed in Start, on every Update and on each trigger.
 */
using UnityEngine;

public class playerparking1 : MonoBehaviour
{
    public parking park ;

    public bool okr;

    private void Start()
    {
        okr = false;
        park = (FindObjectOfType(typeof(parking)) as parking);
        
    }

    private void Update()
    {
        park = (FindObjectOfType(typeof(parking)) as parking);
    }

    private void OnTriggerEnter(Collider col)
    {
        park = (FindObjectOfType(typeof(parking)) as parking);
        if (col.gameObject.tag == "Park1")
        {
            park.Updateplayer(1);
            col.gameObject.SetActive(false);
            GetComponent<AudioSource>().PlayOneShot(park.nice, 0.7f);
        }
        if (col.gameObject.tag == "Park2")
        {
            park.Updateplayer(1);
            col.gameObject.SetActive(false);
           GetComponent<AudioSource>().PlayOneShot(park.nice, 0.7f);
        }
    }
}
