/*
 * Reacts to anything entering this object's trigger, with no tag check. It plays a hit sound,
 * lowers the slider named "BloodSliderCB" by hurtValue and refreshes bloodText. It then spawns one
 * att object at a random point under OnAtt and one God prefab at a random point under OnGod.
 */
using UnityEngine;
using UnityEngine.UI;

public class TheChengBao : MonoBehaviour
{
    public GameObject blood;
    public GameObject bloodText;
    public GameObject God;
    public GameObject OnGod;
    public Transform[] Godinhere;
    public int hurtValue;
    public Transform[] attHere;
    public GameObject OnAtt;
    public GameObject att;

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }

    void OnTriggerEnter(Collider Chengb)
    {

        AudioSource au = GameObject.Find("DaJiAudion").gameObject.GetComponent<AudioSource>();
        au.PlayOneShot(au.clip);
        //血量减少
        GameObject.Find("BloodSliderCB").GetComponent<Slider>().value -= hurtValue;
        bloodText.GetComponent<Text>().text = GameObject.Find("BloodSliderCB").GetComponent<Slider>().value + "/" + GameObject.Find("BloodSliderCB").GetComponent<Slider>().maxValue;

        // attHere needs at least four transforms, since the index is 0 to 3.
        int attPoint = Random.Range(0, 4);
        var theAtt = Instantiate(att, attHere[attPoint].position, Quaternion.identity);
        theAtt.transform.parent = OnAtt.transform;

        // Godinhere needs at least nine transforms, since the index is 0 to 8.
        int godPoint = Random.Range(0, 9);
        var theGod = Instantiate(God, Godinhere[godPoint].position, Quaternion.identity);
        theGod.transform.parent = OnGod.transform;
    }

}
