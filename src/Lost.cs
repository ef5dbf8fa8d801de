/*
 * Handles the defeat screen. outit leaves the run: it stops the spawner, destroys all "God" and
 * "Sol" tagged objects, refills health and timer, disables the timer and returns to the start
 * panels. againit retries in place: it refills health and timer, restarts the spawner countdown
 * value, re-enables the timer and hides the overlays, without destroying tagged objects or
 * resetting the stage.
 */
using UnityEngine;
using UnityEngine.UI;


public class Lost : MonoBehaviour
{

    public GameObject BloodCB;
    public GameObject bloodCBText;

    public GameObject BloodTime;
    public GameObject FuBen;
    public GameObject Lose;
    public GameObject starti;
    public GameObject StartSS;
    GameObject[] God;
    GameObject[] Sol;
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

    public void outit()
    {
        AudioSource au = GameObject.Find("ButtonAudion").gameObject.GetComponent<AudioSource>();
        au.PlayOneShot(au.clip);

        God = GameObject.FindGameObjectsWithTag("God");
        Sol = GameObject.FindGameObjectsWithTag("Sol");

        //关闭创币地城
        CBgongjiSlider.GetComponent<CBgongjiSlider>().enabled = false;
        // Refilled to 100 so the next run begins a full spawn countdown.
        CBgongjiSlider.GetComponent<Slider>().value = 100;
        int i = 0;
        while (i < God.Length)
        {
            Destroy(God[i]);
            i = i + 1;
        }
        int a = 0;
        while (a < Sol.Length)
        {
            Destroy(Sol[a]);
            a = a + 1;
        }

        // Only the value is refilled; any maxValue raised by BloodSlider.bloods is kept.
        BloodCB.GetComponent<Slider>().value = BloodCB.GetComponent<Slider>().maxValue;
        bloodCBText.GetComponent<Text>().text = BloodCB.GetComponent<Slider>().value + "/" + BloodCB.GetComponent<Slider>().maxValue;
        BloodTime.GetComponent<Slider>().value = BloodTime.GetComponent<Slider>().maxValue;
        // Stops the countdown until StartF.startit enables it again.
        BloodTime.GetComponent<timeSlider>().enabled = false;
        starti.SetActive(true);
        Lose.SetActive(false);
        FuBen.SetActive(false);
        StartSS.SetActive(true);





    }

    /// <summary>
    /// Leaves the spawner script's enabled state unchanged.
    /// </summary>
    public void againit()
    {
        AudioSource au = GameObject.Find("ButtonAudion").gameObject.GetComponent<AudioSource>();
        au.PlayOneShot(au.clip);
        BloodCB.GetComponent<Slider>().value = BloodCB.GetComponent<Slider>().maxValue;
        bloodCBText.GetComponent<Text>().text = BloodCB.GetComponent<Slider>().value + "/" + BloodCB.GetComponent<Slider>().maxValue;

        CBgongjiSlider.GetComponent<Slider>().value = 100;


        //倒计时
        BloodTime.GetComponent<timeSlider>().enabled = true;

        // Refilled after enabling; both happen in the same call, before the timer's next Update.
        BloodTime.GetComponent<Slider>().value = BloodTime.GetComponent<Slider>().maxValue;

        UP.SetActive(false);
        Lose.SetActive(false);
    }
}
