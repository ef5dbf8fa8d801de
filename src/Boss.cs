/*
 * Runs one boss fight. MinusBlood handles a single hit: it removes Date.Hurt minus BossFang from
 * the boss slider, pays 10 God and sometimes lets the boss strike the player slider. Update counts
 * a timer down from 15 and, when it runs out, leaves the player at 1 HP. A loss (player at or
 * below 0) or a win (boss at or below 0) pays God and resets the timer. Either outcome shows
 * Kaishibutton, buyb and shengshi, hides touming, and disables the Button and this component,
 * which stops the timer. A win also scales the boss up, raises the player's maximum HP and stores
 * progress through DBHelper.
 */
using UnityEngine;
using UnityEngine.UI;

public class Boss : MonoBehaviour {

    public GameObject MinusBD;
    public GameObject Onhurt;
    public GameObject OnhurtT;
    public Transform BossTransform;
    public GameObject OnBoss;
    public Image TheBoss;
    public Sprite[] spr;
    public int sprNumber;
    public GameObject next;
    public GameObject BloodSlider;
    public GameObject BloodText;
    public GameObject Numb;
    public GameObject AwatdText;
    public GameObject Slime;
    public GameObject JiuGuan;
    public GameObject buyb;
    public int r;
    public GameObject HpText;
    /// <summary>
    /// Counter starting at 1 that each win increments; the scaling and reward tiers are picked from
    /// it, and it is shown in Numb.
    /// </summary>
    public int NumberI = 1;
    public GameObject BossExplain;
    /// <summary>
    /// Highest NumberI reached; BossOut.IfXXzero resets NumberI but leaves this value in place.
    /// </summary>
    public int MaxNum;
    public GameObject touming;
    public GameObject Kaishibutton;
    public GameObject shengshi;
    public GameObject canup;
    public GameObject lost;
    public GameObject xingxing;
    public GameObject TheBossNum;
    public int BossNum;
    public GameObject Bj;
    public GameObject QianghuaText;
    public GameObject TimeText;
    /// <summary>
    /// Whole-second view of LostTime, which counts down in real seconds.
    /// </summary>
    public int i = 15;
    public float LostTime = 15;
    public GameObject playerSlider;
    /// <summary>
    /// Strike strength before Date.Defense is subtracted from it.
    /// </summary>
    public int BossHurt = 10;
    public GameObject BeAttack;
    public Transform OnMain;
    /// <summary>
    /// Subtracted from Date.Hurt on every hit.
    /// </summary>
    public int BossFang = 0;
	// Use this for initialization
	
	void Start () {
        // Start shows the starting values; the win branch and BossOut rewrite this same three-part
        // text.
        BossExplain.GetComponent<Text>().text = "BOSS" + "\n\n" + BossHurt + "\n\n" + BossFang;
	}
	
