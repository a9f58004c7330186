// The start: it does the engine's part that Unity's scenes and Inspector do, on the stand-in engine of
// stubs/UnityEngine. Each scene is built when it is loaded, with its objects, components and wired public fields;
// skins, textures and clips are blank placeholders (a style is known by its index, a clip by its name). The player
// loop runs at 60 frames a second of game time on typed commands, one a line (see README.md).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using UnityEngine;

/// <summary>
/// Maps a control's command word to its GUITexture. Only Control fills it, and Build empties it, so
/// the menu scenes have no controls to hold.
/// </summary>
public static class Game
{
	static Dictionary<string, GUITexture> controls = new Dictionary<string, GUITexture> ();
	/// <summary>
	/// Ended touches waiting for the next Step. Hold queues them after its last frame, so a release
	/// reaches the scripts one frame after the hold ends.
	/// </summary>
	static List<Touch> lifted = new List<Touch> ();
	/// <summary>
	/// The truck of the current level, or null in the menu scenes. A destroyed truck compares equal
	/// to null through Object's operator, so after a crash enter and exit answer "no truck here".
	/// </summary>
	static GameObject truck;
	/// <summary>
	/// The collider of the most recent enter. Exit sends it back, so an exit with no enter before
	/// it in the run sends null.
	/// </summary>
	static Collider entered;

	public static void Main ()
	{
		Run (Console.In, Console.Out);
	}

	/// <summary>
	/// Resets the engine's shared statics and the prefs, so each call starts from the menu with
	/// full time scale and volume. It then reads commands until input ends or the game quits, and
	/// flushes the reported events after each command.
	/// </summary>
	public static void Run (TextReader input, TextWriter output)
	{
		// The invariant culture keeps float parsing and printed numbers dot-decimal whatever the
		// machine's locale.
		CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
		// Level n sits at index n + 1, so Level 1 is scene 2 and Level 15 is scene 16.
		string[] levels = new string[17];
		levels [0] = "Menu";
		levels [1] = "LevelSelection";
		for (int i = 1; i <= 15; i++) {
			levels [i + 1] = "Level " + i;
		}
		Engine.levels = levels;
		Engine.build = Build;
		Engine.output = output;
		Engine.quit = false;
		lifted.Clear ();
		PlayerPrefs.values.Clear ();
		Time.timeScale = 1;
		AudioListener.volume = 1;
		Engine.Load (0);
		// This frame runs the menu's Start and draws its GUI before the first command is read.
		Step ();
		Engine.Flush ();
		string line;
		while (!Engine.quit && (line = input.ReadLine ()) != null) {
			try {
				Command (line.Split (' ', StringSplitOptions.RemoveEmptyEntries));
			} catch (Exception e) when (e is FormatException || e is OverflowException || e is IndexOutOfRangeException) {
				Say ("bad or missing number: " + line);
			}
			Engine.Flush ();
		}
	}

	static void Command (string[] words)
	{
		if (words.Length == 0) {
			return;
		}
		switch (words [0]) {
		case "frames":
			// Stops early once the game quits, so the frames left after a quit never run.
			for (int i = int.Parse (words [1]); i > 0 && !Engine.quit; i--) {
				Step ();
			}
			break;
		case "click":
			// Screen pixels, origin top left, as the GUI's rects are. The frame after shows the result.
			Engine.click = new Vector2 (float.Parse (words [1]), float.Parse (words [2]));
			// Frame clears the click after OnGUI, so a click that no button takes is dropped and
			// never reaches the second frame.
			Step ();
			Step ();
			break;
		case "key":
			if (words [1] != "Escape") {
				Say ("unknown key: " + words [1]);
				break;
			}
			// The key is down for one frame and released in the next, so GetKeyDown is true
			// exactly once.
			Engine.key = KeyCode.Escape;
			Step ();
			Engine.key = KeyCode.None;
			Step ();
			break;
		case "hold":
			Hold (words [1].Split (','), int.Parse (words [2]));
			break;
		case "enter":
		case "exit":
			if (truck == null) {
				Say ("no truck here");
				break;
			}
			if (words [0] == "enter") {
				// A fresh object tagged with the typed word stands in for the trigger, so "enter
				// Coin" gives tag Coin. Like every new GameObject it joins the scene until the
				// next load.
				GameObject trigger = new GameObject (words [1]);
				trigger.tag = words [1];
				entered = trigger.AddComponent<Collider> ();
				// Sent straight to every behaviour on the truck, between frames. The Step after it
				// lets the frame's scripts react and draw.
				truck.SendMessage ("OnTriggerEnter", entered);
			} else {
				truck.SendMessage ("OnTriggerExit", entered);
			}
			Step ();
			break;
		case "look":
			Look ();
			break;
		case "prefs":
			// The prefs are a SortedDictionary, so they print in sorted key order.
			foreach (KeyValuePair<string, object> pref in PlayerPrefs.values) {
				Say (pref.Key + " = " + pref.Value);
			}
			break;
		default:
			Say ("unknown command: " + words [0]);
			break;
		}
	}

