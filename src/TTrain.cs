/*
 * Upgrade button that trades God for both attack and defense. UpT adds Allhurt to TData.Hurt and
 * TData.Defense, then makes the next upgrade give 3 more and cost 200 more. Without enough God it
 * only spawns the noGod effect.
 */
using UnityEngine;
using UnityEngine.UI;

public class TTrain : MonoBehaviour {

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
			// Both stats rise by the same amount; after a loss, the first upgrade adds 5 to each
			// and the next adds 8.
			GameObject.Find("TData").GetComponent<TData>().Defense+=Allhurt;

			Allhurt+=3;
			AllNeedGod+=200;
			AllI+=1;

			hurtText.GetComponent<Text>().text = Allhurt.ToString();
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
