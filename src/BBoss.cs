/*
 * Runs a turn-based boss fight on Unity UI. Start loads the stats of the boss chosen by BossNumI
 * into sliders and labels, and each AttackBoss call resolves one player attack. Boss and player
 * hit points live in the values of the BossHp and PlayerHp sliders, while the player's attack and
 * defense come from BPlayerHurt and BPlayerFang components on other objects. A full hit may bring
 * a boss counterattack, and a player at zero hit points gets StartButton back while the attack
 * button stops reacting. Defeating a boss advances BossNumI, rebuilds the player's attack and
 * defense from a multiplier, adds diamonds and writes the progress to a local database file
 * through DBHelper.
 */
using UnityEngine;
using UnityEngine.UI;
using System;

/// <summary>
/// Only BossNumI, BossHurt and BossFang hold game numbers here; the other fields are scene
/// references that the code reads but never assigns.
/// </summary>
public class BBoss : MonoBehaviour{

	/// <summary>
	/// Index of the current boss, 0 to 6, which picks both the stat branch and the BossSpr entry;
	/// in Start a value outside that range matches no branch, so the stats keep their earlier
	/// values.
	/// </summary>
	public int BossNumI;
	public GameObject AttackTheBoss;
	public GameObject StartButton;
	public GameObject BossHp;
	/// <summary>
	/// Boss attack, set per boss; a counterattack deals BossHurt minus the player's Fang.
	/// </summary>
	public int BossHurt;
	/// <summary>
	/// Boss defense, subtracted once from a full hit and three times from a blocked hit.
	/// </summary>
	public int BossFang;
	public GameObject BossHpText;
	public GameObject BossHpNameText;
	public GameObject BossEHurtText;
	public GameObject BossEFangText;
	public GameObject BossEGedanText;
	public GameObject BossEFangjiText;
	public Transform BossTransform;
	public Transform PlayerTransform;
	/// <summary>
	/// Template for floating damage labels: its text is overwritten and then cloned, so the
	/// template itself keeps the last text shown.
	/// </summary>
	public GameObject BText;
	public Image BossImage;
	/// <summary>
	/// Indexed by BossNumI, so it needs an entry for every boss index in use.
	/// </summary>
	public Sprite[] BossSpr;
	public GameObject PlayerHp;
	public GameObject PlayerHpText;
	public GameObject PlayerHurt;
	public GameObject PlayerFang;
	/// <summary>
	/// Supplies ZongNum, the multiplier that sets the player's attack after each boss.
	/// </summary>
	public GameObject AllMaxNum;

	public GameObject ShuXText;
	public GameObject ShuXButton;
	public GameObject DengJiText;
	public GameObject DengJiNumText;
	public GameObject hurtText;
	public GameObject DengJiNeedText;

	public GameObject FShuXText;
	public GameObject FShuXButton;
	public GameObject FDengJiText;
	public GameObject FDengJiNumText;
	public GameObject FangText;
	public GameObject FDengJiNeedText;

	/// <summary>
	/// Carries a BoomN component that is reset to 10 and disabled when a boss falls.
	/// </summary>
	public GameObject BTime;
	public GameObject BTimeText;

