using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Opens the castle window with the button sound.
/// </summary>
public class OpenChengbao : MonoBehaviour
{
    public GameObject chengbaoWindow;
    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }
    public void OpenIt()
    {
        AudioSource au = GameObject.Find("ButtonAudion").gameObject.GetComponent<AudioSource>();
        au.PlayOneShot(au.clip);
        chengbaoWindow.SetActive(true);
    }
}
