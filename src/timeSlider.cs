using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Siege stage countdown: while enabled it lowers its slider by 1 each frame; at zero it shows the
/// lose panel and turns itself off. timeLostI is the tier Close sets and saves.
/// </summary>
public class timeSlider : MonoBehaviour {

	public GameObject Lose;
	public int timeLostI;

	void Update () {
		GetComponent<Slider>().value--;
		if (GetComponent<Slider>().value <= 0)
		{
			Lose.SetActive(true);
			this.enabled = false;
		}
	}
}
