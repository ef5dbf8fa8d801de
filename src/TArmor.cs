/*
 * Defense upgrade button. Start shows the current bonus, cost and level. UpT pays the cost from
 * the God on the TData object and adds the bonus to its Defense. It then raises all three values
 * and spawns either a confirmation prefab or a shortage prefab under TheTransform.
 */
using UnityEngine;
using UnityEngine.UI;

public class TArmor : MonoBehaviour {
	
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
		
		hurtText.GetComponent<Text>().text=Allhurt.ToString();
		NeedGodText.GetComponent<Text>().text=AllNeedGod.ToString();
		AllIText.GetComponent<Text>().text=AllI.ToString();
		
	}
	

	void Update () {
		
	}
	public void UpT(){
		if(GameObject.Find("TData").GetComponent<TData>().God>=AllNeedGod){
			
		AudioSource au = GameObject.Find("Data").GetComponent<AudioSource>();
		au.PlayOneShot(au.clip);
			
			// Example: with God 250, cost 100 and bonus 5, God drops to 150 and Defense rises by
			// 5; the next bonus is 8, the cost 200, and the level goes up by 1.
			GameObject.Find("TData").GetComponent<TData>().God=GameObject.Find("TData").GetComponent<TData>().God-AllNeedGod;
			GameObject.Find("TData").GetComponent<TData>().Defense=GameObject.Find("TData").GetComponent<TData>().Defense+Allhurt;
			
			Allhurt=Allhurt+3;
			AllNeedGod=AllNeedGod+100;
			AllI=AllI+1;
			hurtText.GetComponent<Text>().text=Allhurt.ToString();
			NeedGodText.GetComponent<Text>().text=AllNeedGod.ToString();
			AllIText.GetComponent<Text>().text=AllI.ToString();
			 // Both prefabs are parented to TheTransform, so they appear at that spot in the UI.
			 GameObject theUp=Instantiate(canUp,TheTransform.position,Quaternion.identity);
			 theUp.transform.parent=TheTransform.transform;
		}else{
			 GameObject on=Instantiate(noGod,TheTransform.position,Quaternion.identity);
			 on.transform.parent=TheTransform.transform;
			
		}
	}
}
