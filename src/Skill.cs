/*
 * Spends cost from the God counter to deal power damage to the BloodSlider object. It shows the
 * Specisls effect and activates the SkillBlood object, whose own script later re-enables the
 * Button on its zhizhao object and hides itself. It also disables this button and saves the
 * reduced counter to Date.db. When the counter is short, it spawns a noGod object under
 * TheTransform instead.
 */
using UnityEngine;
using UnityEngine.UI;
public class Skill : MonoBehaviour
{

    public GameObject Specisls;
    public GameObject SkillSlider;
    public GameObject SkillBlood;
    public GameObject BloodSlider;
    public GameObject BloodText;
    public GameObject zhizhao;
    public int cost;
    public int power;
    public Transform TheTransform;
    public GameObject noGod;
    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }

    public void Ongo()
    {
        // Cost equal to the counter is allowed, leaving 0.
        if (GameObject.Find("CbGOD").GetComponent<God>().CbGod >= cost)
        {
            AudioSource au = GameObject.Find("JiNengAudion").gameObject.GetComponent<AudioSource>();
            au.PlayOneShot(au.clip);
            Specisls.SetActive(true);
            // Slider clamps value to its range, so damage cannot push health below its minimum.
            BloodSlider.GetComponent<Slider>().value -= power;
            // The label reads the object named "BloodSliderCB", not the BloodSlider field.
            BloodText.GetComponent<Text>().text = GameObject.Find("BloodSliderCB").GetComponent<Slider>().value + "/" + GameObject.Find("BloodSliderCB").GetComponent<Slider>().maxValue;
            GameObject.Find("CbGOD").GetComponent<God>().CbGod -= cost;
            SkillBlood.SetActive(true);
            // Only the Button component is disabled; the object stays visible.
            gameObject.GetComponent<Button>().enabled = false;
            string filepath = Application.persistentDataPath + "/Date.db";
            DBHelper dBHelper = new DBHelper("URI=file:" + filepath);
            string[] strm = { "0" };
            // Saved after deduction: 500 with cost 150 stores 350.
            strm[0] = GameObject.Find("CbGOD").GetComponent<God>().CbGod.ToString();
            dBHelper.UpdateInto("GC", new string[] { "GcGod" }, strm, "find", "1");
            dBHelper.CloseSqlConnection();
        }
        else
        {
            var theCant = Instantiate(noGod, TheTransform.position, Quaternion.identity);
            theCant.transform.parent = TheTransform.transform;
        }
    }
}
