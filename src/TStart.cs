/*
 * Start button between boss fights. At start, if the best stage is 10 or more, it pays the same
 * stage-based God reward TBoss pays on a loss. ST enables the boss, its button and the healing
 * button, then hides itself.
 */
using UnityEngine;
using UnityEngine.UI;

public class TStart : MonoBehaviour {

	public GameObject Tboss;
	public GameObject HF;

	void Start () {
		if(Tboss.GetComponent<TBoss>().BossMaxNum >= 10){
			Tboss.GetComponent<TBoss>().lostI = Tboss.GetComponent<TBoss>().BossMaxNum/10;
			if(Tboss.GetComponent<TBoss>().lostI<=2){
				GameObject.Find("TData").GetComponent<TData>().God+=1000*Tboss.GetComponent<TBoss>().lostI;
			}else if(Tboss.GetComponent<TBoss>().lostI <= 5){
				GameObject.Find("TData").GetComponent<TData>().God+=2000*Tboss.GetComponent<TBoss>().lostI;
			}else if(Tboss.GetComponent<TBoss>().lostI <= 7){
				GameObject.Find("TData").GetComponent<TData>().God+=3000*Tboss.GetComponent<TBoss>().lostI;
			}
		}
	}
	
	void Update () {
		
	}

	public void ST(){
		HF.GetComponent<Button>().enabled=true;

		Tboss.GetComponent<Button>().enabled=true;
		Tboss.GetComponent<TBoss>().enabled=true;
		this.gameObject.SetActive(false);
	}
}
