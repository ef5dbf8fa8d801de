using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class BStart : MonoBehaviour
{
    public GameObject StartB;
    public GameObject TimeB;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    /// <summary>
    /// Start button handler. It plays the shared button sound, hands control to StartB, hides this
    /// button and begins BoomN.
    /// </summary>
    public void BStartt()
    {
        AudioSource LunchAudion = GameObject.Find("ButtonAudion").gameObject.GetComponent<AudioSource>();
        LunchAudion.PlayOneShot(LunchAudion.clip);
        StartB.GetComponent<Button>().enabled = true;
        // This button hides itself after the click. StartB is enabled first, so input is never
        // left with no active button.
        gameObject.SetActive(false);
        TimeB.GetComponent<BoomN>().enabled = true;
    }
}
