/*
 * Draws the main menu with immediate-mode GUI and switches among three screens: the main buttons,
 * a settings panel and an exit confirmation. Music and sound choices are stored in PlayerPrefs as
 * the strings "True" or "False". Start normalizes them, Update reads MusicOn every frame to enable
 * or disable the attached audio component, and the settings buttons flip the stored values. Escape
 * toggles the static isQuit flag, which OnGUI reads to show the exit screen in place of the main
 * buttons.
 */
using UnityEngine;
using System.Collections;
public class GameMenu : MonoBehaviour
{
	public admob_CallAdd adCall;
	bool isSettingClick;
	bool istexTryMe = true;
	bool closeDialog = true;
	/// <summary>
	/// Screen size is cached once; every GUI rectangle is a fraction of it, so SW * 0.4f on a
	/// 1280-pixel-wide screen puts a button at x = 512.
	/// </summary>
	float SW = Screen.width;
	float SH = Screen.height;
	Rect rectTryMe = new Rect(0, Screen.height - (Screen.height * 0.256f), (Screen.height * 0.256f), (Screen.height * 0.256f));
	public Texture musicOnText, musicOffText,texSoundOn,texSoundOff,exitBackground,MainBackgroung,MainBackgroung2;
	Texture texQuit;
	public Texture settingBackgroung, closebuttondialog;
	public GUISkin mySkin;
	/// <summary>
	/// Static, so it outlives this component and is shared by every instance; Update flips it on
	/// each Escape press.
	/// </summary>
	public static bool isQuit = false;
	bool soundSetting;
	AudioClip buttonClick;
	void Start(){
		Time.timeScale = 1;
		isSettingClick = false;
		adCall.ShowInterstitial();
		// Any stored value other than "False", including a missing key that reads back as empty,
		// is rewritten as "True", so music and sound default to on.
		if (PlayerPrefs.GetString ("MusicOn") == "False") {
			PlayerPrefs.SetString("MusicOn","False"); PlayerPrefs.Save();			
		} else {
			PlayerPrefs.SetString("MusicOn","True"); PlayerPrefs.Save();			
		}
		if (PlayerPrefs.GetString ("SoundOn") == "False") {
			PlayerPrefs.SetString("SoundOn","False"); PlayerPrefs.Save();			
		} else {
			PlayerPrefs.SetString("SoundOn","True"); PlayerPrefs.Save();			
		}
		LoadMyResources ();
	}
	void Update(){
		// Forces normal time every frame, so a timeScale of 0 left by another scene cannot stall
		// the menu.
		Time.timeScale = 1;
		if (Input.GetKeyDown (KeyCode.Escape))
			isQuit = !isQuit;
		// Only the exact strings "True" and "False" change the component; Start guarantees one of
		// them is stored.
		if (PlayerPrefs.GetString ("MusicOn") == "True")
			audio.enabled = true;
		if (PlayerPrefs.GetString ("MusicOn") == "False")
			audio.enabled = false;
	}
	void OnGUI(){
		GUI.skin = mySkin;
		GUI.DrawTexture (new Rect (SW * 0, SH * 0, SW * 1, SH * 1), MainBackgroung);

		if (isSettingClick) {
			GUI.DrawTexture (new Rect (SW * 0, SH * 0, SW * 1, SH * 1), settingBackgroung);
			// Each toggle draws the icon for the current state, and a click stores the opposite
			// value, which Update applies on the next frame.
			if (PlayerPrefs.GetString ("MusicOn") == "True") {
				if (GUI.Button(new Rect(SW * 0.4f, SH * 0.4f, SW * 0.12f, SH * 0.17f), musicOnText,mySkin.customStyles[0])) {					
					PlayerPrefs.SetString("MusicOn","False");
					PlayerPrefs.Save();
				}	
			}
			else if (GUI.Button(new Rect(SW * 0.4f, SH * 0.4f, SW * 0.12f, SH * 0.17f), musicOffText, mySkin.customStyles[0])) {
				audio.PlayOneShot(buttonClick, 2f);
				PlayerPrefs.SetString("MusicOn","True"); 
				PlayerPrefs.Save();
			}	

			if (PlayerPrefs.GetString ("SoundOn") == "True") {
				if (GUI.Button(new Rect(SW * 0.53f, SH * 0.4f, SW * 0.12f, SH * 0.17f), texSoundOn,mySkin.customStyles[0])) {					
					PlayerPrefs.SetString("SoundOn","False"); 
					PlayerPrefs.Save();
				}	
			}
			else if (GUI.Button(new Rect(SW * 0.53f, SH * 0.4f, SW * 0.12f, SH * 0.17f), texSoundOff,mySkin.customStyles[0])) {	
				audio.PlayOneShot(buttonClick, 2f);
				PlayerPrefs.SetString("SoundOn","True");
				PlayerPrefs.Save();
			}	
			if(closeDialog)
			if (GUI.Button(new Rect(SW * 0.03f, SH * 0.03f, SW * 0.12f, SH * 0.17f),string.Empty,mySkin.customStyles[5])) {	
				 isSettingClick =false;
			}

		}
		else{
		GUI.DrawTexture (new Rect (SW * 0.52f, SH *0.10f, SW * 0.3f, SH * 0.53f), MainBackgroung2);
		// While the settings panel is open this branch is skipped, so an Escape press there only
		// shows its effect after the panel closes.
		if (isQuit == false) {
			if (GUI.Button (new Rect (SW * 0.78f, SH * 0.57f, SW * 0.1f, SH * 0.15f), string.Empty, mySkin.customStyles [3])) {
				if (PlayerPrefs.GetString ("SoundOn") == "True") {
					audio.PlayOneShot (buttonClick, 2f);
				}
				isSettingClick = true;
			}
			if (GUI.Button (new Rect (SW * 0.78f, SH * 0.4f, SW * 0.1f, SH * 0.15f), string.Empty, mySkin.customStyles [1])) {
				if (PlayerPrefs.GetString ("SoundOn") == "True") {
					audio.PlayOneShot (buttonClick, 2f);
				}
				StartCoroutine (Load ());
				Application.LoadLevel (1);
			}
			if (GUI.Button (new Rect (SW * 0.78f, SH * 0.75f, SW * 0.1f, SH * 0.15f), string.Empty, mySkin.customStyles [2])) {
				if (PlayerPrefs.GetString ("SoundOn") == "True") {
					audio.PlayOneShot (buttonClick, 2f);
				}
				// The store page is opened only outside the Windows editor.
				if (Application.platform != RuntimePlatform.WindowsEditor) {
					Application.OpenURL ("https://play.google.com/store/search?q=examplestudio&hl=en");
				}
			}
		} 
		//To Exit the game
		else {
				GUI.DrawTexture (new Rect (SW * 0, SH * 0, SW * 1, SH * 1), exitBackground);
				if (GUI.Button (new Rect (SW * 0.4f, SH * 0.4f, SW * 0.12f, SH * 0.17f), string.Empty, mySkin.customStyles [4])) {
					if (PlayerPrefs.GetString ("SoundOn") == "True") {
						audio.PlayOneShot (buttonClick, 2f);
					}
					Application.Quit ();
				}	
				if (GUI.Button (new Rect (SW * 0.53f, SH * 0.4f, SW * 0.12f, SH * 0.17f), string.Empty, mySkin.customStyles [6])) {
					if (PlayerPrefs.GetString ("SoundOn") == "True") {
						audio.PlayOneShot (buttonClick, 2f);
					}
					// Clearing isQuit returns OnGUI to the main buttons on the next repaint.
					isQuit = false;
					print ("Yes button clicked");
				}	
		}	
	
		}//end of else isSetiingClick

	}

	void LoadMyResources(){
		buttonClick = Resources.Load<AudioClip>("buttonClick");
	}
	/// <summary>
	/// Starts the large handheld activity indicator, then yields once for zero seconds.
	/// </summary>
	IEnumerator Load(){
		Handheld.SetActivityIndicatorStyle(AndroidActivityIndicatorStyle.Large);
		Handheld.StartActivityIndicator();
		yield return new WaitForSeconds(0.0f);
	}

}
