/*
 * Refills the player's health slider to its maximum in exchange for H points or Diamond, adding
 * God to the TData object. UpHp costs a flat 10 H for 500 God. UpHpD costs a rising Diamond price
 * and saves the new Diamond total.
 */
using UnityEngine;
using UnityEngine.UI;

public class HFHP : MonoBehaviour {

	public GameObject playerSlider;
	public GameObject playerSliderText;

	public GameObject HText;
	/// <summary>
	/// Diamond price of UpHpD; TBoss sets it back to 10.
	/// </summary>
	public int i = 10;
	public GameObject needText;

	void Start () {
		
	}
	
	void Update () {
		
	}

	public void UpHp(){
		if(HText.GetComponent<HText>().H>=10){
			playerSlider.GetComponent<Slider>().value=playerSlider.GetComponent<Slider>().maxValue;
			playerSliderText.GetComponent<Text>().text = 
				playerSlider.GetComponent<Slider>().value.ToString()+"/"+
				playerSlider.GetComponent<Slider>().maxValue.ToString();

			HText.GetComponent<HText>().H-=10;
			GameObject.Find("TData").GetComponent<TData>().God+=500;
		}
	}

	public void UpHpD(){
		if(GameObject.Find("Data").GetComponent<Date>().Diamond>=i){
			playerSlider.GetComponent<Slider>().value=playerSlider.GetComponent<Slider>().maxValue;
			playerSliderText.GetComponent<Text>().text = 
				playerSlider.GetComponent<Slider>().value.ToString()+"/"+
				playerSlider.GetComponent<Slider>().maxValue.ToString();

			GameObject.Find("Data").GetComponent<Date>().Diamond-=i;
			i += 5 ;
			needText.GetComponent<Text>().text = "-"+i.ToString();

			// Uses the already raised price: from i = 10, i becomes 15, x is 3, and 1500 God is
			// granted.
			int x = i/5;
			GameObject.Find("TData").GetComponent<TData>().God+=500*x;

			string filepath = Application.persistentDataPath + "/Date.db";
			DBHelper DB1 = new DBHelper("URI=file:" + filepath);
			string[] str = {"0"};
			str[0] = GameObject.Find("Data").GetComponent<Date>().Diamond.ToString();
			// Stores the remaining Diamond through DBHelper so the database holds the reduced
			// amount.
			DB1.UpdateInto("TanXian", new string[]{ "Diamond"}, str , "find", "1");//这里是更新了数据
			DB1.CloseSqlConnection();
		}
	}
}
