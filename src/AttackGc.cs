/*
 * Spends 20 from the counter on the God component of the object named "CbGOD" to spawn one copy of
 * the Soldier prefab at a randomly chosen spawn point, parented under OnSoldier, with a button
 * sound. If the counter is below 20, nothing happens and no sound plays.
 */
using UnityEngine;
using UnityEngine.UI;

public class AttackGc : MonoBehaviour
{


    /// <summary>
    /// Parent for every spawned soldier.
    /// </summary>
    public GameObject OnSoldier;
    public GameObject Soldier;

    /// <summary>
    /// Must hold at least seven transforms, since the index drawn below can reach 6.
    /// </summary>
    public Transform[] Where;


    // Use this for initialization
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {

    }

    public void OAttack()
    {

        // The object is looked up by name on each call, so a scene without "CbGOD" or without its
        // God component makes this throw.
        if (GameObject.Find("CbGOD").GetComponent<God>().CbGod >= 20)
        {
            AudioSource au = GameObject.Find("ButtonAudion").gameObject.GetComponent<AudioSource>();
            au.PlayOneShot(au.clip);
            // Random.Range with int bounds excludes the upper bound, so point is 0 to 6; each branch
            // spawns at Where[point] and all seven behave the same.
            int point = Random.Range(0, 7);
            if (point == 0)
            {
                // Spawned with identity rotation; reparenting afterwards through transform.parent
                // keeps the world position it was spawned at.
                var SoldierOBJ = Instantiate(Soldier, Where[point].position, Quaternion.identity);
                SoldierOBJ.transform.parent = OnSoldier.transform;
            }
            else if (point == 1)
            {
                var SoldierOBJ = Instantiate(Soldier, Where[point].position, Quaternion.identity);
                SoldierOBJ.transform.parent = OnSoldier.transform;
            }
            else if (point == 2)
            {
                var SoldierOBJ = Instantiate(Soldier, Where[point].position, Quaternion.identity);
                SoldierOBJ.transform.parent = OnSoldier.transform;
            }
            else if (point == 3)
            {
                var SoldierOBJ = Instantiate(Soldier, Where[point].position, Quaternion.identity);
                SoldierOBJ.transform.parent = OnSoldier.transform;
            }
            else if (point == 4)
            {
                var SoldierOBJ = Instantiate(Soldier, Where[point].position, Quaternion.identity);
                SoldierOBJ.transform.parent = OnSoldier.transform;
            }
            else if (point == 5)
            {
                var SoldierOBJ = Instantiate(Soldier, Where[point].position, Quaternion.identity);
                SoldierOBJ.transform.parent = OnSoldier.transform;
            }
            else if (point == 6)
            {
                var SoldierOBJ = Instantiate(Soldier, Where[point].position, Quaternion.identity);
                SoldierOBJ.transform.parent = OnSoldier.transform;
            }
            // The cost is taken only after the spawn, so a counter of 45 ends at 25.
            GameObject.Find("CbGOD").GetComponent<God>().CbGod -= 20;
        }
    }

}
