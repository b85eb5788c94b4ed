/*
 * Drives the game scene frame by frame through Engine.Frame and checks steering, cloud spawning
 * and drift, scoring, and the lose, restart and quit flow. The checks use positions, object names
 * and the two display texts.
 */
using System.Linq;
using UnityEngine;
using Xunit;

// One class: the tests share one scene.
public class GameTests
{
	/// <summary>
	/// Each frame gets the same held keys, because the engine has no key-up.
	/// </summary>
	static void Play(int frames, params KeyCode[] keys)
	{
		for (int frame = 0; frame < frames; frame++)
		{
			Engine.Frame(keys);
		}
	}

	static Transform[] Clouds()
	{
		// Load rebuilds the scene, and after one frame there must be exactly one clone.
		Game.Load();
		Play(1);
		Transform copy = Engine.objects.Single(o => o.name.EndsWith("(Clone)")).transform;
		Assert.Equal(new Vector3(50, 5, -250), copy.position);
		return Enumerable.Range(0, copy.childCount).Select(copy.GetChild).ToArray();
	}

	[Fact]
	public void Steering()
	{
		Clouds();
		Transform player = GameObject.Find("Player").transform;
		Play(25, KeyCode.W);
		// A rise of 5 over 25 frames is 0.2 per frame. The next 50 frames upward must stop between
		// 11 and 11.21.
		Assert.Equal(5, player.position.y, 3);
		Play(50, KeyCode.UpArrow);
		Assert.InRange(player.position.y, 11, 11.21f);
		player.position = new Vector3(0, -12, -250);
		Play(25, KeyCode.S);
		Assert.InRange(player.position.y, -13.21f, -13);
	}

	[Fact]
	public void CloudsDriftInEveryThreeSeconds()
	{
		Transform[] clouds = Clouds();
		Play(50);
		Assert.All(clouds, c => Assert.True(c.GetComponent<BoxCollider>().isTrigger && 50 - c.position.x is > 11.99f and < 17.01f));
		Play(145);
		// The frames so far total 196, or 3.92 s at 0.02 s each, so exactly two clones must exist.
		Assert.Equal(2, Engine.objects.Count(o => o.name.EndsWith("(Clone)")));
	}

	[Fact]
	public void GreenAndPassingCloudsScore()
	{
		Transform green = Clouds().First(c => c.name == "green cloud");
		// At x 0.9 the green cloud touches the player and scores at once. Fifteen frames later the
		// second point must follow.
		green.position = new Vector3(0.9f, 0, -250);
		Play(1);
		Assert.Equal("Score: 1", Game.Texts[0].text);
		Play(15);
		Assert.Equal("Score: 2", Game.Texts[0].text);
		Play(240);
		Assert.Contains(green.gameObject, Engine.objects);
		Play(5);
		Assert.DoesNotContain(green.gameObject, Engine.objects);
	}

	[Fact]
	public void LosingThenRestartAndQuit()
	{
		Transform red = Clouds()[0];
		GameObject player = GameObject.Find("Player");
		Transform seat = player.transform.GetChild(0), body = player.transform.GetChild(1);
		// Pressing R during play must keep the same Player object.
		Play(1, KeyCode.R);
		Assert.Same(player, GameObject.Find("Player"));
		red.position = new Vector3(0.9f, 0, -250);
		Play(16);
		Assert.Equal("Press R to restart, Press Q to Quit the Application", Game.Texts[1].text);
		Assert.True(body.position.y < -1 && !Engine.objects.Contains(seat.gameObject));
		Play(45);
		Assert.Null(GameObject.Find("Player"));
		Assert.Equal("Game Over \n\n Final Score: 1", Game.Texts[0].text);
		Play(1, KeyCode.Q);
		Assert.False(Application.isPlaying);
		// After Q the test still runs frames, and R then brings back a fresh scene with score 0.
		Play(2, KeyCode.R);
		Assert.Equal("Score: 0", Game.Texts[0].text);
	}
}
