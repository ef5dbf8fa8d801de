/*
 * Upgrade button that trades God for attack. UpT adds Allhurt to TData.Hurt, then makes the next
 * upgrade give 7 more attack and cost 100 more God. Without enough God it only spawns the noGod
 * effect under TheTransform.
 */
using UnityEngine;
using UnityEngine.UI;

public class TBarrack : MonoBehaviour {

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
			// The current Allhurt is granted before it is raised, so the label shows the gain of
			// the next purchase.
			GameObject.Find("TData").GetComponent<TData>().Hurt+=Allhurt;

			Allhurt+=7;
			AllNeedGod+=100;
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
