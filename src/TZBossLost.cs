/*
 * Resets the upgrade economy after the player dies. When the health slider on this object is at 0
 * or below, TZLost sets regeneration to 0 and restores God, attack and defense to 300, 15 and 0.
 * It also puts the five upgrade scripts' gain, cost and count back to fixed starting values,
 * together with their labels.
 */
using UnityEngine;
using UnityEngine.UI;

public class TZBossLost : MonoBehaviour {

	public GameObject TBarrack;
	public GameObject TBarrackTextNeed;
	public GameObject TBarrackTextHurt;
	public GameObject TBarrackTextNum;

	public GameObject TBarn;
	public GameObject TBarnTextNeed;
	public GameObject TBarnTextHurt;
	public GameObject TBarnTextNum;

	public GameObject TWeapon;
	public GameObject TWeaponTextNeed;
	public GameObject TWeaponTextHurt;
	public GameObject TWeaponTextNum;

	public GameObject TArmor;
	public GameObject TArmorTextNeed;
	public GameObject TArmorTextHurt;
	public GameObject TArmorTextNum;

	public GameObject TTrain;
	public GameObject TTrainTextNeed;
	public GameObject TTrainTextHurt;
	public GameObject TTrainTextNum;

	public GameObject PlayerBlood;
	public GameObject PlayerBloodText;

	public GameObject TBoss;
	public GameObject TBossNum;
	public GameObject TBossBlood;
	public GameObject TBossBloodText;
	public GameObject TBossE;
	public GameObject TData;


	public void TZLost(){
		// Does nothing while the slider on this object is above 0.
		if(this.gameObject.GetComponent<Slider>().value<=0){
			// Writes the stage-1 boss attack 20 and defense 0, the same values TBoss resets to.
			TBossE.GetComponent<Text>().text = "boss\n\n20\n\n0";

			// Clears the regeneration that TBarn upgrades added to PSlider.
			this.gameObject.GetComponent<PSlider>().HP=0;

			this.TData.GetComponent<TData>().God = 300;
			this.TData.GetComponent<TData>().Defense = 0;
			this.TData.GetComponent<TData>().Hurt = 15;

			// The barrack restarts at +10 attack for 300 God.
			this.TBarrack.GetComponent<TBarrack>().Allhurt=10;
			this.TBarrack.GetComponent<TBarrack>().AllNeedGod=300;
			this.TBarrack.GetComponent<TBarrack>().AllI=0;
			// The labels are written here because the upgrade scripts refresh them only in Start
			// and UpT.
			TBarrackTextNeed.GetComponent<Text>().text = "300";
			TBarrackTextHurt.GetComponent<Text>().text = "10";
			TBarrackTextNum.GetComponent<Text>().text = "0";

			this.TBarn.GetComponent<TBarn>().Allhurt=100;
			this.TBarn.GetComponent<TBarn>().AllNeedGod=200;
			this.TBarn.GetComponent<TBarn>().AllI=0;
			TBarnTextNeed.GetComponent<Text>().text = "200";
			// Same format as TBarn's label; the 5 is the regeneration gain of its first upgrade.
			TBarnTextHurt.GetComponent<Text>().text = "HP+100"+"\n"+"5";
			TBarnTextNum.GetComponent<Text>().text = "0";

			TWeapon.GetComponent<TWeapoon>().Allhurt=5;
			TWeapon.GetComponent<TWeapoon>().AllNeedGod=200;
			TWeapon.GetComponent<TWeapoon>().AllI=0;
			TWeaponTextNeed.GetComponent<Text>().text = "200";
			TWeaponTextHurt.GetComponent<Text>().text = "5";
			TWeaponTextNum.GetComponent<Text>().text = "0";

			this.TArmor.GetComponent<TArmor>().Allhurt=10;
			this.TArmor.GetComponent<TArmor>().AllNeedGod=150;
			this.TArmor.GetComponent<TArmor>().AllI=0;
			TArmorTextNeed.GetComponent<Text>().text = "150";
			TArmorTextHurt.GetComponent<Text>().text = "10";
			TArmorTextNum.GetComponent<Text>().text = "0";

			this.TTrain.GetComponent<TTrain>().Allhurt=5;
			this.TTrain.GetComponent<TTrain>().AllNeedGod=300;
			this.TTrain.GetComponent<TTrain>().AllI=0;
			TTrainTextNeed.GetComponent<Text>().text = "300";
			TTrainTextHurt.GetComponent<Text>().text = "5";
			TTrainTextNum.GetComponent<Text>().text = "0";
		}
	}
}
