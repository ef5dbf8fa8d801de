using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Mirrors the counter field of another object's TimeText component into this Text every frame.
/// </summary>
public class TText : MonoBehaviour {

    public GameObject TimeText;
    // Use this for initialization
    void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
        GetComponent<Text>().text = TimeText.GetComponent<TimeText>().i.ToString();
    }
}
