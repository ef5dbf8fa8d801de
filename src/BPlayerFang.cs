/*
 * Manages a defence stat: it takes a base from the TheHonorss total, scales it by a level factor
 * and then by a randomly rolled grade, and writes the value, the level, the upgrade cost and a
 * next-level preview into UI Text objects. Start builds the display from the fields as they stand.
 * UpHurt spends diamonds from the Date component on the object named Data to raise the level, and
 * SXHurt spends a flat 50 to reroll the grade. Both buttons recompute the value from all rather
 * than from the current Fang, so factors never stack across clicks, and both save the changed
 * fields and the diamond total through DBHelper into Date.db under the persistent data path.
 */
using Mono.Data.Sqlite;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// The grade bands in each ladder here match BPlayerHurt.Grade, which the previews use, so changing
/// a band means changing it in all three ladders and in Grade.
/// </summary>
public class BPlayerFang : MonoBehaviour
{
    /// <summary>
    /// Object whose TheHonorss component supplies ZongNum, the total that Start turns into all.
    /// </summary>
    public GameObject AllMaxNum;

    /// <summary>
    /// Set in Start to ZongNum*FangI/3 with integer division, so ZongNum 10 and FangI 2 give 20/3 =
    /// 6.
    /// </summary>
    public int all;//启用前等级

    /// <summary>
    /// Computed as all times the level factor, then times the grade factor, each step in whole
    /// numbers.
    /// </summary>
    public int Fang;//防御数值

    public GameObject FangText;

    /// <summary>
    /// Runs from 0 to 7. UpHurt stops at 7, and level 0 leaves all unscaled.
    /// </summary>
    public int FDengJi;//防御等级
    public GameObject DengJiNumText;

    /// <summary>
    /// Diamond cost of the next level. It grows after each upgrade and is saved as FDJneed.
    /// </summary>
    public int FDengJiNeed;//升级所需

    public GameObject DengJiNeedText;

    public GameObject DengJiText;

    /// <summary>
    /// Grade roll: 0 is S, 1-2 A, 3-6 B, 7-11 C, 20 E, and any other value D.
    /// </summary>
    public int FShuX;//属性

    public GameObject ShuXText;

    public GameObject ShuXButton;

    /// <summary>
    /// Per-object coefficient that scales both the base all and each cost increase.
    /// </summary>
    public int FangI;//防御 七 八相对系数

