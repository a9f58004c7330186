/*
 * Draws a level-select menu with Unity's immediate-mode GUI and loads the chosen scene. Four bool
 * flags decide which page OnGUI draws: a mode chooser, or one of three pages with five level
 * buttons each. Start opens the mode chooser, and the buttons change the flags. On each level page
 * the first level is always playable, and the other four are locked until a stored PlayerPrefs int
 * is non-zero. Every scene change first calls Load to show the activity indicator. A held Escape
 * key also leaves the menu for build index 0.
 */
using UnityEngine;

public class Swapimg : MonoBehaviour {
	/// <summary>
	/// Skin set at the start of every OnGUI call. Its customStyles array is indexed up to 20 below,
	/// so it must hold at least 21 entries; style 4 is the shared back button and style 10 the lock
	/// overlay.
	/// </summary>
	public GUISkin CarSelectMenu;
	/// <summary>
	/// levelselection2 is drawn full screen under everything on each OnGUI pass. levelselection is
	/// drawn over it whenever one of the four pages is active.
	/// </summary>
	public Texture levelselection,levelselection2;
	/// <summary>
	/// Page flags read by OnGUI. The menu buttons set them so that normally one is true, and
	/// levelsel_bool marks the mode chooser page.
	/// </summary>
	public bool levelsel_bool, timemode_bool, rallymode_bool, citymode_bool;
	/// <summary>
	/// Played through the AudioSource on this GameObject, so one must be attached for click sounds
	/// to play.
	/// </summary>
	public AudioClip btn_click;
	// Use this for initialization
	void Start () {
		// Start opens the menu on the mode chooser page.
		levelsel_bool = true;
		timemode_bool = false;
		rallymode_bool = false;
		citymode_bool= false;
	}
	
