/*
 * Button handlers that play a shared click sound and then switch which panels are shown, with one
 * also picking random pictures for three images. Each handler looks up the scene object named
 * "ButtonAudion" on every call, plays its clip once, and then toggles StartS and M.
 */
using System;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
public class GoToMain : MonoBehaviour {

	public GameObject StartS;
	public GameObject M;

	public Sprite[] chengbao;
	public Image tcb;

	public Sprite[] cbboss;
	public Image tcbboss;

	public Sprite[] cbbossa;

	public Image tcbbossa;
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	public void gotoM(){
		AudioSource ButtonAudion=GameObject.Find("ButtonAudion").gameObject.GetComponent<AudioSource> ();
		
		ButtonAudion.PlayOneShot(ButtonAudion.clip);
		StartS.SetActive(false);
	}
	public void gotoS(){
		AudioSource ButtonAudion=GameObject.Find("ButtonAudion").gameObject.GetComponent<AudioSource> ();
		
		ButtonAudion.PlayOneShot(ButtonAudion.clip);
		StartS.SetActive(true);
	}
	public void gotoall(){
		AudioSource ButtonAudion=GameObject.Find("ButtonAudion").gameObject.GetComponent<AudioSource> ();
		
		ButtonAudion.PlayOneShot(ButtonAudion.clip);
		StartS.SetActive(true);
		M.SetActive(false);
	}
		public void gotogongcheng(){
			AudioSource ButtonAudion=GameObject.Find("ButtonAudion").gameObject.GetComponent<AudioSource> ();
			ButtonAudion.PlayOneShot(ButtonAudion.clip);
			// The integer Random.Range excludes its upper bound, so each index falls in 0 to 6 and
			// each array needs at least seven sprites.
			tcb.overrideSprite = chengbao[UnityEngine.Random.Range(0,7)]; 
			tcbboss.overrideSprite = cbboss[UnityEngine.Random.Range(0,7)];
			tcbbossa.overrideSprite = cbbossa[UnityEngine.Random.Range(0,7)];
			StartS.SetActive(true);
		M.SetActive(false);

		}

}
