using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Skill cooldown: drops by 1 each frame and, at zero, resets to 500, unlocks the skill button and
/// hides itself.
/// </summary>
public class SkillBlood : MonoBehaviour
{
    public GameObject zhizhao;
    // Use this for initialization
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {
        gameObject.GetComponent<Slider>().value--;
        // Exact zero is reached only while the value starts as a whole number.
        if (gameObject.GetComponent<Slider>().value == 0)
        {
            gameObject.GetComponent<Slider>().value = 500;
            zhizhao.GetComponent<Button>().enabled = true;
            gameObject.SetActive(false);
        }

    }
}
