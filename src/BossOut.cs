/*
 * Resets a whole run once the xx field of the xingxing component is 0. IfXXzero restores Date, the
 * five upgrade components in All, their labels, the boss and player sliders and the Boss
 * component's scaling. It leaves the fight stopped with StartButton shown, then replaces the
 * TanXian and YDAll rows with defaults through DBHelper. Diamond and MaxNum are kept: their
 * in-memory values are written back after the new rows go in.
 */
using UnityEngine;
using UnityEngine.UI;

public class BossOut : MonoBehaviour {
    public GameObject xingxing;
    public GameObject[] All;
    public GameObject[] AllText;
    public GameObject[] AllneedMoneyText;
    public GameObject BossText;
    public GameObject shengshiText;
    public GameObject TheBoss;
    public Image Boss;
    public Sprite BossSpr;
    public GameObject BossBlood;
    public GameObject BossBloodText;
    public GameObject BossBloodNum;
    public GameObject HpBlood;
    public GameObject HpBloodText;
    public GameObject StartButton;
    public GameObject touming;
    public GameObject Jiu;
    public GameObject Bj;

    // Use this for initialization
    void Start () {

	}
	
	// Update is called once per frame
	void Update () {
		
	}

    public void IfXXzero()
    {
        // Any other value leaves everything untouched; Boss decrements this field on each loss,
        // counting down from the 3 set below.
        if (xingxing.gameObject.GetComponent<xingxing>().xx == 0)
        {
            Bj.GetComponent<Image>().overrideSprite = Bj.GetComponent<theBJ>().BJspr[0];
            GameObject.Find("Data").GetComponent<Date>().God = 300;
            GameObject.Find("Data").GetComponent<Date>().Defense = 0;
            GameObject.Find("Data").GetComponent<Date>().Hurt = 25;
            // All must hold Barrack, Barn, Weapon, Armor and Train at indices 0 to 4, because each
            // GetComponent here assumes that order.
            All[0].GetComponent<Barrack>().Barracki = 10;
            All[1].GetComponent<Barn>().Barni = 100;
            All[2].GetComponent<Weapon>().Weaponi = 5;
            All[3].GetComponent<Armor>().Armori = 5;
            All[4].GetComponent<Train>().Traini = 3;
            All[0].GetComponent<Barrack>().NeedGod = 500;
            All[1].GetComponent<Barn>().NeedGod = 300;
            All[2].GetComponent<Weapon>().NeedGod = 300;
            All[3].GetComponent<Armor>().NeedGod = 200;
            All[4].GetComponent<Train>().NeedGod = 300;

            // These literals repeat the NeedGod and level defaults set above, so changing a
            // default means changing its label and the inserted row too.
            AllneedMoneyText[0].GetComponent<Text>().text = "500";
            AllneedMoneyText[1].GetComponent<Text>().text = "300";
            AllneedMoneyText[2].GetComponent<Text>().text = "300";
            AllneedMoneyText[3].GetComponent<Text>().text = "200";
            AllneedMoneyText[4].GetComponent<Text>().text = "300";

            AllText[0].GetComponent<Text>().text = "10";
            AllText[1].GetComponent<Text>().text = "100";
            AllText[2].GetComponent<Text>().text = "5";
            AllText[3].GetComponent<Text>().text = "5";
            AllText[4].GetComponent<Text>().text = "3";

            xingxing.gameObject.GetComponent<xingxing>().xx = 3;
            Boss.overrideSprite = BossSpr;
            BossBlood.GetComponent<Slider>().maxValue = 500;
            BossBlood.GetComponent<Slider>().value = BossBlood.GetComponent<Slider>().maxValue;
            BossBloodText.GetComponent<Text>().text = "500/500";
            BossBloodNum.GetComponent<Text>().text = "1";
            HpBlood.GetComponent<Slider>().maxValue = 100;
            HpBlood.GetComponent<Slider>().value = HpBlood.GetComponent<Slider>().maxValue;
            HpBloodText.GetComponent<Text>().text = "100/100";

            // Both the boss Button and the Boss component are disabled, so neither hits nor the
            // Boss timer run until something enables them again.
            TheBoss.GetComponent<Button>().enabled = false;

            TheBoss.GetComponent<Boss>().enabled = false;
            touming.SetActive(false);
            StartButton.SetActive(true);
            TheBoss.GetComponent<Boss>().BossHurt = 10;
            TheBoss.GetComponent<Boss>().BossFang = 0;
            // NumberI goes back to 1 while MaxNum is left unchanged.
            TheBoss.GetComponent<Boss>().NumberI = 1;
            BossText.GetComponent<Text>().text = "BOSS" + "\n\n" + "10" + "\n\n"+"0" ;

            // The shengshiText counter returns to 0 and shows on its next Update.
            shengshiText.GetComponent<TimeText>().i = 0;

            string database = Application.persistentDataPath + "/Date.db";
            DBHelper SQL = new DBHelper("URI=file:" + database);
            // Rows are deleted before the defaults are inserted. Every later update here and in
            // the other components passes find and 1.
            SQL.Delete("TanXian", new string[] {"find" }, new string[] { "'1'" });
            SQL.Delete("YDAll", new string[] { "find" }, new string[] { "'1'" });
            // Values are passed positionally and already quoted. After the first two come the
            // defaults set above in pairs, level then price, for All[0] through All[4].
            SQL.InsertInto("YDAll", new string[] { "'值'","'1'","'10'", "'500'", "'100'", "'300'", "'5'", "'300'","'5'","'200'","'3'","'300'"});
            SQL.InsertInto("TanXian", new string[] { "'值'","'1'", "'300'", "'0'", "'25'", "'0'", "'0'", "'500'", "'1'", "'10'","'0'", "'3'","'100'","'0'","'1'","'0'" });

            // Diamond survives the reset because the current in-memory value overwrites the
            // inserted default; JiuI receives that same Diamond figure.
            string[] values2 = new string[1];
            values2[0] = GameObject.Find("Data").GetComponent<Date>().Diamond.ToString();
            SQL.UpdateInto("TanXian", new string[] { "Diamond" }, values2, "find", "1");
            string[] values3 = new string[1];
            values3[0] = GameObject.Find("Data").GetComponent<Date>().Diamond.ToString();
            SQL.UpdateInto("TanXian", new string[] { "JiuI" }, values3, "find", "1");

            // MaxNum is likewise restored from the Boss component after the insert.
            string[] values4 = new string[1];
            values4[0] = TheBoss.GetComponent<Boss>().MaxNum.ToString();
            SQL.UpdateInto("TanXian", new string[] { "MaxNumI" }, values4, "find", "1");
            SQL.CloseSqlConnection();
        }
    }

}
