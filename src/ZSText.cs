/*
 * Each frame copies the Diamond count from the Data object into this Text.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
public class ZSText : MonoBehaviour {
	

	
	void Start () {
		
		
	}

	void Update () {
		this.gameObject.GetComponent<Text> ().text = GameObject.Find("Data").GetComponent<Date>().Diamond.ToString ();
		
	}
		
	
}
