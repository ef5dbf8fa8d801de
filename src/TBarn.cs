/*
 * Upgrade button that trades God for a higher player health maximum and faster regeneration. A
 * successful UpT raises max and current health by Allhurt, makes the next upgrade give and cost
 * 100 more, and adds AllI*5 to the PSlider regeneration. Without enough God it only spawns the
 * noGod effect.
 */
using UnityEngine;
using UnityEngine.UI;

public class TBarn : MonoBehaviour {

	public GameObject hurtText;
	public int Allhurt;
	public GameObject NeedGodText;
	public int AllNeedGod;
	public GameObject AllIText;
	public int AllI;
	
	public GameObject playerS;
	public GameObject playerSText;

	public GameObject noGod;
	public GameObject canUp;
	public Transform TheTransform;

	void Start () {
		// The second line shows the regeneration gain of the next upgrade; 5 matches AllI = 0.
		hurtText.GetComponent<Text>().text = "HP+"+Allhurt.ToString()+"\n"+"5";
		NeedGodText.GetComponent<Text>().text = AllNeedGod.ToString();
		AllIText.GetComponent<Text>().text = AllI.ToString();
	}
	
	void Update () {
	
	}

	public void UpT(){
		if(GameObject.Find("TData").GetComponent<TData>().God>=AllNeedGod){
			AudioSource audio = GameObject.Find("Data").GetComponent<AudioSource>();
			audio.PlayOneShot(audio.clip);
			GameObject.Find("TData").GetComponent<TData>().God-=AllNeedGod;
			playerS.GetComponent<Slider>().maxValue+=Allhurt;
			playerS.GetComponent<Slider>().value+=Allhurt;
			playerSText.GetComponent<Text>().text = 
				playerS.GetComponent<Slider>().value.ToString()+"/"+
				playerS.GetComponent<Slider>().maxValue.ToString();

			Allhurt+=100;
			AllNeedGod+=100;
			AllI+=1;
			// AllI is already incremented, so going from 0 to 1 adds 5 HP per tick, and from 1 to
			// 2 adds 10.
			playerS.GetComponent<PSlider>().HP+=AllI*5;
			int s = ((AllI+1)*5);
			hurtText.GetComponent<Text>().text = "HP+"+Allhurt.ToString()+"\n"+s.ToString();
			NeedGodText.GetComponent<Text>().text = AllNeedGod.ToString();
			AllIText.GetComponent<Text>().text = AllI.ToString();

			GameObject theUp = Instantiate(canUp,TheTransform.position,Quaternion.identity);
			theUp.transform.parent =TheTransform;
		}else{
			GameObject on = Instantiate(noGod,TheTransform.position,Quaternion.identity);
			on.transform.parent =TheTransform;
		}
	}
}
