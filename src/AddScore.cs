/*
 * Counts points for this object, logging each new total and playing a clip every time a point is
 * added.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class AddScore : MonoBehaviour {
	AudioSource Audio;
	public AudioClip IamGroot;
	public int Score;

	// Use this for initialization
	void Start () {
		Audio = GetComponent<AudioSource>();
		Score = 0;
	}

	public void AddPoint()
	{
		Score++;
		Debug.Log("Score: " + Score);
		Audio.PlayOneShot(IamGroot);
	}
}
