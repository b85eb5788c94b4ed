/*
 * Once canRestart marks the game as over, each frame reloads the active scene when R is pressed or
 * quits when Q is pressed.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class GameController : MonoBehaviour
{
	public GameObject Player;
	private bool gameOver;

    void Start()
    {
    }

    void Update()
	{
		if (gameOver)
		{
			if (Input.GetKeyDown(KeyCode.R))
			{
				SceneManager.LoadScene(SceneManager.GetActiveScene().name);
			}
			if (Input.GetKeyDown(KeyCode.Q)) {
				Application.Quit();
			}
		}
	}

	public bool canRestart()
	{
		return gameOver = true;
	}
}
