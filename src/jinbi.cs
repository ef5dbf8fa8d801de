/*
 * Every frame rewrites this Text with two labeled lines: God from the Data object and CbGod from
 * tanxianjb.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
public class jinbi : MonoBehaviour {
	

	
	public GameObject tanxianjb;
	

	void Start () {
		
		
	}

	void Update () {
		
		this.gameObject.GetComponent<Text> ().text = "探险金币："+GameObject.Find("Data").GetComponent<Date>().God.ToString()+"\n攻城金币："+tanxianjb.GetComponent<God>().CbGod.ToString();
		
	}
		
	
}
