using UnityEngine;

public class MoveRight : MonoBehaviour
{
	private float speed;
	// Use this for initialization
	void Start()
	{
        // The int overload excludes the upper bound, so speed is 12 to 17.
        speed = Random.Range(12, 18);
	}

	// Update is called once per frame
	void Update()
	{
        transform.Translate(-1 * Time.deltaTime * speed, 0, 0);
	}
}
