/*
 * Language picker: each button handler shows the SSS object, sets the shared language service to
 * English or Chinese, and then loads the TapSlime scene.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class StartLanguag : MonoBehaviour {
	public GameObject SSS;
	public void GotoE(){
		SSS.SetActive (true);
		Language.LanguageService.Instance.Language = new Language.LanguageInfo("English");
		SceneManager.LoadScene("TapSlime");
		
	}
	public void GotoC(){
		SSS.SetActive (true);
		Language.LanguageService.Instance.Language = new Language.LanguageInfo("Chinese");
		SceneManager.LoadScene("TapSlime");
		
	}
	
	void Start () {
		
	}

	void Update () {
		
	}
}
