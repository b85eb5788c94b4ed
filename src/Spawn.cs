/*
 * Every three seconds clones a random pattern at a fixed point and gives each direct child
 * movement and a trigger collider, so its clouds drift and raise trigger events.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Spawn : MonoBehaviour
{
    public GameObject[] Patterns;
    GameObject CloudOut;

    // Start is called before the first frame update
    void Start()
    {
        StartCoroutine(newPattern());
    }

    IEnumerator newPattern()
    {
        int Set = Random.Range(0, Patterns.Length);

        CloudOut = Instantiate(Patterns[Set], new Vector3(50, 5, -250), Quaternion.identity);

        int no_Clowds = CloudOut.transform.childCount;

        for (int x = 0; x < no_Clowds; x++)
        {
            CloudOut.transform.GetChild(x).gameObject.AddComponent<MoveRight>();
            BoxCollider b = CloudOut.transform.GetChild(x).gameObject.AddComponent<BoxCollider>();
            b.isTrigger = true;
        }
        
        yield return new WaitForSeconds(3.0f);

        // Each run starts the next one after its wait, so spawning repeats until this object is
        // destroyed or deactivated.
        StartCoroutine(newPattern());
    }
}
