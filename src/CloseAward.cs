/*
 * Shows or hides the Award object, and CloseA and OpenA both play the ButtonAudion object's clip
 * first.
 */
using UnityEngine;
using UnityEngine.UI;

public class CloseAward : MonoBehaviour {

    public GameObject Award;

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
    public void CloseA()
    {
        // ButtonAudion is looked up by name on every call and must be present in the scene.
        AudioSource a = GameObject.Find("ButtonAudion").gameObject.GetComponent<AudioSource>();
        a.PlayOneShot(a.clip);
        Award.SetActive(false);
    }
    public void OpenA()
    {
        AudioSource a = GameObject.Find("ButtonAudion").gameObject.GetComponent<AudioSource>();
        a.PlayOneShot(a.clip);
        Award.SetActive(true);
    }
}
