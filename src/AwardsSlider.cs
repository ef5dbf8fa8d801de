/*
 * Counts the attached Slider down by 5 every frame, so the pace follows frame rate. Once the value
 * reaches zero it plays the Data object's AudioSource clip, hides ButtonY entries 0 to 11, shows
 * ButtonX and switches this object off.
 */
using UnityEngine;
using UnityEngine.UI;

public class AwardsSlider : MonoBehaviour {

    public GameObject ButtonX;
    public GameObject[] ButtonY;

    // Use this for initialization
    void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {

        GetComponent<Slider>().value -= 5;
        if (GetComponent<Slider>().value <= 0)
        {
            AudioSource a = GameObject.Find("Data").GetComponent<AudioSource>();
            a.PlayOneShot(a.clip);
            ButtonY[0].SetActive(false);
            ButtonY[1].SetActive(false);
            ButtonY[2].SetActive(false);
            ButtonY[3].SetActive(false);
            ButtonY[4].SetActive(false);
            ButtonY[5].SetActive(false);
            ButtonY[6].SetActive(false);
            ButtonY[7].SetActive(false);
            ButtonY[8].SetActive(false);
            ButtonY[9].SetActive(false);
            ButtonY[10].SetActive(false);
            ButtonY[11].SetActive(false);
            // The slider is refilled before deactivation, so the next activation counts down from
            // 100 again: 20 frames at 5 each.
            GetComponent<Slider>().value = 100;
            gameObject.SetActive(false);
            ButtonX.SetActive(true);
        }
	}
}
