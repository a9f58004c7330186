/*
 * Shows the musicOff object whenever the saved "Music" preference is 0, re-checked every frame.
 */
using UnityEngine;

public class BackgroundMusic : MonoBehaviour {

	public GameObject musicOff;

	// Use this for initialization
	void Start ()
	{

	}

	void Update ()
	{
		if (PlayerPrefs.GetInt("Music") == 0) {
			
			musicOff.SetActive (true);
		} else {
			musicOff.SetActive (false);
		}
	}
	
}
