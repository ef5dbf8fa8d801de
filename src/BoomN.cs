/*
 * Counts down about ten seconds on a text label, then loads the stats of the boss chosen by
 * BossNumI into the BBoss component on AttackTheBoss. At the end of the countdown it fills both
 * health sliders, sets BossHurt and BossFang, and refreshes the health, stat and percentage
 * labels. It then swaps the boss sprite, shows BStart, disables the AttackTheBoss button and
 * finally disables itself, so Update stops until the component is enabled again. BBoss holds all
 * the shared state, and BigBossDB loads BossNumI from the save file at start.
 */
using UnityEngine;
using UnityEngine.UI;

//显示剩余时间、设置boss属性

public class BoomN : MonoBehaviour
{
    public GameObject AttackTheBoss;
    public GameObject BStart;
    public GameObject TimeText;
    /// <summary>
    /// Seconds left. This is reset to 10 when the countdown ends, so re-enabling the component
    /// starts a fresh round.
    /// </summary>
    public float LostTime = 10;
    /// <summary>
    /// Whole seconds shown on screen.
    /// </summary>
    public int i = 10;
    void Update()
    {
        LostTime -= Time.deltaTime;

        // The cast truncates toward zero, so i reaches 0 as soon as LostTime drops below 1. For
        // example, LostTime 0.98 gives i = 0. Starting from 10, the label shows 9 down to 1, and
        // the round ends about nine seconds after enabling.
        i = (int)LostTime;
        TimeText.GetComponent<Text>().text = i.ToString();

        // The reset below overwrites the 0 written above within the same frame, so 0 is never
        // displayed.
        if (i <= 0)
        {
            LostTime = 10;
            i = 10;
            TimeText.GetComponent<Text>().text = "10";

            // Boss indices 0 to 6 each set a label prefix, the boss and player maximum health,
            // BossHurt and BossFang. The boss values grow with the index: index 0 gives 17000 boss
            // health and 5000 player health, while index 6 gives 170000 and 39000. Any other index
            // matches no branch, and the previous values stay.
            if (AttackTheBoss.GetComponent<BBoss>().BossNumI == 0)
            {
                AttackTheBoss.GetComponent<BBoss>().BossHpNameText.GetComponent<Text>().text = "01：";
                // maxValue is set before value because a Slider clamps value to its range; setting
                // value first would clamp it against the old maximum.
                AttackTheBoss.GetComponent<BBoss>().BossHp.GetComponent<Slider>().maxValue = 17000;
                AttackTheBoss.GetComponent<BBoss>().BossHp.GetComponent<Slider>().value = AttackTheBoss.GetComponent<BBoss>().BossHp.GetComponent<Slider>().maxValue;
                AttackTheBoss.GetComponent<BBoss>().PlayerHp.GetComponent<Slider>().maxValue = 5000;
                AttackTheBoss.GetComponent<BBoss>().PlayerHp.GetComponent<Slider>().value = AttackTheBoss.GetComponent<BBoss>().PlayerHp.GetComponent<Slider>().maxValue;
                AttackTheBoss.GetComponent<BBoss>().BossHurt = 1000;
                AttackTheBoss.GetComponent<BBoss>().BossFang = 100;
            }
            else if (AttackTheBoss.GetComponent<BBoss>().BossNumI == 1)
            {
                AttackTheBoss.GetComponent<BBoss>().BossHpNameText.GetComponent<Text>().text = "02：";
                AttackTheBoss.GetComponent<BBoss>().BossHp.GetComponent<Slider>().maxValue = 37000;
                AttackTheBoss.GetComponent<BBoss>().BossHp.GetComponent<Slider>().value = AttackTheBoss.GetComponent<BBoss>().BossHp.GetComponent<Slider>().maxValue;
                AttackTheBoss.GetComponent<BBoss>().PlayerHp.GetComponent<Slider>().maxValue = 10000;
                AttackTheBoss.GetComponent<BBoss>().PlayerHp.GetComponent<Slider>().value = AttackTheBoss.GetComponent<BBoss>().PlayerHp.GetComponent<Slider>().maxValue;
                AttackTheBoss.GetComponent<BBoss>().BossHurt = 1500;
                AttackTheBoss.GetComponent<BBoss>().BossFang = 300;
            }
            else if (AttackTheBoss.GetComponent<BBoss>().BossNumI == 2)
            {
                AttackTheBoss.GetComponent<BBoss>().BossHpNameText.GetComponent<Text>().text = "03：";
                AttackTheBoss.GetComponent<BBoss>().BossHp.GetComponent<Slider>().maxValue = 70000;
                AttackTheBoss.GetComponent<BBoss>().BossHp.GetComponent<Slider>().value = AttackTheBoss.GetComponent<BBoss>().BossHp.GetComponent<Slider>().maxValue;
                AttackTheBoss.GetComponent<BBoss>().PlayerHp.GetComponent<Slider>().maxValue = 15000;
                AttackTheBoss.GetComponent<BBoss>().PlayerHp.GetComponent<Slider>().value = AttackTheBoss.GetComponent<BBoss>().PlayerHp.GetComponent<Slider>().maxValue;
                AttackTheBoss.GetComponent<BBoss>().BossHurt = 2000;
                AttackTheBoss.GetComponent<BBoss>().BossFang = 350;
            }
            else if (AttackTheBoss.GetComponent<BBoss>().BossNumI == 3)
            {
                AttackTheBoss.GetComponent<BBoss>().BossHpNameText.GetComponent<Text>().text = "04：";
                AttackTheBoss.GetComponent<BBoss>().BossHp.GetComponent<Slider>().maxValue = 89000;
                AttackTheBoss.GetComponent<BBoss>().BossHp.GetComponent<Slider>().value = AttackTheBoss.GetComponent<BBoss>().BossHp.GetComponent<Slider>().maxValue;
                AttackTheBoss.GetComponent<BBoss>().PlayerHp.GetComponent<Slider>().maxValue = 15000;
                AttackTheBoss.GetComponent<BBoss>().PlayerHp.GetComponent<Slider>().value = AttackTheBoss.GetComponent<BBoss>().PlayerHp.GetComponent<Slider>().maxValue;
                AttackTheBoss.GetComponent<BBoss>().BossHurt = 2100;
                AttackTheBoss.GetComponent<BBoss>().BossFang = 600;
            }
            else if (AttackTheBoss.GetComponent<BBoss>().BossNumI == 4)
            {
                AttackTheBoss.GetComponent<BBoss>().BossHpNameText.GetComponent<Text>().text = "05：";
                AttackTheBoss.GetComponent<BBoss>().BossHp.GetComponent<Slider>().maxValue = 105000;
                AttackTheBoss.GetComponent<BBoss>().BossHp.GetComponent<Slider>().value = AttackTheBoss.GetComponent<BBoss>().BossHp.GetComponent<Slider>().maxValue;
                AttackTheBoss.GetComponent<BBoss>().PlayerHp.GetComponent<Slider>().maxValue = 27000;
                AttackTheBoss.GetComponent<BBoss>().PlayerHp.GetComponent<Slider>().value = AttackTheBoss.GetComponent<BBoss>().PlayerHp.GetComponent<Slider>().maxValue;
                AttackTheBoss.GetComponent<BBoss>().BossHurt = 2700;
                AttackTheBoss.GetComponent<BBoss>().BossFang = 700;
            }
            else if (AttackTheBoss.GetComponent<BBoss>().BossNumI == 5)
            {
                AttackTheBoss.GetComponent<BBoss>().BossHpNameText.GetComponent<Text>().text = "06：";
                AttackTheBoss.GetComponent<BBoss>().BossHp.GetComponent<Slider>().maxValue = 135000;
                AttackTheBoss.GetComponent<BBoss>().BossHp.GetComponent<Slider>().value = AttackTheBoss.GetComponent<BBoss>().BossHp.GetComponent<Slider>().maxValue;
                AttackTheBoss.GetComponent<BBoss>().PlayerHp.GetComponent<Slider>().maxValue = 31000;
                AttackTheBoss.GetComponent<BBoss>().PlayerHp.GetComponent<Slider>().value = AttackTheBoss.GetComponent<BBoss>().PlayerHp.GetComponent<Slider>().maxValue;
                AttackTheBoss.GetComponent<BBoss>().BossHurt = 4100;
                AttackTheBoss.GetComponent<BBoss>().BossFang = 900;
            }
            else if (AttackTheBoss.GetComponent<BBoss>().BossNumI == 6)
            {
                AttackTheBoss.GetComponent<BBoss>().BossHpNameText.GetComponent<Text>().text = "07：";
                AttackTheBoss.GetComponent<BBoss>().BossHp.GetComponent<Slider>().maxValue = 170000;
                AttackTheBoss.GetComponent<BBoss>().BossHp.GetComponent<Slider>().value = AttackTheBoss.GetComponent<BBoss>().BossHp.GetComponent<Slider>().maxValue;
                AttackTheBoss.GetComponent<BBoss>().PlayerHp.GetComponent<Slider>().maxValue = 39000;
                AttackTheBoss.GetComponent<BBoss>().PlayerHp.GetComponent<Slider>().value = AttackTheBoss.GetComponent<BBoss>().PlayerHp.GetComponent<Slider>().maxValue;
                AttackTheBoss.GetComponent<BBoss>().BossHurt = 5500;
                AttackTheBoss.GetComponent<BBoss>().BossFang = 1150;
            }

            // These texts read back from the sliders after the branch, so they show the new full
            // values, for example "17000/17000" for index 0.
            AttackTheBoss.GetComponent<BBoss>().BossHpText.GetComponent<Text>().text = AttackTheBoss.GetComponent<BBoss>().BossHp.GetComponent<Slider>().value.ToString() + "/" + AttackTheBoss.GetComponent<BBoss>().BossHp.GetComponent<Slider>().maxValue.ToString();
            AttackTheBoss.GetComponent<BBoss>().PlayerHpText.GetComponent<Text>().text = AttackTheBoss.GetComponent<BBoss>().PlayerHp.GetComponent<Slider>().value.ToString() + "/" + AttackTheBoss.GetComponent<BBoss>().PlayerHp.GetComponent<Slider>().maxValue.ToString();

            // BossSpr is indexed directly by BossNumI, so its entries must follow the same 0-based
            // order as the branches above.
            AttackTheBoss.GetComponent<BBoss>().BossImage.overrideSprite = AttackTheBoss.GetComponent<BBoss>().BossSpr[AttackTheBoss.GetComponent<BBoss>().BossNumI];

            AttackTheBoss.GetComponent<BBoss>().BossEHurtText.GetComponent<Text>().text = AttackTheBoss.GetComponent<BBoss>().BossHurt.ToString();
            AttackTheBoss.GetComponent<BBoss>().BossEFangText.GetComponent<Text>().text = AttackTheBoss.GetComponent<BBoss>().BossFang.ToString();
            // Both percentages are the same for every boss; only the BossHurt and BossFang labels
            // change with the index.
            AttackTheBoss.GetComponent<BBoss>().BossEGedanText.GetComponent<Text>().text = "20%";
            AttackTheBoss.GetComponent<BBoss>().BossEFangjiText.GetComponent<Text>().text = "40%";

            // A disabled Button component no longer reacts to clicks, and disabling this component
            // stops the countdown. LostTime is already back at 10 for the next time it is enabled.
            BStart.SetActive(true);
            AttackTheBoss.GetComponent<Button>().enabled = false;
            gameObject.GetComponent<BoomN>().enabled = false;
        }
    }
}
