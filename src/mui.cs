/*
 * Sound toggle where i holds the state: 0 means on and any other value means off. Start applies i
 * to the seven AudioSources in aui and picks the matching icon from twospr. mmm flips the state,
 * applies it the same way, and saves i to the Audio column of the CJ table in Date.db.
 */
using UnityEngine;
using UnityEngine.UI;

public class mui : MonoBehaviour {
	public GameObject[] aui;
	
	public Sprite[] twospr;
	public Image sss;
	
	public int i;
	
	void Start () {
		// Needs aui to hold at least seven entries and twospr at least two; index 0 is the
		// sound-on icon and index 1 the sound-off icon.
		if(i==0){
			aui[0].GetComponent<AudioSource>().enabled=true;
			aui[1].GetComponent<AudioSource>().enabled=true;
			aui[2].GetComponent<AudioSource>().enabled=true;
			aui[3].GetComponent<AudioSource>().enabled=true;
			aui[4].GetComponent<AudioSource>().enabled=true;
			aui[5].GetComponent<AudioSource>().enabled=true;
			aui[6].GetComponent<AudioSource>().enabled=true;
			sss.overrideSprite=twospr[0];
		}else{
		aui[0].GetComponent<AudioSource>().enabled=false;
		aui[1].GetComponent<AudioSource>().enabled=false;
		aui[2].GetComponent<AudioSource>().enabled=false;
		aui[3].GetComponent<AudioSource>().enabled=false;
		aui[4].GetComponent<AudioSource>().enabled=false;
		aui[5].GetComponent<AudioSource>().enabled=false;
		aui[6].GetComponent<AudioSource>().enabled=false;
		sss.overrideSprite=twospr[1];
		}
	}
	

	void Update () {
		
	}
	/// <summary>
	/// mmm only ever sets i to 0 or 1, so after any toggle the saved value is always one of these
	/// two.
	/// </summary>
	public void mmm(){
		if(i==0){
		aui[0].GetComponent<AudioSource>().enabled=false;
		aui[1].GetComponent<AudioSource>().enabled=false;
		aui[2].GetComponent<AudioSource>().enabled=false;
		aui[3].GetComponent<AudioSource>().enabled=false;
		aui[4].GetComponent<AudioSource>().enabled=false;
		aui[5].GetComponent<AudioSource>().enabled=false;
		aui[6].GetComponent<AudioSource>().enabled=false;
			sss.overrideSprite=twospr[1];
			i=1;
		}else{
			aui[0].GetComponent<AudioSource>().enabled=true;
			aui[1].GetComponent<AudioSource>().enabled=true;
			aui[2].GetComponent<AudioSource>().enabled=true;
			aui[3].GetComponent<AudioSource>().enabled=true;
			aui[4].GetComponent<AudioSource>().enabled=true;
			aui[5].GetComponent<AudioSource>().enabled=true;
			aui[6].GetComponent<AudioSource>().enabled=true;
			sss.overrideSprite=twospr[0];
			i=0;
		}
		
		string filepath = Application.persistentDataPath +"/Date.db";
		DBHelper DB = new DBHelper("URI=file:" + filepath);
		string[] a=new string[1]{"0"};a[0]=i.ToString();
		DB.UpdateInto("CJ",new string[1]{"Audio"},a,"find","1");
		DB.CloseSqlConnection ();
		
	}
}
