/*
 * Moves this object left 7 units every frame, frame-rate dependent. It loses 5 HP per trigger
 * contact with a "Sol"-tagged collider and is destroyed at zero or below; HP 12 survives two hits
 * and dies on the third.
 */
using UnityEngine;
using UnityEngine.UI;
public class CBgongji : MonoBehaviour
{
    public int HP;
    // Use this for initialization
    void Start()
    {
        gameObject.GetComponent<RectTransform>().localScale = new Vector3(1, 1, 1);
    }

    // Update is called once per frame
    void Update()
    {
        transform.Translate(-7, 0, 0);
    }

    void OnTriggerEnter(Collider Chengb)
    {
        if (Chengb.tag == "Sol")
        {
            HP -= 5;
            if (HP <= 0)
            {
                Destroy(gameObject);
            }

        }
    }

}
