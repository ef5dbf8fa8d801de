/*
 * Regenerates the slider it sits on by HP every 3 seconds and rewrites its value/max label.
 */
using UnityEngine;
using UnityEngine.UI;

public class PSlider : MonoBehaviour {

	public GameObject playerSliderText;
	public int HP;
	public float LostTime = 3.0f;
	public int i = 3;

	void Start () {
		
	}
	
	void Update () {
		LostTime -= Time.deltaTime;
		// The tick fires once the full 3 seconds have run out.
		i=(int)LostTime;
		if(LostTime<=0){
			i = 3;
			LostTime = 3.0f;
			// HP starts from the inspector and grows with each TBarn upgrade.
			this.gameObject.GetComponent<Slider>().value+=HP;
			playerSliderText.GetComponent<Text>().text = 
				this.gameObject.GetComponent<Slider>().value.ToString()+"/"+
				this.gameObject.GetComponent<Slider>().maxValue.ToString();
		}
	}
}
