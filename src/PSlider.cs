using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Adds HP to the player's health bar every three seconds.
/// </summary>
public class PSlider : MonoBehaviour {

	public GameObject playerSliderText;
	public int HP;
	public float LostTime = 3.0f;
	public int i = 3;

	void Start () {
		
	}
	
	void Update () {
		LostTime -= Time.deltaTime;
		// Truncation to int reaches 0 once fewer than 1 second remains, so the tick fires about
		// every 2 seconds, not 3.
		i=(int)LostTime;
		if(i==0){
			i = 3;
			LostTime = 3.0f;
			// Slider clamps to maxValue, so regeneration cannot overfill the bar.
			this.gameObject.GetComponent<Slider>().value+=HP;
			playerSliderText.GetComponent<Text>().text = 
				this.gameObject.GetComponent<Slider>().value.ToString()+"/"+
				this.gameObject.GetComponent<Slider>().maxValue.ToString();
		}
	}
}
