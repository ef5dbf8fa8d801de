/*
 * Sells HP upgrades for God taken from the Date component on the Data object. When God covers
 * NeedGod, Up pays, raises the next price and spawns canUp under TheTransform. It then adds Barni
 * to HpSlider's maxValue, refills the slider, grows Barni and hands the new figures to DBHelper.
 * When God falls short it only spawns noGod. Start fills only the HP+ label; NeedMoney is first
 * written by Up.
 */
using UnityEngine;
using UnityEngine.UI;

public class Barn : MonoBehaviour {

    public GameObject NeedMoney;
    public GameObject hurd;
    public int Barni = 100;
    public int NeedGod;
    public GameObject noGod;
    public GameObject canUp;
    public Transform TheTransform;
    public GameObject HpSlider;
    // Use this for initialization
    void Start () {
        hurd.GetComponent<Text>().text = "HP+" + Barni.ToString();
    }
	
	// Update is called once per frame
	void Update () {
		
	}
    public void Up()
    {

        // A price equal to the balance is accepted: God 300 against NeedGod 300 goes through and
        // leaves 0.
        if (GameObject.Find("Data").GetComponent<Date>().God >= NeedGod)
        {
            AudioSource a = GameObject.Find("Data").GetComponent <AudioSource>();
            a.PlayOneShot(a.clip);
            GameObject.Find("Data").GetComponent<Date>().God -= NeedGod;
            // Each purchase raises the price by 100, e.g. 300, 400, 500.
            NeedGod += 100;
            GameObject theBarn = Instantiate(canUp, TheTransform.position, Quaternion.identity);
            theBarn.transform.parent = TheTransform.transform;
            NeedMoney.GetComponent<Text>().text = NeedGod.ToString();
            // Uses Barni before it is raised below: maxValue 100 with Barni 100 becomes 200, and
            // the next upgrade then adds 200.
            HpSlider.GetComponent<Slider>().maxValue += Barni;
            HpSlider.GetComponent<Slider>().value = HpSlider.GetComponent<Slider>().maxValue;
            GameObject.Find("SHPText").GetComponent<Text>().text = HpSlider.GetComponent<Slider>().value.ToString() + "/" + HpSlider.GetComponent<Slider>().maxValue.ToString();
            Barni += 100;
            hurd.GetComponent<Text>().text = "HP+" + Barni.ToString();
            string[] values = new string[1];


            // One connection carries all four writes. The God value stored is the balance after
            // paying.
            string database = Application.persistentDataPath + "/Date.db";
            DBHelper SQL = new DBHelper("URI=file:" + database);
            values[0] = NeedGod.ToString();
            SQL.UpdateInto("YDAll", new string[] { "BarnNeed" }, values, "find", "1");
            string[] values1 = new string[1];
            values1[0] = Barni.ToString();
            SQL.UpdateInto("YDAll", new string[] { "Barn" }, values1, "find", "1");
            string[] values2 = new string[1];
            values2[0] = HpSlider.GetComponent<Slider>().maxValue.ToString();
            SQL.UpdateInto("TanXian", new string[] { "HP" }, values2, "find", "1");
            string[] values3 = new string[1];
            values3[0] = GameObject.Find("Data").GetComponent<Date>().God.ToString();
            SQL.UpdateInto("TanXian", new string[] { "God" }, values3, "find", "1");
            SQL.CloseSqlConnection();

        }
        else
        {
            // On this path nothing is deducted or stored.
            GameObject theCant = Instantiate(noGod, TheTransform.position, Quaternion.identity);
            theCant.transform.parent = TheTransform.transform;
        }

    }
}
