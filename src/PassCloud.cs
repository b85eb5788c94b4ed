/*
 * Adds a point to the parent object each time this trigger meets an object whose name contains
 * cloud, and destroys that object five seconds later.
 */
using UnityEngine;

public class PassCloud : MonoBehaviour
{
    private GameObject Player;
    // Use this for initialization
    void Start()
    {
        Player = gameObject.transform.parent.gameObject;
    }

    void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.name.Contains("cloud"))
        {
            Player.GetComponent<AddScore>().AddPoint();
            Destroy(other.gameObject, 5);
        }
    }
}
