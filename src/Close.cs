/*
 * Handles leaving a dungeon run. SureClose shows the confirmation window and pauses the timer and
 * spawner by disabling their scripts; NotSure hides it and re-enables them. closeit destroys all
 * objects tagged "God" and "Sol" and sets the God counter from the best stage reached. It then
 * saves the derived tier to Date.db, resets health, stage, timer and spawner sliders and returns
 * to the start panels. The paused scripts stay disabled after closeit until StartF.startit enables
 * them.
 */
using UnityEngine;
using UnityEngine.UI;

public class Close : MonoBehaviour
{
    public GameObject surecloseWindow;
    public GameObject fuben;
    /// <summary>
    /// Filled fresh on each closeit call.
    /// </summary>
    GameObject[] God;
    GameObject[] Sol;
    public GameObject blood;
    public GameObject bloodText;

    public GameObject timei;
    public GameObject Starts;
    public GameObject GcGod;
    public GameObject CBgongjiSlider;
    public GameObject UP;
    public GameObject StartSS;
    public GameObject CBtime;
    public GameObject GCNum;
    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }

    public void SureClose()
    {
        AudioSource au = GameObject.Find("ButtonAudion").gameObject.GetComponent<AudioSource>();
        au.PlayOneShot(au.clip);
        surecloseWindow.SetActive(true);
        // A disabled script gets no Update calls, so the countdown and spawning freeze while the
        // window is open.
        timei.GetComponent<timeSlider>().enabled = false;
        CBgongjiSlider.GetComponent<CBgongjiSlider>().enabled = false;
    }

    public void NotSure()
    {
        AudioSource au = GameObject.Find("ButtonAudion").gameObject.GetComponent<AudioSource>();
        au.PlayOneShot(au.clip);
        UP.SetActive(false);
        surecloseWindow.SetActive(false);
        timei.GetComponent<timeSlider>().enabled = true;
        CBgongjiSlider.GetComponent<CBgongjiSlider>().enabled = true;
    }

    public void closeit()
    {
        //删除生物	
        AudioSource au = GameObject.Find("ButtonAudion").gameObject.GetComponent<AudioSource>();
        au.PlayOneShot(au.clip);
        // FindGameObjectsWithTag returns only active objects; Destroy takes effect at the end of
        // the frame.
        God = GameObject.FindGameObjectsWithTag("God");
        Sol = GameObject.FindGameObjectsWithTag("Sol");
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
        // Integer division: a best stage of 23 gives tier 4.
        CBtime.GetComponent<timeSlider>().timeLostI = blood.GetComponent<BloodSlider>().MaxNum / 5;
        // Tier 4 pays 1000 * 5 = 5000; tier 7 pays 2000 * 7 = 14000; tier 12 pays 5000 * 12 =
        // 60000.
        if (CBtime.GetComponent<timeSlider>().timeLostI <= 5)
        {
            GcGod.GetComponent<God>().CbGod = 1000 * (CBtime.GetComponent<timeSlider>().timeLostI + 1);
        }
        else if (CBtime.GetComponent<timeSlider>().timeLostI <= 10)
        {
            GcGod.GetComponent<God>().CbGod = 2000 * CBtime.GetComponent<timeSlider>().timeLostI;

        }
        else
        {
            GcGod.GetComponent<God>().CbGod = 5000 * CBtime.GetComponent<timeSlider>().timeLostI;
        }

        //保存
        string[] strm = { "0" };
        string filepath = Application.persistentDataPath + "/Date.db";
        DBHelper dBHelper = new DBHelper("URI=file:" + filepath);
        // Stores the tier, not the counter.
        strm[0] = CBtime.GetComponent<timeSlider>().timeLostI.ToString();
        dBHelper.UpdateInto("GC", new string[] { "CBtimeLostI" }, strm, "find", "1");
        dBHelper.CloseSqlConnection();

        blood.GetComponent<Slider>().maxValue = 300.0f; //主页血量
        // Stage returns to 1 to match the "Num:1" label below; MaxNum is left as it is.
        blood.GetComponent<BloodSlider>().i = 1;//副本数	
        blood.GetComponent<Slider>().value = blood.GetComponent<Slider>().maxValue;
        bloodText.GetComponent<Text>().text = blood.GetComponent<Slider>().value + "/" + blood.GetComponent<Slider>().maxValue;
        GCNum.GetComponent<Text>().text = "Num:1";
        // Timer max resets to 500, undoing the +20 per stage added by BloodSlider.bloods.
        timei.GetComponent<Slider>().maxValue = 500.0f;
        timei.GetComponent<Slider>().value = timei.GetComponent<Slider>().maxValue;
        // Spawner slider restarts its full 100 countdown.
        CBgongjiSlider.GetComponent<Slider>().value = 100;
        Starts.SetActive(true);
        surecloseWindow.SetActive(false);
        fuben.SetActive(false);
        StartSS.SetActive(true);

    }
}