	// Update is called once per frame
	void Update () {
		// GetKey is true for as long as Escape is held. It does the same as the back button on the
		// mode chooser: start the indicator, then load build index 0.
		if (Input.GetKey (KeyCode.Escape)) {
			Load();
			Application.LoadLevel (0);
		}
	}
	/// <summary>
	/// OnGUI can run more than once per frame. Each pass rebuilds the active page from the flags,
	/// so a button's effect shows on the next pass that reads the changed flags.
	/// </summary>
	void OnGUI() {
		GUI.skin = CarSelectMenu;
		GUI.DrawTexture(new Rect(0,0, Screen.width, Screen.height), levelselection2);

			// The pages are tested in order within one call. A page picked by a button here has
			// its flag set before its own block is reached, so it is drawn in this same call.
			if (levelsel_bool) {
			GUI.DrawTexture (new Rect (0, 0, Screen.width, Screen.height), levelselection);
			// Mode buttons sit side by side at 20%, 45% and 70% of the width, each a quarter of
			// the width wide. On a 1920x1080 screen this one spans x 384 to 864 and y 486 to 810.
			if (GUI.Button (new Rect (Screen.width * 0.2f, Screen.height * 0.45f, Screen.width * 0.25f, Screen.height * 0.3f), " ",CarSelectMenu.customStyles [1])) {
					levelsel_bool = false;
					timemode_bool = true;
					rallymode_bool = false;
					citymode_bool = false;
				// PlayerPrefs.GetString returns an empty string for a missing key, so no click
				// sound plays until "Sound Status" is stored as exactly "True".
				if (PlayerPrefs.GetString ("Sound Status") == "True") {
					GetComponent<AudioSource> ().PlayOneShot (btn_click, 20);
				}
			}
			if (GUI.Button (new Rect (Screen.width * 0.45f, Screen.height * 0.45f, Screen.width * 0.25f, Screen.height * 0.3f), " ",CarSelectMenu.customStyles [2])) {
					levelsel_bool = false;
					timemode_bool = false;
					rallymode_bool = true;
					citymode_bool = false;
				if (PlayerPrefs.GetString ("Sound Status") == "True") {
					GetComponent<AudioSource> ().PlayOneShot (btn_click, 20);
				}
			}
			if (GUI.Button (new Rect (Screen.width * 0.7f, Screen.height * 0.45f, Screen.width * 0.25f, Screen.height * 0.3f), " ",CarSelectMenu.customStyles [3])) {
					levelsel_bool = false;
					timemode_bool = false;
					rallymode_bool = false;
					citymode_bool = true;
				if (PlayerPrefs.GetString ("Sound Status") == "True") {
					GetComponent<AudioSource> ().PlayOneShot (btn_click, 20);
				}
			}	
			// The back button's height comes from the screen width, not the height: 0.07 x 1920 =
			// 134.4 pixels on a 1920x1080 screen. On this page it clears every flag and leaves for
			// build index 0.
			if (GUI.Button (new Rect (Screen.width * 0f, Screen.height * 0.8f, Screen.width * 0.18f, Screen.width * 0.07f), " ",CarSelectMenu.customStyles[4])) {
					levelsel_bool = false;
					timemode_bool = false;
					rallymode_bool = false;
					citymode_bool = false;
					Load();
					Application.LoadLevel (0);
				if (PlayerPrefs.GetString ("Sound Status") == "True") {
					GetComponent<AudioSource> ().PlayOneShot (btn_click, 20);
				}
			}
		}
		
		// Time mode page. Levels 1 to 5 use styles 5 to 9 and load scenes by name.
		if (timemode_bool) {
			GUI.DrawTexture (new Rect (0, 0, Screen.width, Screen.height), levelselection);
			// Level buttons are squares sized from the width on both sides, for example 0.15 x
			// 1920 = 288 pixels. The top row is at 30% of the height and the bottom row at 65%, at
			// 27%, 53% and 78% of the width.
			if (GUI.Button (new Rect (Screen.width * 0.4f, Screen.height * 0.3f, Screen.width * 0.15f, Screen.width * 0.15f), " ",CarSelectMenu.customStyles [5])) {
					levelsel_bool = false;
				Load();
					Application.LoadLevel ("Level 1");
				if (PlayerPrefs.GetString ("Sound Status") == "True") {
					GetComponent<AudioSource> ().PlayOneShot (btn_click, 20);
				}
			}
			// GetInt returns 0 for a missing key, so a level whose key was never written counts as
			// locked. A locked level is drawn as two boxes that cannot be clicked: the level
			// style, then style 10 over it.
			if (PlayerPrefs.GetInt ("level2") == 0) {
				GUI.Box (new Rect (Screen.width * 0.65f, Screen.height * 0.3f, Screen.width * 0.15f, Screen.width * 0.15f), string.Empty,CarSelectMenu.customStyles [6]);
				GUI.Box (new Rect (Screen.width * 0.65f, Screen.height * 0.3f, Screen.width * 0.15f, Screen.width * 0.15f), string.Empty,CarSelectMenu.customStyles [10]);
			} else {
					// Once unlocked, the same rect becomes a button that loads "Level 2" by scene
					// name.
					if (GUI.Button (new Rect (Screen.width * 0.65f, Screen.height * 0.3f, Screen.width * 0.15f, Screen.width * 0.15f), " ", CarSelectMenu.customStyles [6])) {
							levelsel_bool = false;
					Load();
							Application.LoadLevel ("Level 2");
					if (PlayerPrefs.GetString ("Sound Status") == "True") {
						GetComponent<AudioSource> ().PlayOneShot (btn_click, 20);
					}
				}
			}
			if (PlayerPrefs.GetInt ("level3") == 0) {
				GUI.Box (new Rect (Screen.width * 0.27f, Screen.height * 0.65f, Screen.width * 0.15f, Screen.width * 0.15f), string.Empty,CarSelectMenu.customStyles [7]);
				GUI.Box (new Rect (Screen.width * 0.27f, Screen.height * 0.65f, Screen.width * 0.15f, Screen.width * 0.15f), string.Empty,CarSelectMenu.customStyles [10]);
			} else {
					if (GUI.Button (new Rect (Screen.width * 0.27f, Screen.height * 0.65f, Screen.width * 0.15f, Screen.width * 0.15f), " ", CarSelectMenu.customStyles [7])) {
							levelsel_bool = false;
					Load();
							Application.LoadLevel ("Level 3");
					if (PlayerPrefs.GetString ("Sound Status") == "True") {
						GetComponent<AudioSource> ().PlayOneShot (btn_click, 20);
					}

				}
			}
			if (PlayerPrefs.GetInt ("level4") == 0) {
				GUI.Box (new Rect (Screen.width * 0.53f, Screen.height * 0.65f, Screen.width * 0.15f, Screen.width * 0.15f), string.Empty,CarSelectMenu.customStyles [8]);
				GUI.Box (new Rect (Screen.width * 0.53f, Screen.height * 0.65f, Screen.width * 0.15f, Screen.width * 0.15f), string.Empty,CarSelectMenu.customStyles [10]);
			} else {
					if (GUI.Button (new Rect (Screen.width * 0.53f, Screen.height * 0.65f, Screen.width * 0.15f, Screen.width * 0.15f), " ", CarSelectMenu.customStyles [8])) {
							levelsel_bool = false;
					Load();
							Application.LoadLevel ("Level 4");
					if (PlayerPrefs.GetString ("Sound Status") == "True") {
						GetComponent<AudioSource> ().PlayOneShot (btn_click, 20);
					}
				}
			}
			if (PlayerPrefs.GetInt ("level5") == 0) {
				GUI.Box (new Rect (Screen.width * 0.78f, Screen.height * 0.65f, Screen.width * 0.15f, Screen.width * 0.15f), string.Empty,CarSelectMenu.customStyles [9]);
				GUI.Box (new Rect (Screen.width * 0.78f, Screen.height * 0.65f, Screen.width * 0.15f, Screen.width * 0.15f), string.Empty,CarSelectMenu.customStyles [10]);
			} else {
					if (GUI.Button (new Rect (Screen.width * 0.78f, Screen.height * 0.65f, Screen.width * 0.15f, Screen.width * 0.15f), " ", CarSelectMenu.customStyles [9])) {
							levelsel_bool = false;
					Load();
						Application.LoadLevel ("level 5");
					if (PlayerPrefs.GetString ("Sound Status") == "True") {
						GetComponent<AudioSource> ().PlayOneShot (btn_click, 20);
					}
				}
			}
			// Back button on a level page. It returns to the mode chooser without loading a scene.
			if (GUI.Button (new Rect (Screen.width * 0f, Screen.height * 0.8f, Screen.width * 0.18f, Screen.width * 0.07f), " ", CarSelectMenu.customStyles[4])) {
				levelsel_bool = true;
				timemode_bool = false;
				rallymode_bool = false;
				if(PlayerPrefs.GetString ("Sound Status") == "True")
				{
					GetComponent<AudioSource> ().PlayOneShot (btn_click, 20);
				}
			}
		}
		
		// Rally page. It uses the time page layout with styles 11 to 15, scenes "Level 6" to
		// "Level 10", and unlock keys level7 to level10.
		if (rallymode_bool) {
			GUI.DrawTexture (new Rect (0, 0, Screen.width, Screen.height), levelselection);
			if (GUI.Button (new Rect (Screen.width * 0.4f, Screen.height * 0.3f, Screen.width * 0.15f, Screen.width * 0.15f), " ",CarSelectMenu.customStyles [11])) {
					levelsel_bool = false;
				Load();
					Application.LoadLevel ("Level 6");
				if (PlayerPrefs.GetString ("Sound Status") == "True") {
					GetComponent<AudioSource> ().PlayOneShot (btn_click, 20);
				}
			}
			// As on the time page, an unset or zero level7 key leaves this slot as the locked
			// overlay.
			if (PlayerPrefs.GetInt ("level7") == 0) {
				GUI.Box (new Rect (Screen.width * 0.65f, Screen.height * 0.3f, Screen.width * 0.15f, Screen.width * 0.15f), string.Empty,CarSelectMenu.customStyles [12]);
				GUI.Box (new Rect (Screen.width * 0.65f, Screen.height * 0.3f, Screen.width * 0.15f, Screen.width * 0.15f), string.Empty,CarSelectMenu.customStyles [10]);
			} else {
					if (GUI.Button (new Rect (Screen.width * 0.65f, Screen.height * 0.3f, Screen.width * 0.15f, Screen.width * 0.15f), " ", CarSelectMenu.customStyles [12])) {
							levelsel_bool = false;
					Load();
							Application.LoadLevel ("Level 7");
					if (PlayerPrefs.GetString ("Sound Status") == "True") {
						GetComponent<AudioSource> ().PlayOneShot (btn_click, 20);
					}
				}
			}
			if (PlayerPrefs.GetInt ("level8") == 0) {
				GUI.Box (new Rect (Screen.width * 0.27f, Screen.height * 0.65f, Screen.width * 0.15f, Screen.width * 0.15f), string.Empty,CarSelectMenu.customStyles [13]);
				GUI.Box (new Rect (Screen.width * 0.27f, Screen.height * 0.65f, Screen.width * 0.15f, Screen.width * 0.15f), string.Empty,CarSelectMenu.customStyles [10]);
			} else {
					if (GUI.Button (new Rect (Screen.width * 0.27f, Screen.height * 0.65f, Screen.width * 0.15f, Screen.width * 0.15f), " ", CarSelectMenu.customStyles [13])) {
							levelsel_bool = false;
					Load();
							Application.LoadLevel ("Level 8");
					if (PlayerPrefs.GetString ("Sound Status") == "True") {
						GetComponent<AudioSource> ().PlayOneShot (btn_click, 20);
					}

				}
			}
			if (PlayerPrefs.GetInt ("level9") == 0) {
				GUI.Box (new Rect (Screen.width * 0.53f, Screen.height * 0.65f, Screen.width * 0.15f, Screen.width * 0.15f), string.Empty,CarSelectMenu.customStyles [14]);
				GUI.Box (new Rect (Screen.width * 0.53f, Screen.height * 0.65f, Screen.width * 0.15f, Screen.width * 0.15f), string.Empty,CarSelectMenu.customStyles [10]);
			} else {
				if (GUI.Button (new Rect (Screen.width * 0.53f, Screen.height * 0.65f, Screen.width * 0.15f, Screen.width * 0.15f), " ", CarSelectMenu.customStyles [14])) {
						levelsel_bool = false;
					Load();
					Application.LoadLevel ("Level 9");
					if (PlayerPrefs.GetString ("Sound Status") == "True") {
						GetComponent<AudioSource> ().PlayOneShot (btn_click, 20);
					}
				}
			}
			if (PlayerPrefs.GetInt ("level10") == 0) {
				GUI.Box (new Rect (Screen.width * 0.78f, Screen.height * 0.65f, Screen.width * 0.15f, Screen.width * 0.15f), string.Empty,CarSelectMenu.customStyles [15]);
				GUI.Box (new Rect (Screen.width * 0.78f, Screen.height * 0.65f, Screen.width * 0.15f, Screen.width * 0.15f), string.Empty,CarSelectMenu.customStyles [10]);
			} else {
				if (GUI.Button (new Rect (Screen.width * 0.78f, Screen.height * 0.65f, Screen.width * 0.15f, Screen.width * 0.15f), " ", CarSelectMenu.customStyles [15])) {
						levelsel_bool = false;
					Load();
					Application.LoadLevel ("Level 10");
					if (PlayerPrefs.GetString ("Sound Status") == "True") {
						GetComponent<AudioSource> ().PlayOneShot (btn_click, 20);
					}
				}
			}
			// This page's back button clears the time and rally flags and sets the mode chooser
			// flag again.
			if (GUI.Button (new Rect (Screen.width * 0f, Screen.height * 0.8f, Screen.width * 0.18f, Screen.width * 0.07f), " ",CarSelectMenu.customStyles[4])) {
				levelsel_bool = true;
				timemode_bool = false;
				rallymode_bool = false;
				if(PlayerPrefs.GetString ("Sound Status") == "True")
				{
					GetComponent<AudioSource> ().PlayOneShot (btn_click, 20);
				}
			}
		}
		
		// City page. It uses the same layout with styles 16 to 20, scenes "Level 11" to "Level
		// 15", and unlock keys level12 to level15.
		if (citymode_bool) {
			GUI.DrawTexture (new Rect (0, 0, Screen.width, Screen.height), levelselection);
			if (GUI.Button (new Rect (Screen.width * 0.4f, Screen.height * 0.3f, Screen.width * 0.15f, Screen.width * 0.15f), " ",CarSelectMenu.customStyles [16])) {
					levelsel_bool = false;
				Load();
					Application.LoadLevel ("Level 11");
				if (PlayerPrefs.GetString ("Sound Status") == "True") {
					GetComponent<AudioSource> ().PlayOneShot (btn_click, 20);
				}
			}
			if (PlayerPrefs.GetInt ("level12") == 0) {
				GUI.Box (new Rect (Screen.width * 0.65f, Screen.height * 0.3f, Screen.width * 0.15f, Screen.width * 0.15f), string.Empty,CarSelectMenu.customStyles [17]);
				GUI.Box (new Rect (Screen.width * 0.65f, Screen.height * 0.3f, Screen.width * 0.15f, Screen.width * 0.15f), string.Empty,CarSelectMenu.customStyles [10]);
			} else {
					if (GUI.Button (new Rect (Screen.width * 0.65f, Screen.height * 0.3f, Screen.width * 0.15f, Screen.width * 0.15f), " ", CarSelectMenu.customStyles [17])) {
							levelsel_bool = false;
					Load();
							Application.LoadLevel ("Level 12");
					if (PlayerPrefs.GetString ("Sound Status") == "True") {
						GetComponent<AudioSource> ().PlayOneShot (btn_click, 20);
					}
				}
			}
			if (PlayerPrefs.GetInt ("level13") == 0) {
				GUI.Box (new Rect (Screen.width * 0.27f, Screen.height * 0.65f, Screen.width * 0.15f, Screen.width * 0.15f), string.Empty,CarSelectMenu.customStyles [18]);
				GUI.Box (new Rect (Screen.width * 0.27f, Screen.height * 0.65f, Screen.width * 0.15f, Screen.width * 0.15f), string.Empty,CarSelectMenu.customStyles [10]);
			} else {
					if (GUI.Button (new Rect (Screen.width * 0.27f, Screen.height * 0.65f, Screen.width * 0.15f, Screen.width * 0.15f), " ", CarSelectMenu.customStyles [18])) {
							levelsel_bool = false;
					Load();
							Application.LoadLevel ("Level 13");
					if (PlayerPrefs.GetString ("Sound Status") == "True") {
						GetComponent<AudioSource> ().PlayOneShot (btn_click, 20);
					}
				}
			}
			if (PlayerPrefs.GetInt ("level14") == 0) {
				GUI.Box (new Rect (Screen.width * 0.53f, Screen.height * 0.65f, Screen.width * 0.15f, Screen.width * 0.15f), string.Empty,CarSelectMenu.customStyles [19]);
				GUI.Box (new Rect (Screen.width * 0.53f, Screen.height * 0.65f, Screen.width * 0.15f, Screen.width * 0.15f), string.Empty,CarSelectMenu.customStyles [10]);
			} else {
					if (GUI.Button (new Rect (Screen.width * 0.53f, Screen.height * 0.65f, Screen.width * 0.15f, Screen.width * 0.15f), " ", CarSelectMenu.customStyles [19])) {
							levelsel_bool = false;
					Load();
					Application.LoadLevel ("Level 14");
					if (PlayerPrefs.GetString ("Sound Status") == "True") {
						GetComponent<AudioSource> ().PlayOneShot (btn_click, 20);
					}
				}
			}
			if (PlayerPrefs.GetInt ("level15") == 0) {
				GUI.Box (new Rect (Screen.width * 0.78f, Screen.height * 0.65f, Screen.width * 0.15f, Screen.width * 0.15f), string.Empty,CarSelectMenu.customStyles [20]);
				GUI.Box (new Rect (Screen.width * 0.78f, Screen.height * 0.65f, Screen.width * 0.15f, Screen.width * 0.15f), string.Empty,CarSelectMenu.customStyles [10]);
			} else {
				if (GUI.Button (new Rect (Screen.width * 0.78f, Screen.height * 0.65f, Screen.width * 0.15f, Screen.width * 0.15f), " ", CarSelectMenu.customStyles [20])) {
						levelsel_bool = false;
					Load();
						Application.LoadLevel ("Level 15");
					if (PlayerPrefs.GetString ("Sound Status") == "True") {
						GetComponent<AudioSource> ().PlayOneShot (btn_click, 20);

					}
				}
			}
			// Unlike the other two back buttons, this one also clears citymode_bool directly.
			if (GUI.Button (new Rect (Screen.width * 0f, Screen.height * 0.8f, Screen.width * 0.18f, Screen.width * 0.07f), " ",CarSelectMenu.customStyles[4])) {
				levelsel_bool = true;
				timemode_bool = false;
				rallymode_bool = false;
				citymode_bool = false;
				if(PlayerPrefs.GetString ("Sound Status") == "True")
				{
					GetComponent<AudioSource> ().PlayOneShot (btn_click, 20);
				}
			}
		}
	}
	/// <summary>
	/// Shows the large activity indicator. Every scene change in this class calls it just before
	/// Application.LoadLevel, so the indicator has already started when the load begins.
	/// </summary>
	void Load() {
		Handheld.SetActivityIndicatorStyle (AndroidActivityIndicatorStyle.Large);
		Handheld.StartActivityIndicator ();
	}
}