	/// <summary>
	/// Each branch fills both hit-point sliders, so the player also starts at full health. The same
	/// stat table is repeated in AttackBoss, so a change to a boss must be made in both places.
	/// </summary>
	void Start(){
		if (BossNumI == 0) {
			BossHpNameText.GetComponent<Text>().text="01：";
			// The maximum is set first and the value is then copied from it, so the bar starts
			// full at the new maximum.
			BossHp.GetComponent<Slider>().maxValue=17000;
			BossHp.GetComponent<Slider>().value=BossHp.GetComponent<Slider>().maxValue;
			PlayerHp.GetComponent<Slider>().maxValue=5000;
			PlayerHp.GetComponent<Slider>().value=PlayerHp.GetComponent<Slider>().maxValue;

			BossHurt=1000;
			BossFang=100;
		} else if (BossNumI == 1) {
			BossHpNameText.GetComponent<Text>().text="02：";
			BossHp.GetComponent<Slider>().maxValue=37000;
			BossHp.GetComponent<Slider>().value=BossHp.GetComponent<Slider>().maxValue;
			PlayerHp.GetComponent<Slider>().maxValue=10000;
			PlayerHp.GetComponent<Slider>().value=PlayerHp.GetComponent<Slider>().maxValue;

			BossHurt=1500;
			BossFang=300;
		} else if (BossNumI == 2) {
			BossHpNameText.GetComponent<Text>().text="03：";
			BossHp.GetComponent<Slider>().maxValue=70000;
			BossHp.GetComponent<Slider>().value=BossHp.GetComponent<Slider>().maxValue;
			PlayerHp.GetComponent<Slider>().maxValue=15000;
			PlayerHp.GetComponent<Slider>().value=PlayerHp.GetComponent<Slider>().maxValue;

			BossHurt=2000;
			BossFang=350;
		} else if (BossNumI == 3) {
			BossHpNameText.GetComponent<Text>().text="04：";
			BossHp.GetComponent<Slider>().maxValue=89000;
			BossHp.GetComponent<Slider>().value=BossHp.GetComponent<Slider>().maxValue;
			PlayerHp.GetComponent<Slider>().maxValue=15000;
			PlayerHp.GetComponent<Slider>().value=PlayerHp.GetComponent<Slider>().maxValue;
			BossHurt=2100;
			BossFang=600;
		} else if (BossNumI == 4) {
			BossHpNameText.GetComponent<Text>().text="05：";
			BossHp.GetComponent<Slider>().maxValue=105000;
			BossHp.GetComponent<Slider>().value=BossHp.GetComponent<Slider>().maxValue;
			PlayerHp.GetComponent<Slider>().maxValue=27000;
			PlayerHp.GetComponent<Slider>().value=PlayerHp.GetComponent<Slider>().maxValue;
			BossHurt=2700;
			BossFang=700;
		} else if (BossNumI == 5) {
			BossHpNameText.GetComponent<Text>().text="06：";
			BossHp.GetComponent<Slider>().maxValue=135000;
			BossHp.GetComponent<Slider>().value=BossHp.GetComponent<Slider>().maxValue;
			PlayerHp.GetComponent<Slider>().maxValue=31000;
			PlayerHp.GetComponent<Slider>().value=PlayerHp.GetComponent<Slider>().maxValue;
			BossHurt=4100;
			BossFang=900;
		} else if (BossNumI == 6) {
			BossHpNameText.GetComponent<Text>().text="07：";
			BossHp.GetComponent<Slider>().maxValue=170000;
			BossHp.GetComponent<Slider>().value=BossHp.GetComponent<Slider>().maxValue;
			PlayerHp.GetComponent<Slider>().maxValue=39000;
			PlayerHp.GetComponent<Slider>().value=PlayerHp.GetComponent<Slider>().maxValue;
			BossHurt=5500;
			BossFang=1150;
		}
		
		// Labels show value over maximum and are refreshed by hand after every change to a slider.
		BossHpText.GetComponent<Text> ().text =BossHp.GetComponent<Slider> ().value.ToString () + "/" + BossHp.GetComponent<Slider> ().maxValue.ToString ();
		PlayerHpText.GetComponent<Text> ().text =PlayerHp.GetComponent<Slider> ().value.ToString () + "/" + PlayerHp.GetComponent<Slider> ().maxValue.ToString ();
		BossImage.overrideSprite = BossSpr [BossNumI];

		BossEHurtText.GetComponent<Text> ().text = BossHurt.ToString ();
		BossEFangText.GetComponent<Text> ().text = BossFang.ToString ();
		// Both percentages are fixed text; the rolls in AttackBoss use their own odds.
		BossEGedanText.GetComponent<Text> ().text = 20+"%";
		BossEFangjiText.GetComponent<Text> ().text =40+"%";
	}
	/// <summary>
	/// Resolves one attack from a roll of 0 to 5: 0 misses, 1 or 2 are blocked and 3 to 5 are full
	/// hits, giving odds of one in six, two in six and one half. Only a full hit can lead to a
	/// counterattack or to defeating the boss.
	/// </summary>
	public void AttackBoss(){
		int i = UnityEngine.Random.Range (0,6);
		if (i == 0) {
			BText.GetComponent<Text> ().text = "Miss";
			// Instantiate copies BText with its new text at the boss position, and parenting makes
			// the label follow the boss.
			GameObject BtextN= Instantiate (BText, BossTransform.position, Quaternion.identity);
			BtextN.transform.parent = BossTransform.transform;

			// A miss changes no hit points; the label is redrawn anyway.
			BossHpText.GetComponent<Text> ().text =BossHp.GetComponent<Slider> ().value.ToString () + "/" + BossHp.GetComponent<Slider> ().maxValue.ToString ();

		} else if (i == 1 || i == 2) {
			// A blocked hit subtracts three times the boss defense. For example, hurt 1000 against
			// BossFang 300 gives 100; against BossFang 350 the result is -50, so only 1 is taken.
			// A result of exactly 0 is not below zero and takes nothing.
			int blockedHurt = PlayerHurt.GetComponent<BPlayerHurt> ().hurt - BossFang * 3;
			if (blockedHurt < 0) {
				BText.GetComponent<Text> ().text = "defense-1";
				BossHp.GetComponent<Slider> ().value -= 1;
			} else {
				BText.GetComponent<Text> ().text = "defense-" + blockedHurt;
				BossHp.GetComponent<Slider> ().value -=blockedHurt;
			}
			GameObject BtextN= Instantiate (BText, BossTransform.position, Quaternion.identity);
			BtextN.transform.parent = BossTransform.transform;
			BossHpText.GetComponent<Text> ().text =BossHp.GetComponent<Slider> ().value.ToString () + "/" + BossHp.GetComponent<Slider> ().maxValue.ToString ();

		} else {
			// A full hit subtracts the boss defense only once. For example, hurt 1000 against
			// BossFang 100 gives 900. A negative result is floored to 1, as in a blocked hit.
			int fullHurt = PlayerHurt.GetComponent<BPlayerHurt> ().hurt- BossFang;
			if (fullHurt < 0)
				fullHurt = 1;
			BText.GetComponent<Text> ().text = "-"+fullHurt;

			GameObject BtextN= Instantiate (BText, BossTransform.position, Quaternion.identity);
			BtextN.transform.parent = BossTransform.transform;

			BossHp.GetComponent<Slider> ().value -= fullHurt;
			BossHpText.GetComponent<Text> ().text =BossHp.GetComponent<Slider> ().value.ToString () + "/" + BossHp.GetComponent<Slider> ().maxValue.ToString ();

			// Roll of 0 to 4, so a counterattack follows one full hit in five.
			int counter=UnityEngine.Random.Range (0,5);
			if (counter == 0) {
				// Damage is the boss attack minus the player's Fang, with no floor. For example,
				// BossHurt 2000 against Fang 500 takes 1500.
				BText.GetComponent<Text> ().text = "-" + (BossHurt-PlayerFang.GetComponent<BPlayerFang> ().Fang);
				PlayerHp.GetComponent<Slider> ().value -= BossHurt-PlayerFang.GetComponent<BPlayerFang> ().Fang;
				GameObject BtextN1 = Instantiate (BText, PlayerTransform.position, Quaternion.identity);
				BtextN1.transform.parent = PlayerTransform.transform;

				PlayerHpText.GetComponent<Text> ().text = PlayerHp.GetComponent<Slider> ().value.ToString () + "/" + PlayerHp.GetComponent<Slider> ().maxValue.ToString ();
				// On a lost fight the start button returns and the attack button stops reacting;
				// the boss check below still runs in the same call.
				if (PlayerHp.GetComponent<Slider> ().value <= 0) {
					StartButton.SetActive (true);
					AttackTheBoss.GetComponent<Button> ().enabled = false;
				}
			} 
		
			// Defeat is checked only in the full-hit branch, so a blocked hit that empties the bar
			// is acted on at the next full hit.
			if(BossHp.GetComponent<Slider>().value<=0){
				// The index is raised first, up to the last boss at 6, so the table below loads the
				// next boss, or the last one again. Branch 0 is never reached from here.
				if (BossNumI < 6)
					BossNumI++;
				// Same stat table as Start; the player's hit points are also refilled to the new
				// maximum.
				if (BossNumI == 0) {
					BossHpNameText.GetComponent<Text>().text="01：";
					BossHp.GetComponent<Slider>().maxValue=17000;
					BossHp.GetComponent<Slider>().value=BossHp.GetComponent<Slider>().maxValue;
					PlayerHp.GetComponent<Slider>().maxValue=5000;
					PlayerHp.GetComponent<Slider>().value=PlayerHp.GetComponent<Slider>().maxValue;

					BossHurt=1000;
					BossFang=100;
				} else if (BossNumI == 1) {
					BossHpNameText.GetComponent<Text>().text="02：";
					BossHp.GetComponent<Slider>().maxValue=37000;
					BossHp.GetComponent<Slider>().value=BossHp.GetComponent<Slider>().maxValue;
					PlayerHp.GetComponent<Slider>().maxValue=10000;
					PlayerHp.GetComponent<Slider>().value=PlayerHp.GetComponent<Slider>().maxValue;

					BossHurt=1500;
					BossFang=300;
				} else if (BossNumI == 2) {
					BossHpNameText.GetComponent<Text>().text="03：";
					BossHp.GetComponent<Slider>().maxValue=70000;
					BossHp.GetComponent<Slider>().value=BossHp.GetComponent<Slider>().maxValue;
					PlayerHp.GetComponent<Slider>().maxValue=15000;
					PlayerHp.GetComponent<Slider>().value=PlayerHp.GetComponent<Slider>().maxValue;

					BossHurt=2000;
					BossFang=350;
				} else if (BossNumI == 3) {
					BossHpNameText.GetComponent<Text>().text="04：";
					BossHp.GetComponent<Slider>().maxValue=89000;
					BossHp.GetComponent<Slider>().value=BossHp.GetComponent<Slider>().maxValue;
					PlayerHp.GetComponent<Slider>().maxValue=15000;
					PlayerHp.GetComponent<Slider>().value=PlayerHp.GetComponent<Slider>().maxValue;

					BossHurt=2100;
					BossFang=600;
				} else if (BossNumI == 4) {
					BossHpNameText.GetComponent<Text>().text="05：";
					BossHp.GetComponent<Slider>().maxValue=105000;
					BossHp.GetComponent<Slider>().value=BossHp.GetComponent<Slider>().maxValue;
					PlayerHp.GetComponent<Slider>().maxValue=27000;
					PlayerHp.GetComponent<Slider>().value=PlayerHp.GetComponent<Slider>().maxValue;
					BossHurt=2700;
					BossFang=700;
				} else if (BossNumI == 5) {
					BossHpNameText.GetComponent<Text>().text="06：";
					BossHp.GetComponent<Slider>().maxValue=135000;
					BossHp.GetComponent<Slider>().value=BossHp.GetComponent<Slider>().maxValue;
					PlayerHp.GetComponent<Slider>().maxValue=31000;
					PlayerHp.GetComponent<Slider>().value=PlayerHp.GetComponent<Slider>().maxValue;
					BossHurt=4100;
					BossFang=900;
				} else if (BossNumI == 6) {
					BossHpNameText.GetComponent<Text>().text="07：";
					BossHp.GetComponent<Slider>().maxValue=170000;
					BossHp.GetComponent<Slider>().value=BossHp.GetComponent<Slider>().maxValue;
					PlayerHp.GetComponent<Slider>().maxValue=39000;
					PlayerHp.GetComponent<Slider>().value=PlayerHp.GetComponent<Slider>().maxValue;
					BossHurt=5500;
					BossFang=1150;
				}

				BossHpText.GetComponent<Text> ().text =BossHp.GetComponent<Slider> ().value.ToString () + "/" + BossHp.GetComponent<Slider> ().maxValue.ToString ();
				PlayerHpText.GetComponent<Text> ().text =PlayerHp.GetComponent<Slider> ().value.ToString () + "/" + PlayerHp.GetComponent<Slider> ().maxValue.ToString ();
				BossImage.overrideSprite = BossSpr [BossNumI];

				BossEHurtText.GetComponent<Text> ().text = BossHurt.ToString ();
				BossEFangText.GetComponent<Text> ().text = BossFang.ToString ();
				BossEGedanText.GetComponent<Text> ().text = 20+"%";
				BossEFangjiText.GetComponent<Text> ().text =40+"%";
				// Attack is rebuilt rather than added to: newHurt is ZongNum times the raised
				// HurtI. For example, ZongNum 500 with HurtI rising to 3 gives 1500, while the
				// level counters restart at 0 with 10 needed.
				PlayerHurt.GetComponent<BPlayerHurt> ().HurtI++;
				var newHurt =AllMaxNum.GetComponent<TheHonorss>().ZongNum * PlayerHurt.GetComponent<BPlayerHurt> ().HurtI;
				PlayerHurt.GetComponent<BPlayerHurt> ().DengJi = 0;
				PlayerHurt.GetComponent<BPlayerHurt> ().hurt = newHurt;
				PlayerHurt.GetComponent<BPlayerHurt> ().all = newHurt;
				// ShuX and FShuX return to 20, and their buttons are re-enabled with a white tint
				// to match the "E：100%" labels.
				PlayerHurt.GetComponent<BPlayerHurt> ().ShuX = 20;
				ShuXText.GetComponent<Text>().text = "E：100%";
				ShuXButton.GetComponent<Button>().enabled = true;
				ShuXButton.GetComponent<Image>().color = new Color(1,1,1);
				// Shows 1.2 times the attack using integer math, so 1500 shows 1800.
				DengJiText.GetComponent<Text>().text = "Next："+(PlayerHurt.GetComponent<BPlayerHurt> ().hurt * 12/10);
				DengJiNumText.GetComponent<Text>().text = "0";
				PlayerHurt.GetComponent<BPlayerHurt> ().DengJiNeed = 10;
				DengJiNeedText.GetComponent<Text>().text = "10";
				hurtText.GetComponent<Text>().text = newHurt.ToString();

				PlayerFang.GetComponent<BPlayerFang> ().FangI++;
				// Defense is derived from the new attack with integer division. For example, newHurt
				// 1000 gives Fang 333.
				PlayerFang.GetComponent<BPlayerFang>().Fang= newHurt / 3;
				PlayerFang.GetComponent<BPlayerFang>().all = newHurt / 3;
				PlayerFang.GetComponent<BPlayerFang>().FShuX=20;
				FShuXText.GetComponent<Text>().text = "E：100%";
				FShuXButton.GetComponent<Button>().enabled = true;
				FShuXButton.GetComponent<Image>().color = new Color(1,1,1);
				// Same 1.2 factor applied to the new Fang; Fang 333 gives 3996 / 10, which shows
				// 399.
				FDengJiText.GetComponent<Text>().text = "Next："+(PlayerFang.GetComponent<BPlayerFang>().Fang * 12/10);
				PlayerFang.GetComponent<BPlayerFang> ().FDengJi = 0;
				PlayerFang.GetComponent<BPlayerFang> ().FDengJiNeed = 10;
				FDengJiNumText.GetComponent<Text>().text = "0";
				FDengJiNeedText.GetComponent<Text>().text = "10";
				FangText.GetComponent<Text>().text = PlayerFang.GetComponent<BPlayerFang>().Fang.ToString();
				// The reward of 1000 diamonds goes to the Date component on the object named
				// "Data", and the new total is written to TanXian below.
				GameObject.Find("Data").GetComponent<Date>().Diamond+=1000;
				//打败BOSS
				string connectionString = "URI=file:" + Application.persistentDataPath + "/Date.db"; //Path to database.
				// The values written here are all set above, so the stored values are the new
				// ones. Each call updates one column of table BB and passes the same "find" and
				// "1" arguments.
				DBHelper dBHelper = new DBHelper(connectionString);
				dBHelper.UpdateInto("BB", new string[]{ "BI" }, new string[] { BossNumI.ToString() }, "find", "1");
				dBHelper.UpdateInto("BB", new string[]{ "FYI" }, new string[] { PlayerFang.GetComponent<BPlayerFang> ().FangI.ToString() }, "find", "1");
				dBHelper.UpdateInto("BB", new string[]{ "GJI" }, new string[] { PlayerHurt.GetComponent<BPlayerHurt> ().HurtI.ToString() }, "find", "1");
				dBHelper.UpdateInto("BB", new string[]{ "DJ" }, new string[] { PlayerHurt.GetComponent<BPlayerHurt> ().DengJi.ToString() }, "find", "1");
				dBHelper.UpdateInto("BB", new string[]{ "DJneed" }, new string[] { PlayerHurt.GetComponent<BPlayerHurt> ().DengJiNeed.ToString() }, "find", "1");
				dBHelper.UpdateInto("BB", new string[]{ "SX" }, new string[] { PlayerHurt.GetComponent<BPlayerHurt> ().ShuX.ToString() }, "find", "1");
				dBHelper.UpdateInto("BB", new string[]{ "FDJ" }, new string[] { PlayerFang.GetComponent<BPlayerFang> ().FDengJi.ToString() }, "find", "1");
				dBHelper.UpdateInto("BB", new string[]{ "FDJneed" }, new string[] { PlayerFang.GetComponent<BPlayerFang> ().FDengJiNeed.ToString() }, "find", "1");
				dBHelper.UpdateInto("BB", new string[]{ "FSX" }, new string[] { PlayerFang.GetComponent<BPlayerFang> ().FShuX.ToString() }, "find", "1");
				dBHelper.UpdateInto("TanXian", new string[]{ "Diamond" }, new string[] {GameObject.Find("Data").GetComponent<Date>().Diamond.ToString()}, "find", "1");
				// The connection is closed after the last write, and the helper is not used again.
				dBHelper.CloseSqlConnection();

				// Resets the BoomN countdown fields to 10 and disables that component, then shows
				// the start button and turns off the attack button, as on a lost fight.
				BTime.GetComponent<BoomN> ().LostTime = 10;
				BTime.GetComponent<BoomN> ().i = 10;
				BTimeText.GetComponent<Text> ().text = "10";
				BTime.GetComponent<BoomN> ().enabled = false;
				StartButton.SetActive (true);
				AttackTheBoss.GetComponent<Button> ().enabled = false;
			}
		}

	}

}
