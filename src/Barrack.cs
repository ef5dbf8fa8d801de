/*
 * Spends God from the Data object's Date component to raise Date.Hurt, the value Boss.MinusBlood
 * subtracts from the boss. On success Up raises the next price by 50 and spawns canUp under
 * TheTransform. It then adds Barracki to Hurt, grows Barracki by 2 and hands price, level, Hurt
 * and God to DBHelper. Otherwise it only spawns noGod.
 */
using UnityEngine;
using UnityEngine.UI;

public class Barrack : MonoBehaviour {
    public GameObject NeedMoney;
    public GameObject hurd;
    public int Barracki;
    public int NeedGod;
    public GameObject noGod;
    public GameObject canUp;
    public Transform TheTransform;
    // Use this for initialization
    void Start () {
        // Both labels start from the serialized field values; Up keeps them current afterwards.
        NeedMoney.GetComponent<Text>().text = NeedGod.ToString();
        hurd.GetComponent<Text>().text = Barracki.ToString();

    }
	
	// Update is called once per frame
	void Update () {
		
	}
    public void Up()
    {
        if(GameObject.Find("Data").GetComponent<Date>().God>=NeedGod)
        {
            AudioSource a = GameObject.Find("Data").GetComponent<AudioSource>();
            a.PlayOneShot(a.clip);
            GameObject.Find("Data").GetComponent<Date>().God -= NeedGod;
            // The price climbs linearly: 500, 550, 600.
            NeedGod += 50;
            GameObject theBarracki = Instantiate(canUp, TheTransform.position, Quaternion.identity);
            theBarracki.transform.parent = TheTransform.transform;
            NeedMoney.GetComponent<Text>().text = NeedGod.ToString();
            // Hurt gains the current Barracki before it grows: with Barracki 10 and Hurt 25, Hurt
            // becomes 35 and the label then shows 12.
            GameObject.Find("Data").GetComponent<Date>().Hurt += Barracki;
            Barracki += 2;
            hurd.GetComponent<Text>().text = Barracki.ToString();

            string[] values = new string[1];

            
            // Hurt and God are read back after the in-memory changes, so the stored figures match
            // what the labels show.
            string database = Application.persistentDataPath + "/Date.db";
            DBHelper SQL = new DBHelper("URI=file:" + database);
            values[0] = NeedGod.ToString();
            SQL.UpdateInto("YDAll", new string[] { "BarrackNeed" }, values, "find", "1");
            string[] values1 = new string[1];
            values1[0] = Barracki.ToString();
            SQL.UpdateInto("YDAll", new string[] { "Barrack" }, values1, "find", "1");
            string[] values2 = new string[1];
            values2[0] = GameObject.Find("Data").GetComponent<Date>().Hurt.ToString();
            SQL.UpdateInto("TanXian", new string[] { "Hurt" }, values2, "find", "1");
            string[] values3 = new string[1];
            values3[0] = GameObject.Find("Data").GetComponent<Date>().God.ToString();
            SQL.UpdateInto("TanXian", new string[] { "God" }, values3, "find", "1");
			SQL.CloseSqlConnection();
        }
        else
        {
            // No charge and no write happen when God is short.
            GameObject theCant = Instantiate(noGod, TheTransform.position, Quaternion.identity);
            theCant.transform.parent = TheTransform.transform;
        }
    }
}
