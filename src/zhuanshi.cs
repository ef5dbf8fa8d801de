using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
/// <summary>
/// Shows the gem count every frame. It behaves the same as ZSText.
/// </summary>
public class zhuanshi : MonoBehaviour {
	

	
	void Start () {
		
		
	}

	void Update () {
		this.gameObject.GetComponent<Text> ().text = GameObject.Find("Data").GetComponent<Date>().Diamond.ToString ();
		
	}
		
	
}
