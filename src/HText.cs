/*
 * Shows the H counter as text followed by H, refreshed every frame.
 */
using UnityEngine;
using UnityEngine.UI;

public class HText : MonoBehaviour {

	public int H;

	void Start () {
		
	}
	
	void Update () {
		this.gameObject.GetComponent<Text>().text = H.ToString()+"H";
	}
}
