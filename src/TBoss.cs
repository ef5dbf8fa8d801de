/*
 * Runs the boss fight. Each frame it counts down a 2-second attack timer and a 25-second blast
 * timer that drain the player's health slider, while HurtBoss, called per click, drains the boss
 * slider. Beating a boss raises BossI, grants God and H, scales attack, defense and health by
 * stage bands, picks a new sprite and saves the best stage BossMaxNum. When player health reaches
 * 0, the fight resets to stage 1 and God is paid from BossMaxNum. The boss then disables itself
 * until TStart.ST turns it back on.
 */
using UnityEngine;
using UnityEngine.UI;

public class TBoss : MonoBehaviour {

	public GameObject TBossSlider;
	public GameObject TBossSliderText;
	/// <summary>
	/// Current stage, set back to 1 on a loss.
	/// </summary>
	public int BossI;
	/// <summary>
	/// Best stage reached; it survives losses and is saved to the database.
	/// </summary>
	public int BossMaxNum;
	public GameObject TBossSliderNum;
	public int BossDeFense;
	public int BossHurt;
	public GameObject BossExplain;
	public Transform TBossTransform;

	public GameObject OnhurtLeft;
	public GameObject OnhutrRight;

	public GameObject TStart;

	public Image TheBoss;
	public Sprite[] spr;
	private int sprNumber;

	public GameObject THText;

	public GameObject Bj;

	/// <summary>
	/// Loss reward factor BossMaxNum / 10, also read by TStart and theBJ.
	/// </summary>
	public int lostI;

	public GameObject THuiFu;


	public GameObject THfText;

	public GameObject playerSlider;
	public GameObject playerSliderText;

	public GameObject BoomText;
	public GameObject BeAttack;
	public Transform OnMain;
	
	public float LostTime = 2.0f;
	public int i = 2;

	public float boomTime = 25.0f;
	public int boomI = 25;

	void Start () {
		BossExplain.GetComponent<Text>().text = "boss:\n\n"+BossHurt.ToString()+"\n\n"+BossDeFense.ToString();
	}

	void Update () {
		LostTime -= Time.deltaTime;//扣血的倒计时
		// The int cast makes the attack land when under 1 second is left, about every 1 second
		// after the reset to 2.
		i=(int)LostTime;

		boomTime-= Time.deltaTime;
		boomI = (int)boomTime;
		BoomText.GetComponent<Text>().text = boomI.ToString();
		if(boomI<=0){
			boomTime = 25.0f;
			boomI = 25;
			BoomText.GetComponent<Text>().text = "25";
			// The blast ignores TData.Defense; with a maximum of 100 it takes 50.
			playerSlider.GetComponent<Slider>().value-=playerSlider.GetComponent<Slider>().maxValue-50;
		}

		if(i<=0){
			AudioSource audio = this.gameObject.GetComponent<AudioSource>();
			audio.PlayOneShot(audio.clip);

			i = 2;
			LostTime = 2.0f;
			// Damage is attack minus TData.Defense, applied only when positive; BossHurt 47
			// against Defense 20 takes 27.
			if(BossHurt>GameObject.Find("TData").GetComponent<TData>().Defense){
				playerSlider.GetComponent<Slider>().value-=(BossHurt-GameObject.Find("TData").GetComponent<TData>().Defense);
			}
			playerSliderText.GetComponent<Text>().text = 
				playerSlider.GetComponent<Slider>().value.ToString()+"/"+
				playerSlider.GetComponent<Slider>().maxValue.ToString();

			GameObject on = Instantiate(BeAttack,OnMain.position,Quaternion.identity);
			on.transform.parent =OnMain;
		}

		//判断玩家的血量
		if(playerSlider.GetComponent<Slider>().value<=0){
			AudioSource audio = GameObject.Find("LostAudion").gameObject.GetComponent<AudioSource>();
			audio.PlayOneShot(audio.clip);

			// Reward by bands: BossMaxNum 25 gives lostI 2 and 2000 God, and 45 gives lostI 4 and
			// 8000 God. From 80 on, lostI is 8 or more and no band adds anything.
			lostI = BossMaxNum/10;
			if(lostI<=2){
				GameObject.Find("TData").GetComponent<TData>().God+=1000*lostI;
			}else if(lostI <= 5){
				GameObject.Find("TData").GetComponent<TData>().God+=2000*lostI;
			}else if(lostI <= 7){
				GameObject.Find("TData").GetComponent<TData>().God+=3000*lostI;
			}

			//恢复玩家血量
			playerSlider.GetComponent<Slider>().maxValue=100;
			playerSlider.GetComponent<Slider>().value=100;
			playerSliderText.GetComponent<Text>().text = 
				playerSlider.GetComponent<Slider>().value.ToString()+"/"+
				playerSlider.GetComponent<Slider>().maxValue.ToString();

			//恢复boss图片
			this.gameObject.GetComponent<Image>().overrideSprite = this.gameObject.GetComponent<TBoss>().spr[0];

			TBossSlider.GetComponent<Slider>().maxValue=500;
			TBossSlider.GetComponent<Slider>().value=TBossSlider.GetComponent<Slider>().maxValue;
			TBossSliderText.GetComponent<Text>().text = TBossSlider.GetComponent<Slider>().value.ToString()+"/"
				+ TBossSlider.GetComponent<Slider>().maxValue.ToString();

			// Stage-1 stats, matching the text TZBossLost writes into the boss label.
			BossHurt = 20;
			BossDeFense = 0;
			BossI = 1;
			THText.GetComponent<HText>().H = 0;
			TBossSliderNum.GetComponent<Text>().text = BossI.ToString();
			// Leaves lostI one above BossMaxNum / 10 for later readers such as theBJ.
			lostI++;

			THuiFu.GetComponent<HFHP>().i = 10;
			THfText.GetComponent<Text>().text = "-10";
			THuiFu.GetComponent<Button>().enabled=false;

			boomTime = 25.0f;
			boomI = 25;
			BoomText.GetComponent<Text>().text = "25";

			// Disabling this component stops Update, so both timers freeze until TStart.ST enables
			// it and its button again.
			this.gameObject.GetComponent<Button>().enabled=false;
			this.gameObject.GetComponent<TBoss>().enabled=false;
			TStart.SetActive(true);
		}
	}

