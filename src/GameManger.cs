using UnityEngine;
using GoogleMobileAds.Api;

public class GameManger : MonoBehaviour
{

	private bool mygameover;
	private bool gameover;
	public GUISkin guiSkin;
	private bool Master_Mind;
	public AudioClip buttonClick;
	public AudioClip ExplosionSound;
	public bool isPause_mc;
	GameObject truck;
	public bool isVolume;
	public bool death_ad=true;
	private InterstitialAd interstitial;
	public GameObject accButton;
	public GameObject breakButton;
	public GameObject leftButton;
	public GameObject rightButton;
	public GameObject Nosbutton;
	public GameObject musicOb;
	// Use this for initialization
	void Start ()
	{
		Time.timeScale = 1.0f;
		truck = GameObject.FindWithTag ("Truck1");

        // Initialize the Google Mobile Ads SDK.
        string appId = "YOUR_ADMOB_APP_ID";
		MobileAds.Initialize (appId);
		RequestInterstitial ();
	}

	private void RequestInterstitial()
	{
		#if UNITY_EDITOR
		string adUnitId = "unused";
		#elif UNITY_ANDROID
		string adUnitId = "YOUR_ADMOB_INTERSTITIAL_ID";
		#elif UNITY_IPHONE
		string adUnitId = "unexpected_platform";
		#else
		string adUnitId = "unexpected_platform";
		#endif
		// Create an interstitial.
		interstitial = new InterstitialAd(adUnitId);
		AdRequest request = new AdRequest.Builder().Build();
		// Load the interstitial with the request.
		interstitial.LoadAd(request);
	}
	
	// Update is called once per frame
	void Update ()
	{

		  if(truck==null && !gameover)
		{
			GetComponent<AudioSource>().PlayOneShot(ExplosionSound,2.0f);
			GetComponent<AudioSource>().Play();
			gameover=true;
		}

		if (gameover) {

			if (interstitial.IsLoaded ()) {
				interstitial.Show();
			}


			Invoke ("delay2", 2f);
			Invoke ("delay", 4f);
			
		}



		    if(isVolume==true)
			{
			   AudioListener.volume = 0.0f;
			}
			else{
			  AudioListener.volume = 0.4f;
			}

			if(isPause_mc==true){
			accButton.SetActive(false);
			breakButton.SetActive(false);
			leftButton.SetActive(false);
			rightButton.SetActive(false);
			Nosbutton.SetActive(false);
			} else{
			accButton.SetActive(true);
			breakButton.SetActive(true);
			leftButton.SetActive(true);
		    rightButton.SetActive(true);
		    Nosbutton.SetActive(true);
			}


	

	
	}
	void score ()
	{
		
	
	  
	}
	void delay2()
	{
	  isVolume=true;
	}
	void delay()
	{
	 isPause_mc=true;
	  mygameover=true;

	}

	void OnGUI ()
	{
		GUI.skin = guiSkin;
		
		if (mygameover)
		{
			GUI.Box (new Rect (Screen.width * 0f, Screen.height * 0f, Screen.width * 1f, Screen.height * 1f), "", guiSkin.customStyles [19]);
			if (GUI.Button(new Rect(Screen.width*0.44f,Screen.height*0.37f,Screen.width*0.25f,Screen.height*0.18f),("") ,guiSkin.customStyles[17])) 
				
			{
				Time.timeScale=1.0f;
				isPause_mc=false;
				isVolume=false;
				Application.LoadLevel(Application.loadedLevel);
				if (PlayerPrefs.GetString ("Sound Status") == "True") {
					GetComponent<AudioSource>().PlayOneShot (buttonClick, 20.0f);
				}
				mygameover=false;
			}

			if (GUI.Button(new Rect(Screen.width*0.44f,Screen.height*0.6f,Screen.width*0.25f,Screen.height*0.18f),("") ,guiSkin.customStyles[18]))
			{
				Time.timeScale=1.0f;
				isPause_mc=false;
				isVolume=false;
				AudioListener.volume = 0.4f;
				Application.LoadLevel(0);
				if (PlayerPrefs.GetString ("Sound Status") == "True") {
					GetComponent<AudioSource>().PlayOneShot (buttonClick, 20.0f);
				}
				mygameover=false;
					
			}

			if (mygameover) {
				Time.timeScale=0f;
			}
		
		}
	}
	

	
}
