/*
 * Each frame shows the player's score in a UI text, or a game-over message with the final score
 * once Death is set.
 */
using UnityEngine;
using UnityEngine.UI;

public class ScoreText : MonoBehaviour
{
	public GameObject Player;
	private bool isDead;

	public Text scoreText;
	// Use this for initialization
	void Start()
	{
	}

	// Update is called once per frame
	void Update()
	{
		// Skips every frame after the player object is destroyed.
		if (!Player)
		{
			return;
		}
		isDead = Player.GetComponent<CloudInteraction>().Death;
		if (!isDead)
		{
			scoreText.text = "Score: " + Player.GetComponent<AddScore>().Score;
		}
		if (isDead)
		{
			scoreText.text = "Game Over \n\n Final Score: " + Player.GetComponent<AddScore>().Score;
		}
	}
}