    /// <summary>
    /// Buys one level only when the diamonds cover FDengJiNeed and the level is below 7. Otherwise
    /// it does nothing, with no sound and no label change.
    /// </summary>
    public void UpHurt()//用于防御升级函数
    {
        // Diamonds live on the Date component of the object named Data, which is looked up by name
        // on every use.
        if (GameObject.Find("Data").GetComponent<Date>().Diamond >= FDengJiNeed && FDengJi < 7)
        {
            AudioSource LunchAudion = GameObject.Find("Data").GetComponent<AudioSource>();
            LunchAudion.PlayOneShot(LunchAudion.clip);
            // Diamonds are taken before the cost is raised, so the player pays the old price.
            GameObject.Find("Data").GetComponent<Date>().Diamond -= FDengJiNeed;
            FDengJi++;
            DengJiNumText.GetComponent<Text>().text = FDengJi.ToString();
            // FDengJi is already incremented here. With need 100 and FangI 2, going from 0 to 1
            // charges 100 and sets the need to 100 + 1*30 + 17*2 = 164.
            FDengJiNeed += (FDengJi * 30) + (17 * FangI);
            DengJiNeedText.GetComponent<Text>().text = FDengJiNeed.ToString();
            // The factors for levels 1 to 7 are 1.5, 2, 3, 3.7, 4.5, 5.5 and 6.7, applied as
            // all*n/10 so the multiply comes before the divide. A level counted up from 0 lands in
            // 1 to 7 after the guard and increment.
            if (FDengJi == 1)
            {
                Fang = all * 15 / 10;
            }
            else if (FDengJi == 2)
            {
                Fang = all * 20 / 10;
            }
            else if (FDengJi == 3)
            {
                Fang = all * 30 / 10;
            }
            else if (FDengJi == 4)
            {
                Fang = all * 37 / 10;
            }
            else if (FDengJi == 5)
            {
                Fang = all * 45 / 10;

            }
            else if (FDengJi == 6)
            {
                Fang = all * 55 / 10;
            }
            else if (FDengJi == 7)
            {
                Fang = all * 67 / 10;
            }
            // The grade multiplies the levelled value, and E (20) leaves it as is. Example: all 6
            // at level 1 gives 9, and grade B then gives 9*15/10 = 13.
            if (FShuX == 0)
            {
                Fang = Fang * 3;
                ShuXText.GetComponent<Text>().text = "S：300%";
            }
            else if (FShuX <= 2)
            {
                Fang = Fang * 2;
                ShuXText.GetComponent<Text>().text = "A：200%";
            }
            else if (FShuX <= 6)
            {
                Fang = Fang * 15 / 10;
                ShuXText.GetComponent<Text>().text = "B：150%";
            }
            else if (FShuX <= 11)
            {
                Fang = Fang * 13 / 10;
                ShuXText.GetComponent<Text>().text = "C：130%";
            }
            else if (FShuX == 20)
            {
                ShuXText.GetComponent<Text>().text = "E：100%";
            }
            else
            {
                Fang = Fang * 11 / 10;
                ShuXText.GetComponent<Text>().text = "D：110%";
            }
            // The preview grades the next level's value by the same bands, g tenths, so the two
            // level factors never compound. Level 7 shows dashes because the guard allows no
            // further upgrade.
            int g = BPlayerHurt.Grade(FShuX);
            // Example: with all 6, level 1 and grade B (g 15), the preview is 6*20/10 = 12, then
            // 12*15/10 = 18.
            if (FDengJi == 1)
            {
                DengJiText.GetComponent<Text>().text = "Next："+(all * 20 / 10 * g / 10);
            }
            else if (FDengJi == 2)
            {
                DengJiText.GetComponent<Text>().text = "Next："+(all * 30 / 10 * g / 10);
            }
            else if (FDengJi == 3)
            {
                DengJiText.GetComponent<Text>().text = "Next："+(all * 37 / 10 * g / 10);
            }
            else if (FDengJi == 4)
            {
                DengJiText.GetComponent<Text>().text = "Next："+(all * 45 / 10 * g / 10);

            }
            else if (FDengJi == 5)
            {
                DengJiText.GetComponent<Text>().text = "Next："+(all * 55 / 10 * g / 10);
            }
            else if (FDengJi == 6)
            {
                DengJiText.GetComponent<Text>().text = "Next："+(all * 67 / 10 * g / 10);
            }
            else if (FDengJi == 7)
            {
                DengJiText.GetComponent<Text>().text = "-----";
            }
            else
            {
                DengJiText.GetComponent<Text>().text = "Next："+(Fang * 15 / 10);
            }
            // Fang is written out only after both factors are applied.
            FangText.GetComponent<Text>().text = Fang.ToString();
            // Each upgrade opens a fresh DBHelper on Date.db, makes three updates and closes it.
            // The diamond total read for the third write already has the cost taken off.
            string path = Application.persistentDataPath + "/Date.db";
            DBHelper myDataBaseOperate = new DBHelper("URI=file:" + path);
            string[] str1 = new string[] { "0" };
            str1[0] = FDengJi.ToString();
            // Passes table BB, column FDJ and the new level, with the key pair find and 1
            // selecting the row.
            myDataBaseOperate.UpdateInto("BB", new string[] { "FDJ" }, str1, "find", "1");
            string[] str3 = new string[] { "0" };
            str3[0] = FDengJiNeed.ToString();
            myDataBaseOperate.UpdateInto("BB", new string[] { "FDJneed" }, str3, "find", "1");
            string[] str4 = new string[] { "0" };
            str4[0] = GameObject.Find("Data").GetComponent<Date>().Diamond.ToString();
            myDataBaseOperate.UpdateInto("TanXian", new string[] { "Diamond" }, str4, "find", "1");
            myDataBaseOperate.CloseSqlConnection();
        }
    }
    /// <summary>
    /// Rerolls the grade for 50 diamonds at any level. The level ladder runs again first, so the
    /// new grade scales a fresh levelled value rather than the old graded Fang.
    /// </summary>
    public void SXHurt()//用于属性
    {
        if (GameObject.Find("Data").GetComponent<Date>().Diamond >= 50)
        {
            AudioSource LunchAudion = GameObject.Find("Data").GetComponent<AudioSource>();
            LunchAudion.PlayOneShot(LunchAudion.clip);
            GameObject.Find("Data").GetComponent<Date>().Diamond -= 50;
            if (FDengJi == 1)
            {
                Fang = all * 15 / 10;
            }
            else if (FDengJi == 2)
            {
                Fang = all * 20 / 10;
            }
            else if (FDengJi == 3)
            {
                Fang = all * 30 / 10;
            }
            else if (FDengJi == 4)
            {
                Fang = all * 37 / 10;
            }
            else if (FDengJi == 5)
            {
                Fang = all * 45 / 10;
            }
            else if (FDengJi == 6)
            {
                Fang = all * 55 / 10;
            }
            else if (FDengJi == 7)
            {
                Fang = all * 67 / 10;
            }
            else
            {
                // Level 0 uses all unchanged.
                Fang = all;
            }
            // Unity's integer Random.Range excludes its upper bound, so rolls run 0 to 18. Out of
            // 19 chances, S gets 1, A 2, B 4, C 5 and D the remaining 7, while E only comes from a
            // stored 20.
            FShuX = Random.Range(0, 19);
            if (FShuX == 0)
            {
                Fang = Fang * 30 / 10;
                ShuXText.GetComponent<Text>().text = "S：300%";
                // An S roll disables and greys out the reroll button, since no grade is higher.
                ShuXButton.GetComponent<Button>().enabled = false;
                ShuXButton.GetComponent<Image>().color = new Color(0.5f, 0.5f, 0.5f);
            }
            else if (FShuX <= 2)
            {
                Fang = Fang * 20 / 10;
                ShuXText.GetComponent<Text>().text = "A：200%";
            }
            else if (FShuX <= 6)
            {
                Fang = Fang * 15 / 10;
                ShuXText.GetComponent<Text>().text = "B：150%";
            }
            else if (FShuX <= 11)
            {
                Fang = Fang * 13 / 10;
                ShuXText.GetComponent<Text>().text = "C：130%";
            }
            else if (FShuX == 20)
            {
                ShuXText.GetComponent<Text>().text = "E：100%";
            }
            else
            {
                Fang = Fang * 11 / 10;
                ShuXText.GetComponent<Text>().text = "D：110%";
            }
            // The preview takes the new grade, so it agrees with the rerolled value.
            int g = BPlayerHurt.Grade(FShuX);
            if (FDengJi == 1)
            {
                DengJiText.GetComponent<Text>().text = "Next："+(all * 20 / 10 * g / 10);
            }
            else if (FDengJi == 2)
            {
                DengJiText.GetComponent<Text>().text = "Next："+(all * 30 / 10 * g / 10);
            }
            else if (FDengJi == 3)
            {
                DengJiText.GetComponent<Text>().text = "Next："+(all * 37 / 10 * g / 10);
            }
            else if (FDengJi == 4)
            {
                DengJiText.GetComponent<Text>().text = "Next："+(all * 45 / 10 * g / 10);
            }
            else if (FDengJi == 5)
            {
                DengJiText.GetComponent<Text>().text = "Next："+(all * 55 / 10 * g / 10);
            }
            else if (FDengJi == 6)
            {
                DengJiText.GetComponent<Text>().text = "Next："+(all * 67 / 10 * g / 10);
            }
            else if (FDengJi == 7)
            {
                DengJiText.GetComponent<Text>().text = "-----";
            }
            else
            {
                // At level 0 the preview scales the already graded Fang by 1.5.
                DengJiText.GetComponent<Text>().text = "Next："+(Fang * 15 / 10);
            }
            FangText.GetComponent<Text>().text = Fang.ToString();
            // A reroll saves only the grade (FSX) and the diamond total, because level and cost do
            // not change.
            string path = Application.persistentDataPath + "/Date.db";
            DBHelper myDataBaseOperate = new DBHelper("URI=file:" + path);
            string[] str1 = new string[] { "0" };
            str1[0] = FShuX.ToString();
            myDataBaseOperate.UpdateInto("BB", new string[] { "FSX" }, str1, "find", "1");
            string[] str2 = new string[] { "0" };
            str2[0] = GameObject.Find("Data").GetComponent<Date>().Diamond.ToString();
            myDataBaseOperate.UpdateInto("TanXian", new string[] { "Diamond" }, str2, "find", "1");
            myDataBaseOperate.CloseSqlConnection();
        }
    }
    /// <summary>
    /// Rebuilds the whole display from FDengJi, FShuX and FDengJiNeed as they stand when Start
    /// runs, so any values loaded into them must be in place before it. Nothing is written to the
    /// database here.
    /// </summary>
    void Start()
    {
        // Multiplying before dividing by 3 keeps the loss to one rounding step. For example,
        // ZongNum 7 and FangI 1 give 2.
        all = AllMaxNum.GetComponent<TheHonorss>().ZongNum*FangI/3;
        if (FDengJi == 1)
        {
            Fang = all * 15 / 10;
        }
        else if (FDengJi == 2)
        {
            Fang = all * 20 / 10;
        }
        else if (FDengJi == 3)
        {
            Fang = all * 30 / 10;
        }
        else if (FDengJi == 4)
        {
            Fang = all * 37 / 10;
        }
        else if (FDengJi == 5)
        {
            Fang = all * 45 / 10;

        }
        else if (FDengJi == 6)
        {
            Fang = all * 55 / 10;
        }
        else if (FDengJi == 7)
        {
            Fang = all * 67 / 10;
        }
        else
        {
            Fang = all;
        }
        if (FShuX == 0)
        {
            Fang = Fang * 30 / 10;
            ShuXText.GetComponent<Text>().text = "S：300%";
            // A saved S grade disables and greys the reroll button here, matching what SXHurt does
            // on an S roll.
            ShuXButton.GetComponent<Button>().enabled = false;
            ShuXButton.GetComponent<Image>().color = new Color(0.5f,0.5f,0.5f);
        }
        else if (FShuX <= 2)
        {
            Fang = Fang * 20 / 10;
            ShuXText.GetComponent<Text>().text = "A：200%";
        }
        else if (FShuX <= 6)
        {
            Fang = Fang * 15 / 10;
            ShuXText.GetComponent<Text>().text = "B：150%";
        }
        else if (FShuX <= 11)
        {
            Fang = Fang * 13 / 10;
            ShuXText.GetComponent<Text>().text = "C：130%";
        }
        else if (FShuX == 20)
        {
            ShuXText.GetComponent<Text>().text = "E：100%";
        }
        else
        {
            Fang = Fang * 11 / 10;
            ShuXText.GetComponent<Text>().text = "D：110%";
        }
        int g = BPlayerHurt.Grade(FShuX);
        if (FDengJi == 1)
        {
            DengJiText.GetComponent<Text>().text = "Next："+(all * 20 / 10 * g / 10);
        }
        else if (FDengJi == 2)
        {
            DengJiText.GetComponent<Text>().text = "Next："+(all * 30 / 10 * g / 10);
        }
        else if (FDengJi == 3)
        {
            DengJiText.GetComponent<Text>().text = "Next："+(all * 37 / 10 * g / 10);
        }
        else if (FDengJi == 4)
        {
            DengJiText.GetComponent<Text>().text = "Next："+(all * 45 / 10 * g / 10);
        }
        else if (FDengJi == 5)
        {
            DengJiText.GetComponent<Text>().text = "Next："+(all * 55 / 10 * g / 10);
        }
        else if (FDengJi == 6)
        {
            DengJiText.GetComponent<Text>().text = "Next："+(all * 67 / 10 * g / 10);
        }
        else if (FDengJi == 7)
        {
            // Level 7 is the cap, so there is no next value to show.
            DengJiText.GetComponent<Text>().text = "-----";
        }
        else
        {
            DengJiText.GetComponent<Text>().text = "Next："+(Fang * 15 / 10);
        }
        // Start fills the level and cost labels straight from the fields, while UpHurt updates
        // them itself.
        DengJiNumText.GetComponent<Text>().text = FDengJi.ToString();
        DengJiNeedText.GetComponent<Text>().text = FDengJiNeed.ToString();
        FangText.GetComponent<Text>().text = Fang.ToString();
    }

    // Update is called once per frame
    void Update()
    {

    }
}
