/*
 * Counts this object's Slider down by 2 each frame, and on reaching exactly zero spawns one of the
 * first two CBgongji prefabs at one of six gongji points under CB, then refills to 100.
 */
using UnityEngine;
using UnityEngine.UI;


public class CBgongjiSlider : MonoBehaviour
{
    public Transform[] gongji;
    public GameObject[] CBgongji;
    public GameObject CB;
    // Use this for initialization
    void Start()
    {



    }

    // Update is called once per frame
    void Update()
    {

        GetComponent<Slider>().value -= 2;

        // Relies on landing exactly on 0; from 100 in steps of 2 that takes 50 frames.
        if (GetComponent<Slider>().value == 0)
        {
            int kind = Random.Range(0, 2);
            int point = Random.Range(0, 6);


            var theGongji = Instantiate(CBgongji[kind], gongji[point].position, Quaternion.identity);
            theGongji.transform.parent = CB.transform;
            GetComponent<Slider>().value = 100;

        }


    }

}
