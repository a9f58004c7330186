using UnityEngine;

public class Menu : MonoBehaviour {
	
	
	public bool credit;
	public GUISkin mySkin;
	private bool isMainMenu = true;
	public bool isQuit;
	public bool Set_Bool;
	public bool isMainMenuHelp;
	public AudioClip btn_click;
	public GameObject musicOff;
	public  Texture creditPage;

	public bool  LoadAds;

	
	void Start () {
		PlayerPrefs.SetInt("HideBanner1",0);

		credit = false;
		if(PlayerPrefs.GetInt("my_music_start")==0){

			musicOff.SetActive (true);

		}


		if(PlayerPrefs.GetString ("Sound Status")=="False"){
			PlayerPrefs.SetString ("Sound Status", "False");
			PlayerPrefs.Save ();

		}else {
			
			
			PlayerPrefs.SetString ("Sound Status", "True");
			PlayerPrefs.Save ();
			
		}

	}
	
	// Update is called once per frame
	void Update ()
	{
		if (Input.GetKeyDown (KeyCode.Escape))
		{
			
			isQuit=!isQuit;
			if (PlayerPrefs.GetString ("Sound Status") == "True") {
				GetComponent<AudioSource>().PlayOneShot (btn_click, 20.0f);
			}

		}

		if(PlayerPrefs.GetInt("my_music")==0){
			
			musicOff.SetActive (true);
			
		} else{
			musicOff.SetActive (false);
		}
	}

	
	void OnGUI ()
	{
		GUI.Box (new Rect (Screen.width * 0f, Screen.height * 0f, Screen.width * 1f, Screen.height * 1f), "", mySkin.customStyles [1]);

		if (isQuit==false) {
			
			if (isMainMenu) {

				if (GUI.Button(new Rect(Screen.width * 0f, Screen.height * 0.15f, Screen.width * 0.25f, Screen.height * 0.18f), "", mySkin.customStyles [2])) {
					PlayerPrefs.SetInt("HideBanner1",1);
					Load();
					Application.LoadLevel("LevelSelection");
					if (PlayerPrefs.GetString ("Sound Status") == "True") {
						GetComponent<AudioSource>().PlayOneShot (btn_click, 20.0f);
					}
				}
				
			

				if (GUI.Button(new Rect(Screen.width * 0f, Screen.height * 0.36f, Screen.width * 0.29f, Screen.height * 0.18f), "", mySkin.customStyles [5])) {//MoreGameButton

					Application.OpenURL("https://play.google.com/store/apps/dev?id=0000000000000000000");
					if (PlayerPrefs.GetString ("Sound Status") == "True") {
						GetComponent<AudioSource>().PlayOneShot (btn_click, 20.0f);
					}

				}

				if (GUI.Button(new Rect(Screen.width * 0f, Screen.height * 0.57f, Screen.width * 0.33f, Screen.height * 0.18f), "", mySkin.customStyles [4])) {
					
					Application.OpenURL("http://www.facebook.com/sharer/sharer.php?u=https://play.google.com/store/apps/details?id=com.example.trucks&hl=en");
					if (PlayerPrefs.GetString ("Sound Status") == "True") {
						GetComponent<AudioSource>().PlayOneShot (btn_click, 20.0f);
					}
				}

				if (PlayerPrefs.GetString ("Music On")=="True")
				{
					if (GUI.Button(new Rect(Screen.width * 0.8f, Screen.height * 0.1f, Screen.width * 0.08f, Screen.width * 0.08f), "", mySkin.customStyles [8])) {
						//Music Off
						PlayerPrefs.SetString ("Music On", "False");
						PlayerPrefs.Save ();
						musicOff.SetActive (true);
						PlayerPrefs.SetInt("Music",0);
						PlayerPrefs.Save();
						PlayerPrefs.SetInt("my_music", 0);
						PlayerPrefs.Save();

						if (PlayerPrefs.GetString ("Sound Status") == "True") {
							GetComponent<AudioSource>().PlayOneShot (btn_click, 20.0f);
						}
						
					}
				} else {
					if (GUI.Button(new Rect(Screen.width * 0.8f, Screen.height * 0.1f, Screen.width * 0.08f, Screen.width * 0.08f), "", mySkin.customStyles [9])) {
						//Music On
						PlayerPrefs.SetString ("Music On", "True");
						PlayerPrefs.Save ();
						musicOff.SetActive (false);
						PlayerPrefs.SetInt("Music",1);
						PlayerPrefs.Save();
						PlayerPrefs.SetInt("my_music", 1);
						PlayerPrefs.Save();
						if (PlayerPrefs.GetString ("Sound Status") == "True") {
							GetComponent<AudioSource>().PlayOneShot (btn_click, 20.0f);
						}
						
					}

				}


				if (PlayerPrefs.GetString ("Sound Status")=="True")
				{
					if (GUI.Button(new Rect(Screen.width * 0.9f, Screen.height * 0.1f, Screen.width * 0.08f, Screen.width * 0.08f), "", mySkin.customStyles [10]))
					{
						//Sound Off
						
						
						PlayerPrefs.SetString ("Sound Status", "False");
						PlayerPrefs.Save ();
						if (PlayerPrefs.GetString ("Sound Status") == "True") {
							GetComponent<AudioSource>().PlayOneShot (btn_click, 20.0f);
						}
						
					}
				} else {
					
					if (GUI.Button(new Rect(Screen.width * 0.9f, Screen.height * 0.1f, Screen.width * 0.08f, Screen.width * 0.08f), "", mySkin.customStyles [11]))
					{
						//Sound On
						
						
						PlayerPrefs.SetString ("Sound Status", "True");
						PlayerPrefs.Save ();
						if (PlayerPrefs.GetString ("Sound Status") == "True") {
							GetComponent<AudioSource>().PlayOneShot (btn_click, 20.0f);
						}
						
					}
				}
				
			}
			
			
			
			if (credit == true) {
				
				GUI.DrawTexture (new Rect (0, 0,Screen.width,Screen.height), creditPage);
				if (Input.anyKeyDown) {
					
					credit = false;
					isMainMenu = true;
						if (PlayerPrefs.GetString ("Sound Status") == "True") {
							GetComponent<AudioSource>().PlayOneShot (btn_click, 20.0f);
						}
					
				}
			}
			
  } else{

			GUI.Box (new Rect (Screen.width * 0f, Screen.height * 0f, Screen.width * 1f, Screen.height * 1f), "", mySkin.customStyles [14]);
			
			
			if(GUI.Button (new Rect(Screen.width*0.3f,Screen.height*0.75f,Screen.width*0.22f,Screen.height*0.18f),"",mySkin.customStyles[15]))
			{
							Application.Quit();
				if (PlayerPrefs.GetString ("Sound Status") == "True") {
					GetComponent<AudioSource>().PlayOneShot (btn_click, 20.0f);
				}   	
			}
			
			if(GUI.Button (new Rect(Screen.width*0.6f,Screen.height*0.75f,Screen.width*0.22f,Screen.height*0.18f),"",mySkin.customStyles[16]))
			{
				isQuit=false;
				if (PlayerPrefs.GetString ("Sound Status") == "True") {
					GetComponent<AudioSource>().PlayOneShot (btn_click, 20.0f);
				}
			}
			
		}

	}

	void Load()
	{
		#if UNITY_IOS || UNITY_ANDROID
		Handheld.SetActivityIndicatorStyle (AndroidActivityIndicatorStyle.Large);
		Handheld.StartActivityIndicator ();
		#endif
	}
}
