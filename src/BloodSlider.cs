/*
 * Advances the dungeon stage once this object's Slider has been drained to zero or below. It swaps
 * three images for random sprites, raises the stage counter and its recorded best, and grows and
 * refills both this health slider and the timer slider. It then updates the labels, pays a stage
 * reward into the God counter and writes the stage and best to the GC table in Date.db.
 */
using UnityEngine;
using UnityEngine.UI;

public class BloodSlider : MonoBehaviour
{
    public GameObject bloodText;
    public GameObject NumText;
    /// <summary>
    /// Current stage number; Close.closeit resets it to 1, while MaxNum keeps the highest stage
    /// seen.
    /// </summary>
    public int i;
    public GameObject timeSlider;
    public Sprite[] chengbao;
    public Image tcb;
    public Sprite[] cbboss;
    public Image tcbboss;
    public Sprite[] cbbossa;
    public Image tcbbossa;
    public GameObject God;
    public int MaxNum;

    // Use this for initialization
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {



    }
    public void bloods()
    {
        // Does nothing while health remains, so it must be called after damage is applied.
        if (gameObject.GetComponent<Slider>().value <= 0)
        {
            // Each sprite array needs at least seven entries, since the index is 0 to 6.
            tcb.overrideSprite = chengbao[Random.Range(0, 7)];   //购买的普通场景图
            tcbboss.overrideSprite = cbboss[Random.Range(0, 7)];//购买的boss图
            tcbbossa.overrideSprite = cbbossa[Random.Range(0, 7)];//购买的boss前往的图

            //下一关满血
            i++;

            // Running maximum: going from stage 4 to 5 with MaxNum 4 makes it 5.
            if (MaxNum <= i)
            {
                MaxNum = i;
            }

            //血量增加
            timeSlider.GetComponent<Slider>().maxValue += 20.0f;

            //时间充满
            timeSlider.GetComponent<Slider>().value = timeSlider.GetComponent<Slider>().maxValue;

            //主页血量增加
            gameObject.GetComponent<Slider>().maxValue += 200;

            //主页血量充满
            gameObject.GetComponent<Slider>().value = gameObject.GetComponent<Slider>().maxValue;

            //UI变化
            NumText.GetComponent<Text>().text = "Num:" + i;

            //UI2变化
            bloodText.GetComponent<Text>().text = gameObject.GetComponent<Slider>().value + "/" + gameObject.GetComponent<Slider>().maxValue;

            //创币增加
            God.GetComponent<God>().CbGod += 300 + (100 * i);

            string[] strm = { "0" };
            string filepath = Application.persistentDataPath + "/Date.db";
            // One connection serves both updates and is closed afterwards.
            DBHelper dBHelper = new DBHelper("URI=file:" + filepath);
            strm[0] = i.ToString();
            dBHelper.UpdateInto("GC", new string[] { "CBNumI" }, strm, "find", "1");
            string[] strm1 = { "0" };
            strm1[0] = MaxNum.ToString();
            dBHelper.UpdateInto("GC", new string[] { "MaxNumI" }, strm1, "find", "1");
            dBHelper.CloseSqlConnection();

        }

    }
}