	static void Say (string line)
	{
		Engine.output.WriteLine (line);
	}

	/// <summary>
	/// Touches held on the named controls for the given frames; they are lifted (Ended) in the next frame that runs.
	/// </summary>
	static void Hold (string[] names, int frames)
	{
		// Each touch sits at the centre of its control's inset: acc at 1110,30 with size 150 gives
		// 1185,105. An unknown name stops the command before any frame runs.
		List<Touch> held = new List<Touch> ();
		foreach (string name in names) {
			GUITexture control;
			if (!controls.TryGetValue (name, out control)) {
				Say ("no control " + name + " here");
				return;
			}
			Rect r = control.pixelInset;
			held.Add (new Touch { phase = TouchPhase.Stationary, position = new Vector2 (r.x + r.width / 2, r.y + r.height / 2) });
		}
		for (int i = 0; i < frames && !Engine.quit; i++) {
			Step (held.ToArray ());
		}
		// The Ended touches go out with whatever calls Step next, so a hold that follows also
		// carries them in its first frame.
		foreach (Touch t in held) {
			lifted.Add (new Touch { phase = TouchPhase.Ended, position = t.position });
		}
	}

	static void Step (params Touch[] held)
	{
		lifted.AddRange (held);
		// Any queued Ended touches join this frame's held ones, and the queue is emptied so each
		// release is seen in one frame only.
		Engine.touches = lifted.ToArray ();
		lifted.Clear ();
		Engine.Frame ();
		// Emptied after the frame, so a SendMessage from enter or exit finds no touches.
		Engine.touches = new Touch[0];
	}

	static void Look ()
	{
		Say ("scene " + Application.loadedLevel + " " + Application.loadedLevelName + ", time scale " + Time.timeScale + ", volume " + AudioListener.volume);
		foreach (string drawn in Engine.drawn) {
			Say ("gui " + drawn);
		}
		foreach (GameObject o in Engine.scene) {
			Renderer r = o.GetComponent<Renderer> ();
			Say ("object " + o.name + (o.activeSelf ? " active" : " inactive") + (r == null ? "" : r.enabled ? ", renderer on" : ", renderer off"));
		}
		if (truck != null) {
			Transform t = truck.transform;
			// For a turn about z alone the quaternion is (0, 0, sin(a/2), cos(a/2)), so atan2(z,
			// w) is half the angle in radians. Multiplying by 360/π gives degrees, and adding 360
			// then taking % 360 folds the result into 0 to 360: z = -0.7071, w = 0.7071 gives -90,
			// printed as 270.
			double angle = (Math.Atan2 (t.rotation.z, t.rotation.w) * 360 / Math.PI + 360) % 360;
			// Relies on the AudioSource that BuildLevel adds to the truck.
			Say ("truck x " + t.position.x.ToString ("0.00") + ", y " + t.position.y.ToString ("0.00") + ", angle " + angle.ToString ("0") + ", pitch " + truck.GetComponent<AudioSource> ().pitch.ToString ("0.00"));
		}
	}

	/// <summary>
	/// Engine.build calls this after Engine.Load has emptied the scene. Clearing controls and truck
	/// first keeps a menu scene from seeing the last level's.
	/// </summary>
	static void Build (int index)
	{
		controls.Clear ();
		truck = null;
		if (index == 0) {
			GameObject menuObject = new GameObject ("Menu");
			menuObject.AddComponent<AudioSource> ();
			Menu menu = menuObject.AddComponent<Menu> ();
			menu.mySkin = Skin ();
			menu.btn_click = Clip ("Click");
			menu.musicOff = new GameObject ("musicOff");
			menu.creditPage = new Texture { name = "creditPage" };
		} else if (index == 1) {
			GameObject selection = new GameObject ("LevelSelection");
			selection.AddComponent<AudioSource> ();
			Swapimg swap = selection.AddComponent<Swapimg> ();
			swap.CarSelectMenu = Skin ();
			swap.levelselection = new Texture { name = "levelselection" };
			swap.levelselection2 = new Texture { name = "levelselection2" };
			swap.btn_click = Clip ("Click");
		} else {
			// All fifteen levels get identical objects; only Application.loadedLevel tells them
			// apart.
			BuildLevel ();
		}
	}

