using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Holds the player's coin count and shows it as text every frame.
/// </summary>
public class God : MonoBehaviour
{

    public int CbGod; //创币

    // Use this for initialization
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {
        // Other scripts change CbGod directly; this redraw is what brings the label up to date.
        gameObject.GetComponent<Text>().text = CbGod.ToString();

    }
}
