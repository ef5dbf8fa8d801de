using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Holds an integer counter that other scripts write and this object shows as text every frame.
/// </summary>
public class TimeText : MonoBehaviour {

    public int i;
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
        GetComponent<Text>().text = i.ToString();
    }
}
