/*
 * Manages an attack stat the same way as the defence stat: a base from the TheHonorss total, a
 * level factor, a rolled grade, and Text labels for value, level, cost and a next-level preview.
 * UpHurt raises the level for the current cost in diamonds held on the Date component of the
 * object named Data. SXHurt rerolls the grade for 50, and Start rebuilds everything from the
 * fields. Grade holds the grade bands in tenths and is shared with the defence stat for its
 * previews. Changes are stored through DBHelper in Date.db: table BB for the stat and TanXian for
 * the diamonds.
 */
using System;
using Mono.Data.Sqlite;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

/// <summary>
/// The attack base is ZongNum*HurtI with no division, and its level factors and cost steps are
/// smaller than those of BPlayerFang.
/// </summary>
public class BPlayerHurt : MonoBehaviour
{
    /// <summary>
    /// Object whose TheHonorss component supplies ZongNum for the base.
    /// </summary>
    public GameObject AllMaxNum;

    /// <summary>
    /// Base attack before any level factor. It is recomputed in Start from ZongNum*HurtI, and by
    /// BBoss on a boss win.
    /// </summary>
    public int all;//启用前等级

    /// <summary>
    /// Computed as all times the level factor, then times the grade factor, in integer steps.
    /// </summary>
    public int hurt;//伤害

    public GameObject hurtText;

    /// <summary>
    /// Runs from 0 to 7, and UpHurt refuses to go past 7.
    /// </summary>
    public int DengJi;//伤害等级
    public GameObject DengJiNumText;

    /// <summary>
    /// Current upgrade cost, saved as DJneed.
    /// </summary>
    public int DengJiNeed;//升级所需

    public GameObject DengJiNeedText;

    public GameObject DengJiText;

    /// <summary>
    /// Grade roll, using the same bands as Grade: 0 S, 1-2 A, 3-6 B, 7-11 C, 20 E, otherwise D.
    /// </summary>
    public int ShuX;//属性

    public GameObject ShuXText;

    public GameObject ShuXButton;

    /// <summary>
    /// Coefficient that scales both all and each cost step.
    /// </summary>
    public int HurtI;//伤害 七 八相对系数