	public void HurtBoss(){

		// Each click pays 5 God.
		GameObject.Find("TData").GetComponent<TData>().God+=5;

		// Damage is TData.Hurt minus BossDeFense; Hurt 15 against defense 3 removes 12.
		TBossSlider.GetComponent<Slider>().value-=(GameObject.Find("TData").GetComponent<TData>().Hurt-BossDeFense);
		TBossSliderText.GetComponent<Text>().text = TBossSlider.GetComponent<Slider>().value.ToString()+"/"
			+ TBossSlider.GetComponent<Slider>().maxValue.ToString();

		AudioSource audio = this.gameObject.GetComponent<AudioSource>();
		audio.PlayOneShot(audio.clip);

		// The integer Range(0,2) returns 0 or 1, so the left and right hit effects are chosen
		// evenly.
		int side = Random.Range(0,2);
		if(side<1){
			GameObject on = Instantiate(OnhurtLeft,TBossTransform.position,Quaternion.identity);
			on.transform.parent =TBossTransform;
		}else{
			GameObject on = Instantiate(OnhutrRight,TBossTransform.position,Quaternion.identity);
			on.transform.parent =TBossTransform;
		}

		if(TBossSlider.GetComponent<Slider>().value<=0){
			THText.GetComponent<HText>().H+=1;
			boomTime = 25.0f;
			boomI = 25;
			BoomText.GetComponent<Text>().text = "25";
			BossI+=1;

			if(BossMaxNum <= BossI){
				BossMaxNum = BossI;
			}
			
			// The reward uses the new stage: reaching 11 pays 1000, and past 30 nothing is added.
			if(BossI<=10){
				GameObject.Find("TData").GetComponent<TData>().God+=700;
			}else if(BossI <= 20){
				GameObject.Find("TData").GetComponent<TData>().God+=1000;
			}else if(BossI <= 30){
				GameObject.Find("TData").GetComponent<TData>().God+=BossI*50;
			}

			// The bands add to the previous stats, so going from stage 1 (attack 20, defense 0) to
			// stage 2 gives attack 47 and defense 1.
			if(BossI<=10){
				BossHurt+=27;
			}else if(BossI<=20){
				BossHurt+=55;
			}else if(BossI<=30){
				BossHurt+=77;
			}else if(BossI<=50){
				BossHurt+=91;
			}else if(BossI<=77){
				BossHurt+=177;
			}else if(BossI<=99){
				BossHurt+=377;
			}else{
				BossHurt+=777;
			}
			if(BossI<=10){
				BossDeFense+=1;
			}else if(BossI <= 30){
				BossDeFense+=7;
			}else if(BossI<=50){
				BossDeFense+=27;
			}else if(BossI<=77){
				BossDeFense+=57;
			}else if(BossI<=99){
				BossDeFense+=117;
			}else{
				BossDeFense+=177;
			}
			if(BossI>=10){
				// From stage 10 on, picks a random background among the first six theBJ sprites.
				Bj.GetComponent<Image>().overrideSprite = Bj.GetComponent<theBJ>().BJspr[Random.Range(0,6)];
			}
			TBossSliderNum.GetComponent<Text>().text = BossI.ToString();
			BossExplain.GetComponent<Text>().text = "boss:\n\n"+BossHurt.ToString()+"\n\n"+BossDeFense.ToString();

			// Health grows by band: stages 2 to 20 add 500 each, so stage 2 has 1000 after the
			// reset value of 500.
			if(BossI<=20){
				TBossSlider.GetComponent<Slider>().maxValue+=500;
			}else if(BossI<=50){
				TBossSlider.GetComponent<Slider>().maxValue+=2000;
			}else if(BossI<=90){
				TBossSlider.GetComponent<Slider>().maxValue+=5000;
			}else{
				TBossSlider.GetComponent<Slider>().maxValue+=10000;
			}
			TBossSlider.GetComponent<Slider>().value=TBossSlider.GetComponent<Slider>().maxValue;
			TBossSliderText.GetComponent<Text>().text = TBossSlider.GetComponent<Slider>().value.ToString()+"/"
				+ TBossSlider.GetComponent<Slider>().maxValue.ToString();

			// Picks any of the first 17 sprites in spr.
			sprNumber = Random.Range(0,17);
			this.gameObject.GetComponent<Image>().overrideSprite = this.gameObject.GetComponent<TBoss>().spr[sprNumber];

			string filepath = Application.persistentDataPath + "/Date.db";
			DBHelper DB1 = new DBHelper("URI=file:" + filepath);
			string[] str = {"0"};
			str[0] = BossMaxNum.ToString();
			// Saves the best stage through DBHelper.
			DB1.UpdateInto("TZ", new string[]{ "TZMaxNum"}, str , "find", "1");//这里是更新了数据
			DB1.CloseSqlConnection();
		}
	}
}