	static void BuildLevel ()
	{
		GameObject manager = new GameObject ("GameManger");
		manager.AddComponent<AudioSource> ();
		GameManger gameManger = manager.AddComponent<GameManger> ();
		// The on-screen controls, in the touches' coordinates (origin bottom left).
		GUITexture acc = Control ("acc", "accelerate", 1110, 30);
		GUITexture brake = Control ("brake", "brake", 20, 30);
		GUITexture back = Control ("back", "backFlip", 190, 30);
		GUITexture front = Control ("front", "frontFlip", 940, 30);
		GUITexture nitro = Control ("nitro", "nitro", 1110, 200);
		GameObject music = new GameObject ("music");
		GameObject musicOff = new GameObject ("musicOff");
		// The music-off overlay and the low-fuel warning start hidden for the scripts to show.
		musicOff.SetActive (false);
		music.AddComponent<BackgroundMusic> ().musicOff = musicOff;
		GameObject fuelLess = new GameObject ("fuelLess");
		fuelLess.SetActive (false);
		GameObject lnitro = new GameObject ("lnitro");
		// The flames get Renderers so that look can print them as renderer on or off.
		lnitro.AddComponent<Renderer> ();
		GameObject rnitro = new GameObject ("rnitro");
		rnitro.AddComponent<Renderer> ();

		// Kept out of Engine.scene, so look lists only their Instantiate copies.
		GameObject explosion = Prefab ("explosion");
		GameObject wreck = Prefab ("wreck");
		GameObject wheelFL = Prefab ("wheelFL");
		GameObject wheelFR = Prefab ("wheelFR");
		GameObject wheelRL = Prefab ("wheelRL");
		GameObject wheelRR = Prefab ("wheelRR");
		// The explosion points stand where the truck starts.
		Transform point = new GameObject ("ExplosionPoint").transform;
		Transform pointFL = new GameObject ("ExplosionFLPoint").transform;
		Transform pointFR = new GameObject ("ExplosionFRPoint").transform;
		Transform pointRL = new GameObject ("ExplosionRLPoint").transform;
		Transform pointRR = new GameObject ("ExplosionRRPoint").transform;

		truck = new GameObject ("truck");
		// FindWithTag finds the truck by this tag. The mass of 1000 scales how fast the Vehicle2D
		// force moves it.
		truck.tag = "Truck1";
		truck.AddComponent<Rigidbody> ().mass = 1000;
		truck.AddComponent<Collider> ();
		AudioSource engine = truck.AddComponent<AudioSource> ();
		engine.clip = Clip ("Engine");
		Playertrigger trigger = truck.AddComponent<Playertrigger> ();
		trigger.Pickup_sound = Clip ("Pickup");
		trigger.CoinPick_sound = Clip ("Coin");
		trigger.win_sound = Clip ("Win");
		truck.AddComponent<Vehicle2D> ();
		V2DInputController input = truck.AddComponent<V2DInputController> ();
		input.ExplosionPrefab = explosion;
		input.truckPrefab = wreck;
		input.truckFLPrefab = wheelFL;
		input.truckFRPrefab = wheelFR;
		input.truckRLPrefab = wheelRL;
		input.truckRRPrefab = wheelRR;
		input.ExplosionPoint = point;
		input.ExplosionFLPoint = pointFL;
		input.ExplosionFRPoint = pointFR;
		input.ExplosionRLPoint = pointRL;
		input.ExplosionRRPoint = pointRR;
		input.lnitro = lnitro;
		input.rnitro = rnitro;
		input.NitroSound = Clip ("Nitro");
		input.Car = truck;
		input.BtnAcc = acc;
		input.BtnBreak = brake;
		input.frontFlip = front;
		input.backFlip = back;
		input.NOSApply = nitro;
		input.fuelLess = fuelLess;
		input.guiSkin = Skin ();
		input.buttonClick = Clip ("Click");
		input.truck = truck;
		input.trigger = trigger;
		// The chained assignments give both scripts the same control objects.
		input.accButton = gameManger.accButton = acc.gameObject;
		input.breakButton = gameManger.breakButton = brake.gameObject;
		input.leftButton = gameManger.leftButton = back.gameObject;
		input.rightButton = gameManger.rightButton = front.gameObject;
		input.Nosbutton = gameManger.Nosbutton = nitro.gameObject;
		input.musicOb = gameManger.musicOb = music;
		input.enginSound = engine.clip;
		input.gearRatio = new int[] { 20, 50, 110 };
		gameManger.guiSkin = Skin ();
		gameManger.buttonClick = Clip ("Click");
		gameManger.ExplosionSound = Clip ("Explosion");
	}

	static GUITexture Control (string word, string name, float x, float y)
	{
		GUITexture control = new GameObject (name).AddComponent<GUITexture> ();
		// The corner is bottom left and the size is 150 by 150 pixels. A later control with the
		// same word replaces the earlier one in controls.
		control.pixelInset = new Rect (x, y, 150, 150);
		controls [word] = control;
		return control;
	}

	// A prefab is an asset, not a scene object: a placeholder kept out of the scene.
	static GameObject Prefab (string name)
	{
		GameObject prefab = new GameObject (name);
		// The GameObject constructor always adds to the scene, so the prefab is taken out again.
		Engine.scene.Remove (prefab);
		return prefab;
	}

	static GUISkin Skin ()
	{
		GUISkin skin = new GUISkin ();
		// Each of the 21 styles is named by its index, 0 to 20, which is how the drawn GUI lines
		// name the style used.
		skin.customStyles = new GUIStyle[21];
		for (int i = 0; i < skin.customStyles.Length; i++) {
			skin.customStyles [i] = new GUIStyle { name = i.ToString () };
		}
		return skin;
	}

	static AudioClip Clip (string name)
	{
		// Only the name is set, and the sound reports print it.
		return new AudioClip { name = name };
	}
}
