using UnityEngine;

public class Movement : MonoBehaviour
{
	public int Speed;
	// Use this for initialization
	void Start()
	{

	}

	// Update is called once per frame
	void Update()
	{
		// Position is checked before moving, so one frame's step can carry the player slightly
		// past 11 or -13.
		if (transform.position.y < 11)
		{
			if (Input.GetKey(KeyCode.UpArrow) || Input.GetKey(KeyCode.W))
			{
				// Speed is in units per second because of deltaTime.
				transform.Translate(0, 1 * Time.deltaTime * Speed, 0);
			}
		} 
		if (transform.position.y > -13)
		{
			if (Input.GetKey(KeyCode.DownArrow) || Input.GetKey(KeyCode.S))
			{
				transform.Translate(0, -1 * Time.deltaTime * Speed, 0);
			}
		}
	}
}
