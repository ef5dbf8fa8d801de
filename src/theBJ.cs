/*
 * Holds the background sprites TBoss picks from, and at start pays 1000 God per TBoss.lostI.
 */
using UnityEngine;
using UnityEngine.UI;

public class theBJ : MonoBehaviour {

	public Image BJ;
	public Sprite[] BJspr;

	public GameObject TBoss;

	void Start () {
		GameObject.Find("TData").GetComponent<TData>().God+=1000*this.TBoss.GetComponent<TBoss>().lostI;
	}
	
	void Update () {
		
	}
}