    /// <summary>
    /// Does nothing unless the diamonds reach DengJiNeed and the level is under 7.
    /// </summary>
    public void UpHurt()//用户伤害升级
    {
        if (GameObject.Find("Data").GetComponent<Date>().Diamond>=DengJiNeed&&DengJi<7)
        {
            AudioSource LunchAudion = GameObject.Find("Data").GetComponent<AudioSource>();
            LunchAudion.PlayOneShot(LunchAudion.clip);
            // The cost is paid at its old value before DengJiNeed grows below.
            GameObject.Find("Data").GetComponent<Date>().Diamond -= DengJiNeed;
            DengJi++;
            DengJiNumText.GetComponent<Text>().text = DengJi.ToString();
            if (DengJi == 8)
            {
                DengJiNumText.GetComponent<Text>().text = "7";
            }
            // This uses the level after the increment. With need 80 and HurtI 3, going from 1 to 2
            // charges 80 and sets the need to 80 + 2*20 + 15*3 = 165.
            DengJiNeed += (DengJi * 20)+(15*HurtI);
            DengJiNeedText.GetComponent<Text>().text = DengJiNeed.ToString();
            // The level factors are 1.2, 1.5, 1.9, 2.5, 3.2, 4 and 5. The integer steps multiply
            // before dividing, so all 30 at level 3 gives 570/10 = 57.
            if (DengJi == 1)
            {
                hurt = all * 12/10;
            }else  if (DengJi == 2)
            {
                hurt = all * 15/10;
            }else  if (DengJi == 3)
            {
                hurt = all * 19/10;
            }else  if (DengJi == 4)
            {
                hurt = all * 25 / 10;
            }else if (DengJi == 5)
            {
                hurt = all * 32 / 10;

            }
            else if (DengJi == 6)
            {
                hurt = all * 4;
            }
            else if (DengJi == 7)
            {
                hurt = all * 5;
            }
            // The grade applies to the levelled value. With hurt 57 and grade C, 57*13/10 = 74.
            if (ShuX == 0)
            {
                hurt = hurt * 30 / 10;
                ShuXText.GetComponent<Text>().text = "S：300%";
            }else if (ShuX <= 2)
            {
                hurt = hurt * 20 / 10;
                ShuXText.GetComponent<Text>().text = "A：200%";
            }else  if (ShuX <= 6)
            {
                hurt = hurt * 15 / 10;
                ShuXText.GetComponent<Text>().text = "B：150%";
            }else  if (ShuX <= 11)
            {
                hurt = hurt * 13 / 10;
                ShuXText.GetComponent<Text>().text = "C：130%";
            }else  if (ShuX == 20)
            {
                ShuXText.GetComponent<Text>().text = "E：100%";
            }
            else
            {
                hurt = hurt * 11/10;
                ShuXText.GetComponent<Text>().text = "D：110%";
            }

            // The preview grades the next level's value by the same bands, g tenths, so the two
            // level factors never compound. Level 7 shows dashes.
            int g = Grade(ShuX);
            // Example: all 30, level 3 and grade C (g 13) give a preview of 30*25/10 = 75, then
            // 75*13/10 = 97.
            if (DengJi == 1)
            {
                DengJiText.GetComponent<Text>().text ="Next："+ (all * 15 / 10 * g / 10);
            }
            else if (DengJi == 2)
            {
                DengJiText.GetComponent<Text>().text = "Next：" + (all * 19 / 10 * g / 10);
            }
            else if  (DengJi == 3)
            {
                DengJiText.GetComponent<Text>().text = "Next：" + (all * 25 / 10 * g / 10);
            }
            else if (DengJi == 4)
            {
                DengJiText.GetComponent<Text>().text = "Next：" + (all * 32 / 10 * g / 10);

            }
            else if (DengJi == 5)
            {
                // The whole factors 4 and 5 skip the /10 step before the grade.
                DengJiText.GetComponent<Text>().text = "Next：" + (all * 4 * g / 10);
            }
            else if (DengJi == 6)
            {
                DengJiText.GetComponent<Text>().text = "Next：" + (all * 5 * g / 10);
            }
            else if (DengJi == 7)
            {
                DengJiText.GetComponent<Text>().text = "-----";
            }
            // The value label is set only after both factors are applied.
            hurtText.GetComponent<Text>().text = hurt.ToString();
            // A new connection is made per upgrade. The level goes to DJ and the cost to DJneed,
            // both in BB, and the already reduced diamond total goes to TanXian before the
            // connection closes.
            string path = Application.persistentDataPath + "/Date.db";
            DBHelper myDataBaseOperate = new DBHelper("URI=file:" + path);
            string[] str1 = new string[] { "0" };
            str1[0] = DengJi.ToString();
            myDataBaseOperate.UpdateInto("BB", new string[] { "DJ" }, str1, "find", "1");
            string[] str3 = new string[] { "0" };
            str3[0] = DengJiNeed.ToString();
            myDataBaseOperate.UpdateInto("BB", new string[] { "DJneed" }, str3, "find", "1");
            string[] str4 = new string[] { "0" };
            str4[0] = GameObject.Find("Data").GetComponent<Date>().Diamond.ToString();
            myDataBaseOperate.UpdateInto("TanXian", new string[] { "Diamond" }, str4, "find", "1");
            myDataBaseOperate.CloseSqlConnection();
        }
    }
    /// <summary>
    /// Spends 50 diamonds to roll a new grade. It first recomputes the levelled value from all, so
    /// the old grade is dropped rather than multiplied into the new one.
    /// </summary>
    public void SXHurt()//用于属性
    {
        if (GameObject.Find("Data").GetComponent<Date>().Diamond>=50)
        {
            AudioSource LunchAudion = GameObject.Find("Data").GetComponent<AudioSource>();
            LunchAudion.PlayOneShot(LunchAudion.clip);
            GameObject.Find("Data").GetComponent<Date>().Diamond -=50;
            if (DengJi == 1)
            {
                hurt = all * 12 / 10;
            }
            else if (DengJi == 2)
            {
                hurt = all * 15 / 10;
            }
            else if (DengJi == 3)
            {
                hurt = all * 19 / 10;
            }
            else if (DengJi == 4)
            {
                hurt = all * 25 / 10;
            }
            else if (DengJi == 5)
            {
                hurt = all * 32 / 10;
            }
            else if (DengJi == 6)
            {
                hurt = all * 4;
            }
            else if (DengJi == 7)
            {
                hurt = all * 5;
            }
            else
            {
                // Level 0 keeps all unscaled.
                hurt = all;
            }
            // UnityEngine is named because System, also imported, has its own Random. The int
            // overload excludes 19, so rolls run 0 to 18 and the E band's 20 never comes from
            // here.
            ShuX = UnityEngine.Random.Range(0, 19);
            if (ShuX == 0)
            {
                hurt = hurt * 30 / 10;
                ShuXText.GetComponent<Text>().text = "S：300%";
                // S is the top grade, so the reroll button is disabled and tinted grey.
                ShuXButton.GetComponent<Button>().enabled = false;
                ShuXButton.GetComponent<Image>().color = new Color(0.5f, 0.5f, 0.5f);
            }
            else if (ShuX <= 2)
            {
                hurt = hurt * 20 / 10;
                ShuXText.GetComponent<Text>().text = "A：200%";
            }
            else if (ShuX <= 6)
            {
                hurt = hurt * 15 / 10;
                ShuXText.GetComponent<Text>().text = "B：150%";
            }
            else if (ShuX <= 11)
            {
                hurt = hurt * 13 / 10;
                ShuXText.GetComponent<Text>().text = "C：130%";
            }
            else if (ShuX == 20)
            {
                ShuXText.GetComponent<Text>().text = "E：100%";
            }
            else
            {
                hurt = hurt * 11 / 10;
                ShuXText.GetComponent<Text>().text = "D：110%";
            }

            // At level 0 no branch below matches, so the preview label keeps its earlier text.
            int g = Grade(ShuX);
            if (DengJi == 1)
            {
                DengJiText.GetComponent<Text>().text = "Next：" + (all * 15 / 10 * g / 10);
            }
            else if (DengJi == 2)
            {
                DengJiText.GetComponent<Text>().text = "Next：" + (all * 19 / 10 * g / 10);
            }
            else if (DengJi == 3)
            {
                DengJiText.GetComponent<Text>().text = "Next：" + (all * 25 / 10 * g / 10);
            }
            else if (DengJi == 4)
            {
                DengJiText.GetComponent<Text>().text = "Next：" + (all * 32 / 10 * g / 10);

            }
            else if (DengJi == 5)
            {
                DengJiText.GetComponent<Text>().text = "Next：" + (all * 4 * g / 10);
            }
            else if (DengJi == 6)
            {
                DengJiText.GetComponent<Text>().text = "Next：" + (all * 5 * g / 10);
            }
            else if (DengJi == 7)
            {
                DengJiText.GetComponent<Text>().text = "-----";
            }
            hurtText.GetComponent<Text>().text = hurt.ToString();
            string path = Application.persistentDataPath + "/Date.db";
            DBHelper myDataBaseOperate = new DBHelper("URI=file:" + path);
            string[] str1 = new string[] { "0" };
            str1[0] = ShuX.ToString();
            // Only SX and the diamond total change on a reroll.
            myDataBaseOperate.UpdateInto("BB", new string[] { "SX" }, str1, "find", "1");
            string[] str2 = new string[] { "0" };
            str2[0] = GameObject.Find("Data").GetComponent<Date>().Diamond.ToString();
            myDataBaseOperate.UpdateInto("TanXian", new string[] { "Diamond" }, str2, "find", "1");
            myDataBaseOperate.CloseSqlConnection();
        }
    }
    /// <summary>
    /// Rebuilds the value and all labels from the DengJi, ShuX and DengJiNeed already in the
    /// fields, and writes nothing back.
    /// </summary>
    void Start()
    {
        // There is no division here, unlike the defence base: ZongNum 10 and HurtI 3 give 30.
        all = AllMaxNum.GetComponent<TheHonorss>().ZongNum*HurtI;
        if (DengJi == 1)
        {
            hurt = all * 12 / 10;
        }
        else if (DengJi == 2)
        {
            hurt = all * 15 / 10;
        }
        else if (DengJi == 3)
        {
            hurt = all * 19 / 10;
        }
        else if (DengJi == 4)
        {
            hurt = all * 25 / 10;
        }
        else if (DengJi == 5)
        {
            hurt = all * 32 / 10;

        }
        else if (DengJi == 6)
        {
            hurt = all * 4;
        }
        else if (DengJi == 7)
        {
            hurt = all * 5;
        }
        else
        {
            hurt = all;
        }
        // A saved S grade also disables the reroll button, as a fresh S roll does.
        if (ShuX == 0)
        {
            hurt = hurt * 30 / 10;
            ShuXText.GetComponent<Text>().text = "S：300%";
            ShuXButton.GetComponent<Button>().enabled = false;
            ShuXButton.GetComponent<Image>().color = new Color(0.5f, 0.5f, 0.5f);
        }
        else if (ShuX <= 2)
        {
            hurt = hurt * 20 / 10;
            ShuXText.GetComponent<Text>().text = "A：200%";
        }
        else if (ShuX <= 6)
        {
            hurt = hurt * 15 / 10;
            ShuXText.GetComponent<Text>().text = "B：150%";
        }
        else if (ShuX <= 11)
        {
            hurt = hurt * 13 / 10;
            ShuXText.GetComponent<Text>().text = "C：130%";
        }
        else if (ShuX == 20)
        {
            ShuXText.GetComponent<Text>().text = "E：100%";
        }
        else
        {
            hurt = hurt * 11 / 10;
            ShuXText.GetComponent<Text>().text = "D：110%";
        }

        int g = Grade(ShuX);
        if (DengJi == 1)
        {
            DengJiText.GetComponent<Text>().text = "Next：" + (all * 15 / 10 * g / 10);
        }
        else if (DengJi == 2)
        {
            DengJiText.GetComponent<Text>().text = "Next：" + (all * 19 / 10 * g / 10);
        }
        else if (DengJi == 3)
        {
            DengJiText.GetComponent<Text>().text = "Next：" + (all * 25 / 10 * g / 10);
        }
        else if (DengJi == 4)
        {
            DengJiText.GetComponent<Text>().text = "Next：" + (all * 32 / 10 * g / 10);

        }
        else if (DengJi == 5)
        {
            DengJiText.GetComponent<Text>().text = "Next：" + (all * 4 * g / 10);
        }
        else if (DengJi == 6)
        {
            DengJiText.GetComponent<Text>().text = "Next：" + (all * 5 * g / 10);
        }
        else if (DengJi == 7 || DengJi == 8)
        {
            DengJiText.GetComponent<Text>().text = "-----";
        }
        else 
        {
            // The level 0 preview is the graded hurt times 1.2, the first level factor.
            DengJiText.GetComponent<Text>().text = "Next：" + (hurt * 12/ 10);
        }
        DengJiNumText.GetComponent<Text>().text = DengJi.ToString();
        DengJiNeedText.GetComponent<Text>().text = DengJiNeed.ToString();
        hurtText.GetComponent<Text>().text = hurt.ToString();
    }

    /// <summary>
    /// The grade's multiplier in tenths, by the bands the grade ladders use, for the previews.
    /// </summary>
    public static int Grade(int shuX)
    {
        // Examples: 5 gives 15, 12 gives 11 and 20 gives 10. A negative input passes the <= 2 test
        // and gets 20.
        return shuX == 0 ? 30 : shuX <= 2 ? 20 : shuX <= 6 ? 15 : shuX <= 11 ? 13 : shuX == 20 ? 10 : 11;
    }

    // Update is called once per frame
    void Update()
    {

    }
}