	// Update is called once per frame
	void Update () {
        BloodText.GetComponent<Text>().text = BloodSlider.GetComponent<Slider>().value.ToString() + "/" + BloodSlider.GetComponent<Slider>().maxValue.ToString();
        LostTime -= Time.deltaTime;
        // The cast truncates toward zero, so i reads 14 during the first second and hits 0 once
        // LostTime drops below 1, about 14 seconds after a reset.
        i = (int)LostTime;
        TimeText.GetComponent<Text>().text = i.ToString();
        if(i==0)
        {
            i = 15;
            LostTime = 15;
            // Subtracting value minus 1 leaves the slider at exactly 1, whatever it held (80
            // becomes 1). The timeout alone therefore never brings HP to 0.
            playerSlider.GetComponent<Slider>().value -= playerSlider.GetComponent<Slider>().value - 1;
            HpText.GetComponent<Text>().text = ((int)playerSlider.GetComponent<Slider>().value).ToString() + "/" + ((int)playerSlider.GetComponent<Slider>().maxValue).ToString();

            GameObject theBh = Instantiate(BeAttack, OnMain.position, Quaternion.identity);
            theBh.transform.parent = OnMain.transform;
        }
    }
    public void MinusBlood()
    {
        AudioSource a = gameObject.GetComponent<AudioSource>();
        a.PlayOneShot(a.clip);
        // The int overload excludes the upper bound, so r is 0 or 1 and each hit effect shows half
        // the time; this local shadows the field r.
        int r = Random.Range(0, 2);

        if (r < 1)
        {
            GameObject theHH = Instantiate(Onhurt, BossTransform.position, Quaternion.identity);
            theHH.transform.parent = OnBoss.transform;
        }
        else
        {
            GameObject theH2H = Instantiate(OnhurtT, BossTransform.position, Quaternion.identity);
            theH2H.transform.parent = OnBoss.transform;
        }

        GameObject theBD = Instantiate(MinusBD, BossTransform.position, Quaternion.identity);
        theBD.transform.parent = OnBoss.transform;
        // Damage is Hurt minus BossFang: Hurt 25 against BossFang 14 removes 11.
        int HpU = GameObject.Find("Data").GetComponent<Date>().Hurt-BossFang;

        BloodSlider.GetComponent<Slider>().value -= HpU;
        GameObject.Find("Data").GetComponent<Date>().God += 10;

        // Rnd is 0, 1 or 2, so the strike back lands on one hit in three. It removes BossHurt
        // minus Date.Defense: 40 against Defense 5 takes 35.
        int Rnd = Random.Range(0,3);
        if(Rnd==0)
        {
            playerSlider.GetComponent<Slider>().value -= (BossHurt - GameObject.Find("Data").GetComponent<Date>().Defense);
            GameObject theBh = Instantiate(BeAttack, OnMain.position, Quaternion.identity);
            theBh.transform.parent = OnMain.transform;
            HpText.GetComponent<Text>().text = ((int)playerSlider.GetComponent<Slider>().value).ToString() + "/" + ((int)playerSlider.GetComponent<Slider>().maxValue).ToString();
        }
        // Loss branch. It refills both sliders, pays 500 God, decrements the xx field of the
        // xingxing component and stores God and xx. BossOut.IfXXzero tests that same field for 0.
        if (playerSlider.GetComponent<Slider>().value <= 0)
        {
            AudioSource ad = GameObject.Find("LostAudion").gameObject.GetComponent<AudioSource>();
            ad.PlayOneShot(ad.clip);
            i = 15;
            LostTime = 15;
            TimeText.GetComponent<Text>().text = "15";
            GameObject.Find("Data").GetComponent<Date>().God += 500;
            playerSlider.GetComponent<Slider>().value = playerSlider.GetComponent<Slider>().maxValue;
            HpText.GetComponent<Text>().text = ((int)playerSlider.GetComponent<Slider>().value).ToString() + "/" + ((int)playerSlider.GetComponent<Slider>().maxValue).ToString();
            GetComponent<Button>().enabled = false;

            // spr needs at least 18 entries; entry 17 is shown whenever a fight ends, win or loss.
            TheBoss.overrideSprite = spr[17];
            Kaishibutton.SetActive(true);
            buyb.SetActive(true);
            shengshi.SetActive(true);
            touming.SetActive(false);
            BloodSlider.GetComponent<Slider>().value = BloodSlider.GetComponent<Slider>().maxValue;
            BloodText.GetComponent<Text>().text = BloodSlider.GetComponent<Slider>().value.ToString() + "/" + BloodSlider.GetComponent<Slider>().maxValue.ToString();
            GameObject thelost = Instantiate(lost, BossTransform.position, Quaternion.identity);
            thelost.transform.parent = BossTransform.transform;
            // The lost text's language follows the current QianghuaText label: the English line on
            // an exact match, otherwise the other literal.
            if(QianghuaText.GetComponent<Text>().text== "Remember to strengthen!")
            {
                thelost.GetComponent<Text>().text = "You are lost";
            }
            else
            {
                thelost.GetComponent<Text>().text = "战斗失败了";
            }
            xingxing.gameObject.GetComponent<xingxing>().xx--;
            // A loss puts the backdrop back to BJspr[0]; wins from NumberI 5 onward pick a random
            // one.
            Bj.GetComponent<Image>().overrideSprite = Bj.GetComponent<theBJ>().BJspr[0];
            string[] values2 = new string[1];

            
            string database = Application.persistentDataPath + "/Date.db";
            DBHelper SQL = new DBHelper("URI=file:" + database);
            string[] values = new string[1];
            values[0] = GameObject.Find("Data").GetComponent<Date>().God.ToString();
            SQL.UpdateInto("TanXian", new string[] { "God" }, values, "find", "1");
            values2[0] = xingxing.gameObject.GetComponent<xingxing>().xx.ToString();
            SQL.UpdateInto("TanXian", new string[] { "BossXX" }, values2, "find", "1");
                         SQL.CloseSqlConnection();
                         // Disabling this component stops Update, so the timer no longer drains
                         // the player after the fight.
                         GetComponent<Boss>().enabled = false;
        }

        // Win branch. A single DBHelper connection opened here serves every write below and is
        // closed at the end.
        if (BloodSlider.GetComponent<Slider>().value <=0)
        {
            AudioSource a1 = GameObject.Find("Data").gameObject.GetComponent<AudioSource>();
            a1.PlayOneShot(a1.clip);
            i = 15;
            LostTime = 15;
            TimeText.GetComponent<Text>().text = "15";
            // Tested before NumberI is incremented. The boss maximum grows by 500 per win up to
            // NumberI 30 and by 1000 after that, e.g. 500 becomes 1000 after the first win.
            if(NumberI<=30)
            {
                BloodSlider.GetComponent<Slider>().maxValue += 500;
            }
            else
            {
                BloodSlider.GetComponent<Slider>().maxValue += 1000;
            }

            string[] values3 = new string[1];


            string database = Application.persistentDataPath + "/Date.db";
            DBHelper SQL = new DBHelper("URI=file:" + database);
            values3[0] = BloodSlider.GetComponent<Slider>().maxValue.ToString();
            SQL.UpdateInto("TanXian", new string[] { "BossBloodMax" }, values3, "find", "1");
            BloodSlider.GetComponent<Slider>().value = BloodSlider.GetComponent<Slider>().maxValue;
            BloodText.GetComponent<Text>().text = BloodSlider.GetComponent<Slider>().value.ToString() + "/" + BloodSlider.GetComponent<Slider>().maxValue.ToString();
            sprNumber++;
            NumberI++;
            // Keeps the highest NumberI reached, so MaxNum is never below NumberI.
            if(MaxNum<=NumberI)
            {
                MaxNum = NumberI;
            }
            string[] values = new string[1];
            values[0] = NumberI.ToString();
            SQL.UpdateInto("TanXian", new string[] { "BossNumI" }, values, "find", "1");
            Numb.GetComponent<Text>().text = NumberI.ToString();
            string[] values2 = new string[1];
            values2[0] = MaxNum.ToString();
            SQL.UpdateInto("TanXian", new string[] { "MaxNumI" }, values2, "find", "1");


            // Tiers use the already incremented NumberI: winning at 1 makes it 2 and adds 30,
            // while winning at 11 makes it 12 and adds 71.
            if (NumberI <= 10)
            {
                BossHurt += 30;

            }
            else if (NumberI <= 20)
            {
                BossHurt += 71;

            }
            else if (NumberI <= 30)
            {
                BossHurt += 150;

            }
            else if (NumberI <= 50)
            {
                BossHurt += 350;

            }
            else if (NumberI <= 70)
            {
                BossHurt += 550;

            }
            else if (NumberI <= 90)
            {
                BossHurt += 977;

            }
            else
            {
                BossHurt += 1777;
            }

            // BossFang has its own bounds: NumberI 8 adds 13, and NumberI 18 adds 25.
            if (NumberI <= 7)
            {
                BossFang += 1;
            }
            else if (NumberI <= 17)
            {
                BossFang += 13;
            }
            else if (NumberI <= 30)
            {
                BossFang += 25;
            }
            else if (NumberI <= 50)
            {
                BossFang += 55;
            }
            else if (NumberI <= 77)
            {
                BossFang += 175;
            }
            else
            {
                BossFang += 357;
            }

            // Copies r from the StartHurt component on TheBossNum.
            BossNum =TheBossNum.GetComponent<StartHurt>().r;
            if(NumberI>=5)
            {
                // The int Range yields 0 to 5, so BJspr needs six entries.
                Bj.GetComponent<Image>().overrideSprite = Bj.GetComponent<theBJ>().BJspr[Random.Range(0, 6)];
            }

            string[] values4 = new string[1];
            values4[0] = BossHurt.ToString();
            SQL.UpdateInto("TanXian", new string[] { "BossHurtSSS" }, values4, "find", "1");
            string[] values5 = new string[1];
            values5[0] = BossFang.ToString();
            SQL.UpdateInto("TanXian", new string[] { "BossFangSSS" }, values5, "find", "1");
            // The player's maximum HP grows by 100 per win and is refilled, e.g. 100 to 200.
            int x = (int)playerSlider.GetComponent<Slider>().maxValue + 100;
            playerSlider.GetComponent<Slider>().maxValue = x;
            playerSlider.GetComponent<Slider>().value = playerSlider.GetComponent<Slider>().maxValue;

            // The first test reads MaxNum and the others read NumberI. With MaxNum 25 and NumberI
            // 12 the win pays 7 Diamond; with both above 50 it pays none.
            if (MaxNum <= 20)
            {
                GameObject.Find("Data").GetComponent<Date>().Diamond += 2;
            }
            else if (NumberI <= 5)
            {
                GameObject.Find("Data").GetComponent<Date>().Diamond += 2;
            }
            else if (NumberI <= 5)
            {
                GameObject.Find("Data").GetComponent<Date>().Diamond += 5;
            }
            else if (NumberI <= 20)
            {
                GameObject.Find("Data").GetComponent<Date>().Diamond += 7;
            }
            else if (NumberI <= 50)
            {
                GameObject.Find("Data").GetComponent<Date>().Diamond += 10;
            }

            string[] values6 = new string[1];
            values6[0] = GameObject.Find("Data").GetComponent<Date>().Diamond.ToString();
            SQL.UpdateInto("TanXian", new string[] { "Diamond" }, values6, "find", "1");

            HpText.GetComponent<Text>().text = ((int)playerSlider.GetComponent<Slider>().value).ToString() + "/" + ((int)playerSlider.GetComponent<Slider>().maxValue).ToString();
            BossExplain.GetComponent<Text>().text = "BOSS"+"\n\n"+BossHurt+"\n\n"+BossFang;
            // God reward: 1000 up to NumberI 5, 1500 up to 20, then 100 per level, e.g. NumberI 25
            // pays 2500.
            if (NumberI <= 5)
            {
                GameObject.Find("Data").GetComponent<Date>().God += 1000;
            }
            else if (NumberI <= 20)
            {
                GameObject.Find("Data").GetComponent<Date>().God += 1500;
            }
            else
            {
                GameObject.Find("Data").GetComponent<Date>().God += NumberI * 100;
            }
            string[] values7 = new string[1];
            values7[0] = GameObject.Find("Data").GetComponent<Date>().God.ToString();
            SQL.UpdateInto("TanXian", new string[] { "God" }, values7, "find", "1");
            string[] values8 = new string[1];
            values8[0] = playerSlider.GetComponent<Slider>().maxValue.ToString();
            SQL.UpdateInto("TanXian", new string[] { "HP" }, values8, "find", "1");
            // Counts wins on AwatdText's TimeText component, which shows the new value on its next
            // Update; the value is stored as Awatd.
            AwatdText.GetComponent<TimeText>().i++;
            string[] values9 = new string[1];
            values9[0] = AwatdText.GetComponent<TimeText>().i.ToString();
            SQL.UpdateInto("TanXian", new string[] { "Awatd" }, values9, "find", "1");
            // A win ends like a loss, but spawns canup instead of the lost text and keeps the boss
            // slider at its new maximum.
            GetComponent<Button>().enabled = false;

            TheBoss.overrideSprite = spr[17];
            Kaishibutton.SetActive(true);
            buyb.SetActive(true);
            shengshi.SetActive(true);
            touming.SetActive(false);
            GameObject theCan = Instantiate(canup, BossTransform.position, Quaternion.identity);
            theCan.transform.parent = BossTransform.transform;
            SQL.CloseSqlConnection();

            GetComponent<Boss>().enabled = false;
        }
    }
}
