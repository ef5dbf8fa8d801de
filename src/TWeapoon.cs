/*
 * Upgrade button that trades God for attack. UpT adds Allhurt to TData.Hurt, then raises the next
 * gain by 5 and the cost by 80. Without enough God only the noGod effect is spawned.
 */
using UnityEngine;
using UnityEngine.UI;

public class TWeapoon : MonoBehaviour {

	public GameObject hurtText;
	public int Allhurt;
	public GameObject NeedGodText;
	public int AllNeedGod;
	public GameObject AllIText;
	public int AllI;

	public GameObject noGod;
	public GameObject canUp;
	public Transform TheTransform;

	void Start () {
		hurtText.GetComponent<Text>().text = Allhurt.ToString();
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
			GameObject.Find("TData").GetComponent<TData>().Hurt+=Allhurt;

			// After a loss, the first upgrade costs 200 for +5 attack, and the next costs 280 for
			// +10.
			Allhurt+=5;
			AllNeedGod+=80;
			AllI+=1;

			hurtText.GetComponent<Text>().text = Allhurt.ToString();
			NeedGodText.GetComponent<Text>().text = AllNeedGod.ToString();
			AllIText.GetComponent<Text>().text = AllI.ToString();

			GameObject theUp = Instantiate(canUp,TheTransform.position,Quaternion.identity);
			// The spawned effect moves with TheTransform from then on.
			theUp.transform.parent =TheTransform;
		}else{
			GameObject on = Instantiate(noGod,TheTransform.position,Quaternion.identity);
			on.transform.parent =TheTransform;
		}
	}
}
