/*
 * Draws a level-select screen with Unity's immediate-mode GUI: a full-screen background, a menu
 * button that loads scene 0, and level buttons that load scenes 2, 3 and 4. The level 2 and level
 * 3 buttons unlock from the PlayerPrefs strings "level1cleared" and "level2cleared". Until then a
 * locked texture is drawn in the same spot. Each working button plays a click if sound is on,
 * starts the Android activity indicator through Load, then loads its scene.
 */
using UnityEngine;
using System.Collections;

public class SelectLevel : MonoBehaviour
{
	public admob_CallAdd adCall;

	public AudioClip buttonClick;

	public Texture menu;
	public Texture BG;
	public Texture title;
	public Texture levelTitle;

	public Texture level1;
	public Texture level2;
	public Texture level2Locked;
	public Texture level3Locked;
	public Texture level3;
	public Texture level4;
	public Texture levellocked5;
	public Texture levellocked6;

	public GUISkin gamelevelsSkins;

	/// <summary>
	/// Screen size is read once, when the component is created, and every button rect is a fraction
	/// of it; on a 1920x1080 screen the level 1 button sits at x 38.4, y 712.8 with size 576x648.
	/// </summary>
	private float SW = Screen.width;
	private float SH = Screen.height;

	void Start () 
	{
	}
	
	IEnumerator WaitOneSecond() {
		yield return new WaitForSeconds(1);
	}

	void Load()
	{

		// The style is set before the indicator starts so that the indicator uses the large
		// spinner.
		Handheld.SetActivityIndicatorStyle (AndroidActivityIndicatorStyle.Large);

		Handheld.StartActivityIndicator ();

		WaitOneSecond ();

	}




	void Update()
	{

	}
	void OnGUI ()
	{
		// Every button below uses the skin's first custom style.
		GUI.skin = gamelevelsSkins;

		GUI.DrawTexture (new Rect (0, 0, SW , SH ), BG);
		
		if (GUI.Button (new Rect (SW * 0.03f, SH * 0.06f, SW * 0.2f, SH * 0.2f), menu, gamelevelsSkins.customStyles [0])) {
			// The click sounds only when the stored string is exactly "True"; a missing key gives
			// an empty string, so no sound plays.
			if (PlayerPrefs.GetString("SoundOn") == "True"){
				audio.PlayOneShot (buttonClick,2f);
			}

			Load ();
			Application.LoadLevel (0);
			}

		if (GUI.Button (new Rect (SW * 0.02f, SH * 0.66f, SW * 0.3f, SH * 0.6f),level1, gamelevelsSkins.customStyles [0])) 
		{
			if (PlayerPrefs.GetString("SoundOn") == "True"){
				audio.PlayOneShot (buttonClick,2f);
			}
			Load ();
			Application.LoadLevel (2);
		}
		// The unlock check needs exactly lowercase "true"; any other value, or a missing key,
		// shows the locked button instead.
		if(PlayerPrefs.GetString("level1cleared")=="true")
		{
		if (GUI.Button (new Rect (SW * 0.2f, SH * 0.34f, SW * 0.3f , SH * 0.6f),level2, gamelevelsSkins.customStyles[0])) 
			
		{
				if (PlayerPrefs.GetString("SoundOn") == "True"){
			audio.PlayOneShot(buttonClick,2f);
				}
				Load();
				Application.LoadLevel(3);
		}

		}

		else 
		{
			// Same rect as the unlocked button, so the locked texture takes its place, and a click
			// on it does nothing.
			if (GUI.Button (new Rect (SW * 0.2f, SH * 0.34f, SW * 0.3f , SH * 0.6f),level2Locked, gamelevelsSkins.customStyles[0])) 
				
			{
				
			}
			
		}

		if(PlayerPrefs.GetString("level2cleared")=="true")
			{
				if (GUI.Button (new Rect (SW * 0.35f, SH * 0.03f, SW * 0.3f , SH * 0.6f),level3, gamelevelsSkins.customStyles[0])) 
				{
				if (PlayerPrefs.GetString("SoundOn") == "True"){
				audio.PlayOneShot(buttonClick,2f);
				}
				Load();
				Application.LoadLevel(4);
		}
		}

		else 
		{
			if (GUI.Button (new Rect (SW * 0.35f, SH * 0.03f, SW * 0.3f , SH * 0.6f),level3Locked, gamelevelsSkins.customStyles[0])) 
				
			{
				
			}
			
		}




		// These three buttons are always drawn, and clicking them does nothing.
		if (GUI.Button (new Rect (SW * 0.35f, SH * 0.68f, SW * 0.3f, SH * 0.6f), level4, gamelevelsSkins.customStyles [0])) 
		{

		}

		if (GUI.Button (new Rect (SW * 0.54f, SH * 0.35f, SW * 0.3f, SH * 0.6f), levellocked5, gamelevelsSkins.customStyles [0])) 
		{
			
		}

		if (GUI.Button (new Rect (SW * 0.68f, SH * 0.04f, SW * 0.3f, SH * 0.6f), levellocked6, gamelevelsSkins.customStyles [0])) 
		{
			
		}
		
	}


		
}
