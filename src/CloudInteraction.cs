using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class CloudInteraction : MonoBehaviour
{
    public bool Death;
    public float fallSpeed = 8.0f;
    public Text QuitText;
    GameController GameController;

    AddScore addScore;
    // Use this for initialization
    void Start()
    {
        addScore = GetComponent<AddScore>();
        GameController = GameObject.Find("GameController").GetComponent<GameController>();
    }

    // Update is called once per frame
    void Update()
    {
		if (Death)
		{
            // Moves child 0, the body after the seat's deferred Destroy; the speed grows by one every frame,
            // so the fall accelerates.
            transform.GetChild(0).transform.Translate(0, 1 * Time.deltaTime * fallSpeed, 0);
            fallSpeed++;
			QuitText.text = "Press R to restart, Press Q to Quit the Application";
			// Runs every frame after a loss; setting the flag repeatedly has no further effect.
			GameController.canRestart();
        }
    }

	void OnTriggerEnter(Collider other)
	{
		if (Death)
		{
			return;
		}
		// Matched by substring of the collider's name, so any name containing these words triggers
		// the branch.
		if (other.name.Contains("red"))
		{
			Lose();
		}
		if (other.name.Contains("yellow"))
		{
			Lose();
		}
		if (other.name.Contains("green"))
		{
			addScore.AddPoint();
		}
	}

	IEnumerator DeathCount()
	{
		yield return new WaitForSeconds(1.1f);
		Destroy(gameObject);
	}

	void Lose()
	{
		Destroy(transform.GetChild(0).gameObject);
		transform.GetChild(1).transform.Rotate(0, 0, 180);
		Death = true;
		// The object is destroyed 1.1 seconds after the loss, so the death animation has that long
		// to play.
		StartCoroutine(DeathCount());
	}
}
