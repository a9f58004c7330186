/*
 * Remembers what the player's trigger last touched and, each frame while still inside it, reacts
 * according to that object's tag. Most pickup tags play a sound if "Sound Status" is "True",
 * destroy the object and set a matching public flag. The finish and level-complete tags only set
 * their flag. Nothing here clears the flags after Start.
 */
using UnityEngine;

public class Playertrigger : MonoBehaviour

{
	
	public AudioClip Pickup_sound;
	public AudioClip CoinPick_sound;
	public AudioClip win_sound;
	public bool nitro_bool;
	public bool nitro_bool_big;
	public bool fuel_bool;
	public bool big_fuel_bool;
	public bool gravity_bool;
	public bool destroy_bool;
	public bool finish_bool;
	public bool mission_bool;
	public bool destroyrock_bool;
	public bool coin_bool;
	private int c;
	/// <summary>
	/// Set on entering any trigger and cleared on leaving one; object_pick is not cleared on exit.
	/// </summary>
	private bool inTrigger;
	public GameObject object_pick;

	// Use this for initialization
	void Start ()
	{
		nitro_bool = false;
		fuel_bool=false;
		big_fuel_bool=false;
		gravity_bool = false;
		finish_bool= false;
		mission_bool= false;
		nitro_bool_big = false;
		destroy_bool=false;
		destroyrock_bool=false;
		coin_bool=false;
	}
	
	// Update is called once per frame
	void Update ()
	{

		// The null check skips a pickup destroyed on an earlier frame, because Unity's equality
		// treats a destroyed object as null, so each pickup is handled once.
		if (inTrigger && object_pick != null) {

			switch (object_pick.tag) {



			case "NitroBox":

				if (PlayerPrefs.GetString ("Sound Status") == "True") {
					GetComponent<AudioSource> ().PlayOneShot (Pickup_sound, 5.0f);
				}

				Destroy (object_pick.gameObject);

				nitro_bool = true;
				break;


			case "FuelBox":

				if (PlayerPrefs.GetString ("Sound Status") == "True") {
					GetComponent<AudioSource> ().PlayOneShot (Pickup_sound, 5.0f);
				}

				Destroy (object_pick.gameObject);

				fuel_bool = true;
				break;


			case "BigFuelBox":

				if (PlayerPrefs.GetString ("Sound Status") == "True") {
					GetComponent<AudioSource> ().PlayOneShot (Pickup_sound, 5.0f);
				}
				Destroy (object_pick.gameObject);
				big_fuel_bool = true;
				break;
			case "DestroyBox":
				
				if (PlayerPrefs.GetString ("Sound Status") == "True") {
					GetComponent<AudioSource> ().PlayOneShot (Pickup_sound, 5.0f);
				}
				Destroy (object_pick.gameObject);
				destroy_bool = true;
				break;
		
			case "DestroyRock":
				
				if (PlayerPrefs.GetString ("Sound Status") == "True") {
					GetComponent<AudioSource> ().PlayOneShot (Pickup_sound, 5.0f);
				}
				Destroy (object_pick.gameObject);
				destroyrock_bool = true;
				break;
		
			// Not destroyed, so this case and LevelComplete set their flag again every frame while
			// the player stays inside.
			case "Fnishline":

				finish_bool = true;
				break;
	
			case "Coin":

				if (PlayerPrefs.GetString ("Sound Status") == "True") {
					GetComponent<AudioSource> ().PlayOneShot (CoinPick_sound, 1.0f);
				}
				Destroy (object_pick.gameObject);
				coin_bool=true;
				break;


			case "LevelComplete":
				mission_bool= true;
				break;
			default:
				break;
			}
		}
	}
	/// <summary>
	/// Entering another trigger replaces object_pick, so only the most recently entered object is
	/// processed.
	/// </summary>
	void OnTriggerEnter (Collider other)
	{
	
 		inTrigger = true;
		object_pick = other.gameObject;
	}
	void OnTriggerExit (Collider other)
	{
	 	
		inTrigger = false;
	}
}
