/*
 * Opens and closes a stats window. On opening, it recomputes the player's two totals, hurt and
 * Fang, and shows them with their next-level previews. OpenB runs two passes of the same shape: a
 * base from ZongNum on AllMaxNum's TheHonorss times a per-stat factor, then a level multiplier,
 * then a quality multiplier that also sets the quality label, then the preview and the level,
 * DengJiNeed and total labels. Results are written back into BPlayerHurt on Gongji and BPlayerFang
 * on Fangyu, so code reading hurt or Fang sees new values only after OpenB has run. All arithmetic
 * is int, multiplying before dividing by 10 so fractional factors keep their precision.
 */
using UnityEngine;
using UnityEngine.UI;

/*
 * 显示属性数据、属性改变按钮
 */

public class CloseW : MonoBehaviour
{
    public GameObject BWindow;

    public GameObject Gongji;
    public GameObject Fangyu;
    public GameObject AllMaxNum;

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }
    public void CloseB()
    {
        // The click sound is looked up by object name on every call, so a scene object named
        // ButtonAudion with an AudioSource must exist. PlayOneShot lets clicks overlap without
        // cutting each other off.
        AudioSource audio = GameObject.Find("ButtonAudion").gameObject.GetComponent<AudioSource>();
        audio.PlayOneShot(audio.clip);

        BWindow.SetActive(false);
    }
    public void OpenB()
    {
        AudioSource audio = GameObject.Find("ButtonAudion").gameObject.GetComponent<AudioSource>();
        audio.PlayOneShot(audio.clip);

        // Attack base is ZongNum times HurtI; for example, ZongNum 50 and HurtI 1 give a = 50.
        int a = AllMaxNum.GetComponent<TheHonorss>().ZongNum * Gongji.GetComponent<BPlayerHurt>().HurtI;

        // DengJi 1 to 7 scale a by 1.2, 1.5, 1.9, 2.5, 3.2, 4 and 5; any other value, including 0
        // and 8, leaves hurt equal to a. Each division truncates, so a = 7 at DengJi 1 gives 84 /
        // 10 = 8.
        if (Gongji.GetComponent<BPlayerHurt>().DengJi == 1)
            Gongji.GetComponent<BPlayerHurt>().hurt = a * 12 / 10;
        else if (Gongji.GetComponent<BPlayerHurt>().DengJi == 2)
            Gongji.GetComponent<BPlayerHurt>().hurt = a * 15 / 10;
        else if (Gongji.GetComponent<BPlayerHurt>().DengJi == 3)
            Gongji.GetComponent<BPlayerHurt>().hurt = a * 19 / 10;
        else if (Gongji.GetComponent<BPlayerHurt>().DengJi == 4)
            Gongji.GetComponent<BPlayerHurt>().hurt = a * 25 / 10;
        else if (Gongji.GetComponent<BPlayerHurt>().DengJi == 5)
            Gongji.GetComponent<BPlayerHurt>().hurt = a * 32 / 10;
        else if (Gongji.GetComponent<BPlayerHurt>().DengJi == 6)
            Gongji.GetComponent<BPlayerHurt>().hurt = a * 4;
        else if (Gongji.GetComponent<BPlayerHurt>().DengJi == 7)
            Gongji.GetComponent<BPlayerHurt>().hurt = a * 5;
        else
            Gongji.GetComponent<BPlayerHurt>().hurt = a;

        // Quality bands for ShuX: exactly 0 is S at 300%; anything up to 2, including negatives,
        // is A at 200%; 3 to 6 is B at 150%; 7 to 11 is C at 130%; exactly 20 is E and leaves hurt
        // unchanged; 12 to 19 or above 20 is D at 110%. Each band relies on the earlier checks
        // having failed, so the order of the checks matters.
        if (Gongji.GetComponent<BPlayerHurt>().ShuX == 0)
        {
            Gongji.GetComponent<BPlayerHurt>().hurt = Gongji.GetComponent<BPlayerHurt>().hurt * 30 / 10;
            Gongji.GetComponent<BPlayerHurt>().ShuXText.GetComponent<Text>().text = "S：300%";
            // The S band disables and greys the quality button, and no branch in OpenB turns it
            // back on, so it stays greyed if ShuX later changes unless other code restores it.
            Gongji.GetComponent<BPlayerHurt>().ShuXButton.GetComponent<Button>().enabled = false;
            Gongji.GetComponent<BPlayerHurt>().ShuXButton.GetComponent<Image>().color = new Color(0.5f, 0.5f, 0.5f);
        }
        else if (Gongji.GetComponent<BPlayerHurt>().ShuX <= 2)
        {
            Gongji.GetComponent<BPlayerHurt>().hurt = Gongji.GetComponent<BPlayerHurt>().hurt * 20 / 10;
            Gongji.GetComponent<BPlayerHurt>().ShuXText.GetComponent<Text>().text = "A：200%";
        }
        else if (Gongji.GetComponent<BPlayerHurt>().ShuX <= 6)
        {
            Gongji.GetComponent<BPlayerHurt>().hurt = Gongji.GetComponent<BPlayerHurt>().hurt * 15 / 10;
            Gongji.GetComponent<BPlayerHurt>().ShuXText.GetComponent<Text>().text = "B：150%";
        }
        else if (Gongji.GetComponent<BPlayerHurt>().ShuX <= 11)
        {
            Gongji.GetComponent<BPlayerHurt>().hurt = Gongji.GetComponent<BPlayerHurt>().hurt * 13 / 10;
            Gongji.GetComponent<BPlayerHurt>().ShuXText.GetComponent<Text>().text = "C：130%";
        }
        else if (Gongji.GetComponent<BPlayerHurt>().ShuX == 20)
        {
            Gongji.GetComponent<BPlayerHurt>().ShuXText.GetComponent<Text>().text = "E：100%";
        }
        else
        {
            Gongji.GetComponent<BPlayerHurt>().hurt = Gongji.GetComponent<BPlayerHurt>().hurt * 11 / 10;
            Gongji.GetComponent<BPlayerHurt>().ShuXText.GetComponent<Text>().text = "D：110%";
        }

        // The "Next" preview recomputes the next grade from a and applies the same quality
        // multiplier, g tenths. Example: a = 1000 at DengJi 2 and quality 1 previews 1900. DengJi 7
        // and 8 show no preview.
        int g = BPlayerHurt.Grade(Gongji.GetComponent<BPlayerHurt>().ShuX);
        // For DengJi 0 or anything above 8, the last branch instead scales the already
        // quality-adjusted hurt by 1.2 and does not use g. For example, DengJi 0 with ShuX 20 and
        // a = 50 gives hurt 50 and previews 60.
        if (Gongji.GetComponent<BPlayerHurt>().DengJi == 1)
            Gongji.GetComponent<BPlayerHurt>().DengJiText.GetComponent<Text>().text = "Next：" + (a * 15 / 10 * g / 10);
        else if (Gongji.GetComponent<BPlayerHurt>().DengJi == 2)
            Gongji.GetComponent<BPlayerHurt>().DengJiText.GetComponent<Text>().text = "Next：" + (a * 19 / 10 * g / 10);
        else if (Gongji.GetComponent<BPlayerHurt>().DengJi == 3)
            Gongji.GetComponent<BPlayerHurt>().DengJiText.GetComponent<Text>().text = "Next：" + (a * 25 / 10 * g / 10);
        else if (Gongji.GetComponent<BPlayerHurt>().DengJi == 4)
            Gongji.GetComponent<BPlayerHurt>().DengJiText.GetComponent<Text>().text = "Next：" + (a * 32 / 10 * g / 10);
        else if (Gongji.GetComponent<BPlayerHurt>().DengJi == 5)
            Gongji.GetComponent<BPlayerHurt>().DengJiText.GetComponent<Text>().text = "Next：" + (a * 4 * g / 10);
        else if (Gongji.GetComponent<BPlayerHurt>().DengJi == 6)
            Gongji.GetComponent<BPlayerHurt>().DengJiText.GetComponent<Text>().text = "Next：" + (a * 5 * g / 10);
        else if (Gongji.GetComponent<BPlayerHurt>().DengJi == 7 || Gongji.GetComponent<BPlayerHurt>().DengJi == 8)
            Gongji.GetComponent<BPlayerHurt>().DengJiText.GetComponent<Text>().text = "-----";
        else
            Gongji.GetComponent<BPlayerHurt>().DengJiText.GetComponent<Text>().text = "Next：" + (Gongji.GetComponent<BPlayerHurt>().hurt * 12 / 10);

        // These labels are filled after both multipliers, so hurtText shows the final value. Once
        // the default save row (DengJi 0, DengJiNeed 10, ShuX 20) is loaded and a = 50, they show
        // 0, 10 and 50.
        Gongji.GetComponent<BPlayerHurt>().DengJiNumText.GetComponent<Text>().text = Gongji.GetComponent<BPlayerHurt>().DengJi.ToString();
        Gongji.GetComponent<BPlayerHurt>().DengJiNeedText.GetComponent<Text>().text = Gongji.GetComponent<BPlayerHurt>().DengJiNeed.ToString();
        Gongji.GetComponent<BPlayerHurt>().hurtText.GetComponent<Text>().text = Gongji.GetComponent<BPlayerHurt>().hurt.ToString();


        // The defense base reuses a: ZongNum times FangI, divided by 3 with truncation. ZongNum 50
        // and FangI 1 give 150 / 3 = 50, while ZongNum 10 and FangI 1 give 3.
        a = AllMaxNum.GetComponent<TheHonorss>().ZongNum * Fangyu.GetComponent<BPlayerFang>().FangI / 3;

        // FDengJi 1 to 7 scale a by 1.5, 2, 3, 3.7, 4.5, 5.5 and 6.7; any other value leaves Fang
        // equal to a.
        if (Fangyu.GetComponent<BPlayerFang>().FDengJi == 1)
            Fangyu.GetComponent<BPlayerFang>().Fang = a * 15 / 10;
        else if (Fangyu.GetComponent<BPlayerFang>().FDengJi == 2)
            Fangyu.GetComponent<BPlayerFang>().Fang = a * 20 / 10;
        else if (Fangyu.GetComponent<BPlayerFang>().FDengJi == 3)
            Fangyu.GetComponent<BPlayerFang>().Fang = a * 30 / 10;
        else if (Fangyu.GetComponent<BPlayerFang>().FDengJi == 4)
            Fangyu.GetComponent<BPlayerFang>().Fang = a * 37 / 10;
        else if (Fangyu.GetComponent<BPlayerFang>().FDengJi == 5)
            Fangyu.GetComponent<BPlayerFang>().Fang = a * 45 / 10;
        else if (Fangyu.GetComponent<BPlayerFang>().FDengJi == 6)
            Fangyu.GetComponent<BPlayerFang>().Fang = a * 55 / 10;
        else if (Fangyu.GetComponent<BPlayerFang>().FDengJi == 7)
            Fangyu.GetComponent<BPlayerFang>().Fang = a * 67 / 10;
        else
            Fangyu.GetComponent<BPlayerFang>().Fang = a;

        // These are the same quality bands as the attack pass, keyed on FShuX, and S greys the
        // defense button in the same way.
        if (Fangyu.GetComponent<BPlayerFang>().FShuX == 0)
        {
            Fangyu.GetComponent<BPlayerFang>().Fang = Fangyu.GetComponent<BPlayerFang>().Fang * 30 / 10;
            Fangyu.GetComponent<BPlayerFang>().ShuXText.GetComponent<Text>().text = "S：300%";
            Fangyu.GetComponent<BPlayerFang>().ShuXButton.GetComponent<Button>().enabled = false;
            Fangyu.GetComponent<BPlayerFang>().ShuXButton.GetComponent<Image>().color = new Color(0.5f, 0.5f, 0.5f);
        }
        else if (Fangyu.GetComponent<BPlayerFang>().FShuX <= 2)
        {
            Fangyu.GetComponent<BPlayerFang>().Fang = Fangyu.GetComponent<BPlayerFang>().Fang * 20 / 10;
            Fangyu.GetComponent<BPlayerFang>().ShuXText.GetComponent<Text>().text = "A：200%";
        }
        else if (Fangyu.GetComponent<BPlayerFang>().FShuX <= 6)
        {
            Fangyu.GetComponent<BPlayerFang>().Fang = Fangyu.GetComponent<BPlayerFang>().Fang * 15 / 10;
            Fangyu.GetComponent<BPlayerFang>().ShuXText.GetComponent<Text>().text = "B：150%";
        }
        else if (Fangyu.GetComponent<BPlayerFang>().FShuX <= 11)
        {
            Fangyu.GetComponent<BPlayerFang>().Fang = Fangyu.GetComponent<BPlayerFang>().Fang * 13 / 10;
            Fangyu.GetComponent<BPlayerFang>().ShuXText.GetComponent<Text>().text = "C：130%";
        }
        else if (Fangyu.GetComponent<BPlayerFang>().FShuX == 20)
        {
            Fangyu.GetComponent<BPlayerFang>().ShuXText.GetComponent<Text>().text = "E：100%";
        }
        else
        {
            Fangyu.GetComponent<BPlayerFang>().Fang = Fangyu.GetComponent<BPlayerFang>().Fang * 11 / 10;
            Fangyu.GetComponent<BPlayerFang>().ShuXText.GetComponent<Text>().text = "D：110%";
        }


        // As with attack, the preview recomputes the next grade from a with the quality multiplier.
        // Only FDengJi 7 shows no preview.
        g = BPlayerHurt.Grade(Fangyu.GetComponent<BPlayerFang>().FShuX);
        // For FDengJi 0 or anything above 7, the last branch shows the already quality-adjusted
        // Fang times 1.5 instead; for example, Fang 50 previews 75.
        if (Fangyu.GetComponent<BPlayerFang>().FDengJi == 1)
            Fangyu.GetComponent<BPlayerFang>().DengJiText.GetComponent<Text>().text = "Next：" + (a * 20 / 10 * g / 10);
        else if (Fangyu.GetComponent<BPlayerFang>().FDengJi == 2)
            Fangyu.GetComponent<BPlayerFang>().DengJiText.GetComponent<Text>().text = "Next：" + (a * 30 / 10 * g / 10);
        else if (Fangyu.GetComponent<BPlayerFang>().FDengJi == 3)
            Fangyu.GetComponent<BPlayerFang>().DengJiText.GetComponent<Text>().text = "Next：" + (a * 37 / 10 * g / 10);
        else if (Fangyu.GetComponent<BPlayerFang>().FDengJi == 4)
            Fangyu.GetComponent<BPlayerFang>().DengJiText.GetComponent<Text>().text = "Next：" + (a * 45 / 10 * g / 10);
        else if (Fangyu.GetComponent<BPlayerFang>().FDengJi == 5)
            Fangyu.GetComponent<BPlayerFang>().DengJiText.GetComponent<Text>().text = "Next：" + (a * 55 / 10 * g / 10);
        else if (Fangyu.GetComponent<BPlayerFang>().FDengJi == 6)
            Fangyu.GetComponent<BPlayerFang>().DengJiText.GetComponent<Text>().text = "Next：" + (a * 67 / 10 * g / 10);
        else if (Fangyu.GetComponent<BPlayerFang>().FDengJi == 7)
            Fangyu.GetComponent<BPlayerFang>().DengJiText.GetComponent<Text>().text = "-----";
        else
            Fangyu.GetComponent<BPlayerFang>().DengJiText.GetComponent<Text>().text = "Next：" + (Fangyu.GetComponent<BPlayerFang>().Fang * 15 / 10);

        Fangyu.GetComponent<BPlayerFang>().DengJiNumText.GetComponent<Text>().text = Fangyu.GetComponent<BPlayerFang>().FDengJi.ToString();
        Fangyu.GetComponent<BPlayerFang>().DengJiNeedText.GetComponent<Text>().text = Fangyu.GetComponent<BPlayerFang>().FDengJiNeed.ToString();
        Fangyu.GetComponent<BPlayerFang>().FangText.GetComponent<Text>().text = Fangyu.GetComponent<BPlayerFang>().Fang.ToString();

        // The window is shown only after every label has been written, so it opens with the values
        // just computed.
        BWindow.SetActive(true);
    }
}
