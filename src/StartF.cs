/*
 * Starts or leaves a dungeon run. startit enables the timer and spawner scripts, which Close and
 * Lost disable, and hides the start and UP panels; Outit hides FuBen and shows StartSS.
 */
using UnityEngine;
using UnityEngine.UI;

public class StartF : MonoBehaviour
{
    public GameObject BloodTime;
    public GameObject FuBen;
    public GameObject startS;
    public GameObject StartSS;
    public GameObject CBgongjiSlider;
    public GameObject UP;

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }

    public void startit()
    {
        AudioSource au = GameObject.Find("ButtonAudion").gameObject.GetComponent<AudioSource>();
        au.PlayOneShot(au.clip);
        // Enabling these scripts is what makes the countdown and spawning run.
        BloodTime.GetComponent<timeSlider>().enabled = true;
        CBgongjiSlider.GetComponent<CBgongjiSlider>().enabled = true;
        startS.SetActive(false);
        UP.SetActive(false);
    }
    public void Outit()
    {
        AudioSource au = GameObject.Find("ButtonAudion").gameObject.GetComponent<AudioSource>();
        au.PlayOneShot(au.clip);
        FuBen.SetActive(false);
        StartSS.SetActive(true);
    }




}
