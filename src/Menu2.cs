/*
 * Runs a main menu drawn with Unity's immediate-mode GUI: a sound toggle, a play button that loads
 * scene 1, two buttons that open web pages, and a quit confirmation panel. Awake caches the screen
 * size, and OnGUI sizes every control as fractions of it. Start takes the object's first two
 * AudioSource components, applies the saved SoundOn preference and then loads the menu textures.
 * Update reacts to Escape by closing the about view or toggling the quit panel, and OnGUI uses the
 * isQuit and isAbout flags to choose between the menu and the quit panel. Sound state persists in
 * PlayerPrefs as the string "True" or "False".
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class Menu2 : MonoBehaviour{

	private bool isPause = false;
	public GUIStyle missionBtn;  // assigned in inspector 
    
    public GUIStyle aboutStyle;
    public GUIStyle aboutHeading;
    public GUIStyle aboutButton;
    public GUIStyle texShare;
    public GUIStyle texApp;
    public GUIStyle texSoundOn;
    public GUIStyle texSoundOff;

    Texture texTitle;
    Texture about;
	Texture texBG;

	//quit
	Texture texQuitBG;

    public GUIStyle texQuit;
	public GUIStyle texNo;

	static public bool isPlay;
	static public bool isQuit;
	public bool isAbout;
    public bool isAboutPress;

    public GUISkin mySkin;
	


	public int playerHealth;

	/// <summary>
	/// SW and SH are set once in Awake, so controls keep the launch-time layout; for example, with
	/// a width of 1280 the play button starts at x = 0.355 * 1280 = 454.4.
	/// </summary>
	private float SW;
	private float SH;

    public AudioSource audio1;
    public AudioSource audio2;

    public virtual void Awake()
    {
        SW = Screen.width;
        SH = Screen.height;
    }

	// Use this for initialization
	public virtual void  Start (){

        // Indexes 0 and 1 require at least two AudioSource components on this object, and every
        // sound change plays or stops both together.
        audio1 = (AudioSource)GetComponents(typeof(AudioSource))[0];
        audio2 = (AudioSource)GetComponents(typeof(AudioSource))[1];

        // On a first run the key is missing and GetString returns an empty string, so sound starts
        // and "True" is stored. Execution then falls through to the else branch below, which plays
        // the sources again.
        if ((PlayerPrefs.GetString("SoundOn")==string.Empty)||(PlayerPrefs.GetString("SoundOn")==null))
        {
            audio1.Play();
            audio2.Play();
            PlayerPrefs.SetString("SoundOn", "True");
            PlayerPrefs.Save();
        }

        // Any stored value other than "False" counts as on and is rewritten as "True", and that
        // branch also resets AboutOn to "False".
        if (PlayerPrefs.GetString("SoundOn") == "False")
        {
            audio1.Stop();
            audio2.Stop();
            PlayerPrefs.SetString("SoundOn", "False");
            PlayerPrefs.Save();
        }
        else
        {
            audio1.Play();
            audio2.Play();
            PlayerPrefs.SetString("SoundOn", "True");
            PlayerPrefs.Save();
            PlayerPrefs.SetString("AboutOn", "False");
            PlayerPrefs.Save();
        }

        // isQuit is static and keeps its value across scene loads, so it is cleared here.
        isQuit = false;
        isAbout = false;
		LoadMyResources ();
	}

	// Update is called once per frame
	public virtual void Update (){
        // Escape first closes the about view if it is open. Otherwise it flips the quit panel, so
        // a second Escape hides the panel again.
        if (Input.GetKeyDown(KeyCode.Escape)){
            if(isAbout==true)
            {
                isAbout=false;
                isAboutPress = false;
            }
            else
                isQuit = !isQuit;
        }

	}// Update

	public virtual void OnGUI() { 
		GUI.skin = mySkin;
		// The menu is drawn only while neither the quit panel nor the about view is showing.
		if(!isQuit&&!isAbout){	
			GUI.DrawTexture(new Rect(SW*0.2f, SH*0.02f, SW*0.6f, SH*0.2f), texTitle);

            // The preference string is read on every GUI pass, so the button switches icon on the
            // next OnGUI call after a press.
            if (PlayerPrefs.GetString("SoundOn") == "True")
            {
                if (GUI.Button(new Rect(SW * 0.4f, SH * 0.6f, SW * 0.18f, SH * 0.11f), "", texSoundOn))
                {
                    audio1.Stop();
                    audio2.Stop();
                    PlayerPrefs.SetString("SoundOn", "False");
                    PlayerPrefs.Save();
                    // Turning sound off also calls AdManager.showAdMob, while turning it on does
                    // not.
                    AdManager.showAdMob();
                }
            }
            else
            {
                if (GUI.Button(new Rect(SW * 0.4f, SH * 0.6f, SW * 0.18f, SH * 0.11f), "", texSoundOff))
                {
                    audio1.Play();
                    audio2.Play();
                    PlayerPrefs.SetString("SoundOn", "True");
                    PlayerPrefs.Save();
                }
            }

			// The coroutine only starts the device activity indicator, and the scene with build
			// index 1 is then loaded directly in the same call.
			if (GUI.Button(new Rect(SW*0.355f, SH*0.35f, SW*0.28f, SH*0.13f),"",missionBtn)) {
                StartCoroutine(Load());
				Application.LoadLevel(1);
				isPlay = true;
			}

			if(GUI.Button(new Rect(SW*0.2f, SH*0.6f, SW*0.18f, SH*0.11f),"",texApp))
                Application.OpenURL("https://play.google.com/store/apps/developer?id=Northwind Interactive");


			if(GUI.Button(new Rect(SW*0.6f, SH*0.6f, SW*0.18f, SH*0.11f),"",texShare))
                Application.OpenURL("https://play.google.com/store/apps/details?id=com.northwindinteractive.commando.sniper.shooting.war.mission");
		}
		

		//Quit Panel********
		if (isQuit) {
			GUI.DrawTexture(new Rect(SW*0.2f, SH*0.2f, SW*0.6f, SH*0.6f),texQuitBG);
			// Both panel buttons sit at height SH*0.55, inside the panel that spans 0.2 to 0.8 of
			// the screen height.
			if(GUI.Button(new Rect(SW*0.30f, SH*0.25f+SH*0.3f, SW*0.175f, SH*0.13f),"",texQuit)){
				Application.Quit();
			}
			if(GUI.Button(new Rect(SW*0.55f, SH*0.25f+SH*0.3f, SW*0.175f, SH*0.13f),"",texNo)){
				isQuit = false;
			}
		}
		//*************************
	}// OnGUI

	// Load Resources	++++++++++++++++++++++++++++++++++
	public virtual void LoadMyResources() {		
        // These lines write into the GUIStyle objects assigned in the inspector, so those styles
        // must be assigned before Start runs.
        texShare.normal.background = (Texture2D)Resources.Load("texShare");
        texShare.hover.background = (Texture2D)Resources.Load("texShare1");
        texShare.active.background = (Texture2D)Resources.Load("texShare1");

        texTitle = (Texture)Resources.Load("texTitle",typeof(Texture));
        texQuitBG = (Texture)Resources.Load("texQuit",typeof(Texture));

		texQuit.normal.background = (Texture2D)Resources.Load("exit");
		texQuit.hover.background = (Texture2D)Resources.Load("exit-selector");
		texNo.normal.background = (Texture2D)Resources.Load("no");
		texNo.hover.background = (Texture2D)Resources.Load("no-selector");

	}// Load resources

	public virtual IEnumerator Load() {
        // The zero-second wait makes the coroutine finish on a later frame, and the indicator is
        // left running.
        Handheld.SetActivityIndicatorStyle(AndroidActivityIndicatorStyle.Large);
        Handheld.StartActivityIndicator();
        yield return new WaitForSeconds(0);
	}
}
