// The start: builds the scene and plays it in the terminal.
using System;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static class Game
{
	/// <summary>
	/// Index 0 holds the score text and index 1 the quit prompt, and Main prints them in that
	/// order; Build refills it, so it is null before the first Load.
	/// </summary>
	public static Text[] Texts;

	public static void Load()
	{
		// Registering Build before Engine.Load lets this load, and any later load of "Game",
		// rebuild the scene from nothing.
		SceneManager.scenes["Game"] = Build;
		Engine.Load("Game");
	}

	static void Build()
	{
		GameObject player = Place("Player", null, 0, 0);
		player.AddComponent<BoxCollider>();
		player.AddComponent<AudioSource>();
		player.AddComponent<AddScore>().IamGroot = new AudioClip { name = "IamGroot" };
		player.AddComponent<Movement>().Speed = 10;
		CloudInteraction interaction = player.AddComponent<CloudInteraction>();
		Place("Seat", player, 0, 1);
		Place("Body", player, 0, 0);
		// A tall trigger two units behind the player and parented to it; its height of 100 spans
		// every cloud row.
		BoxCollider pass = Place("Pass", player, -2, 0).AddComponent<BoxCollider>();
		pass.isTrigger = true;
		pass.size = new Vector3(1, 100, 1);
		pass.gameObject.AddComponent<PassCloud>();
		new GameObject("GameController").AddComponent<GameController>();
		ScoreText score = new GameObject("Score").AddComponent<ScoreText>();
		score.Player = player;
		Texts = [score.scoreText = new Text(), interaction.QuitText = new Text()];
		new GameObject("Spawn").AddComponent<Spawn>().Patterns = [Pattern(0), Pattern(1)];
	}

	// Clouds 1.5 apart: only green lets the player by.
	static GameObject Pattern(int p)
	{
		GameObject pattern = Place("Pattern " + p, null, 50, 0);
		for (int i = 0; i < 17; i++)
		{
			// Cloud rows run from y -18 to 6. Pattern 0 has its green gap at i 4 (y -12) and
			// pattern 1 at i 12 (y 0); every other cloud is red or yellow.
			Place(i == 4 + 8 * p ? "green cloud" : p == 0 ? "red cloud" : "yellow cloud", pattern, 50, 1.5f * i - 18);
		}
		return pattern;
	}

	static GameObject Place(string name, GameObject parent, float x, float y)
	{
		var placed = new GameObject(name);
		placed.transform.position = new Vector3(x, y, -250);
		placed.transform.parent = parent?.transform;
		return placed;
	}

	static void Main()
	{
		Load();
		for (string shown = null; Application.isPlaying; System.Threading.Thread.Sleep(20))
		{
			// When no key is waiting, or the key's name matches no KeyCode, TryParse fails and key
			// stays 0, which is KeyCode.None.
			Enum.TryParse(Console.KeyAvailable ? Console.ReadKey(true).Key.ToString() : "", out KeyCode key);
			Engine.Frame(key);
			string text = Texts[0].text + "\n" + Texts[1].text;
			// Printing only on change stops the terminal from repeating the same two lines every
			// 20 ms.
			if (text != shown)
			{
				Console.WriteLine(shown = text);
			}
		}
	}
}
