/*
 * Holds the shared God, attack (Hurt) and defense values that other scripts change through
 * GameObject.Find("TData"), and copies them into their labels every frame.
 */
using UnityEngine;
using UnityEngine.UI;

public class TData : MonoBehaviour {

	public GameObject GodText;
	public int God;

	public GameObject DefenseText;
	public int Defense;

	public GameObject HurtText;
	public int Hurt;

	void Start () {
		
	}
	
	void Update () {
		GodText.GetComponent<Text>().text = this.God.ToString();
		HurtText.GetComponent<Text>().text = Hurt.ToString()+"(A)";
		DefenseText.GetComponent<Text>().text = Defense.ToString()+"(D)";
	}
}
