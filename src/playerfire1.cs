/*
 * Each GUI pass tests whether all five enemy objects are gone. Once they are, it stops player
 * movement and gun input, fills the screen with the clear texture and shows an interstitial ad
 * once. It then offers three buttons that load scene 0, reload the current scene or load scene 3,
 * and saves a level-cleared flag in PlayerPrefs.
 */
using UnityEngine;
using System.Collections;
using System.Text;

public class playerfire1 : MonoBehaviour {
	public admob_CallAdd adCall;
	private bool adCheck;
	private float SW = Screen.width; 
	private float SH = Screen.height;
	public static bool isLevel2Cleared = false;
	public GameObject zombieCollection;
	public Texture levelClear;
	public GameObject e1;
	public GameObject e2;
	public GameObject e3;
	public GameObject e4;
	public GameObject e5;
	public AudioClip buttonClick;
	public int zombieCollectionActive; 
	public static bool isLevel2;
	public static bool goToNext;
	public GUISkin gameCleardSkin;
	public FPSController fpsController;
	public FPSInputController fpsInputController;
	public GunHanddle gunHandle;
	void Start () {
		adCheck = true;
		goToNext = false;
		isLevel2 = false;
	}
	IEnumerator WaitOneSecond () {
		yield return new WaitForSeconds(1);
	}
	private void Load () {
		Handheld.SetActivityIndicatorStyle(AndroidActivityIndicatorStyle.Large);
		Handheld.StartActivityIndicator();
		WaitOneSecond();
	}
	void Update () {
	}

	void OnGUI () {
		GUI.skin = gameCleardSkin;
		// A destroyed GameObject tests as false through Unity's overloaded bool check, so
		// unassigned and destroyed enemies both count as gone.
		if (!e1 && !e2 && !e3 && !e4 && !e5) {
			fpsController.enabled = false;
			fpsInputController.enabled = false;
			gunHandle.enabled = false;
			 print("Equal Zero");
			goToNext = true;
			GUI.DrawTexture (new Rect (SW * 0,SH * 0, SW*1,SH*1),levelClear);
			 // OnGUI runs several times per frame, so adCheck makes the ad call happen only once
			 // per scene load.
			 if (adCheck) {
				adCall.ShowInterstitial();
				adCheck = false;
			}
			
			// Rects are fractions of the screen: with SW = 800 this button starts at x = 560 and
			// is 96 pixels wide.
			if (GUI.Button(new Rect(SW * 0.7f ,SH * 0.55f,SW * 0.12f, SH * 0.17f), string.Empty, gameCleardSkin.customStyles[2])) {
				if(PlayerPrefs.GetString("SoundOn") == "True")
				{
					audio.PlayOneShot(buttonClick, 2);
				}
				Load ();
				Application.LoadLevel (0);
			}
			if (GUI.Button(new Rect(SW * 0.2f ,SH * 0.55f,SW * 0.12f, SH * 0.17f), string.Empty, gameCleardSkin.customStyles[1])) {
				if(PlayerPrefs.GetString("SoundOn") == "True")
				{
					audio.PlayOneShot(buttonClick, 2);
				}
				Application.LoadLevel (Application.loadedLevel);
			}
			if (GUI.Button(new Rect(SW * 0.45f ,SH * 0.55f,SW * 0.28f, SH * 0.28f), string.Empty, gameCleardSkin.customStyles[0])) {
				if(PlayerPrefs.GetString("SoundOn") == "True")
				{
					audio.PlayOneShot(buttonClick, 2);
				}
				Load ();
				Application.LoadLevel (3);
			}
			// Runs on every GUI pass while the level is cleared, so the save repeats each time.
			PlayerPrefs.SetString("level1cleared", "true");
			PlayerPrefs.Save();
			print ("level 1 comleted");
			zombieCollectionActive++;
		}
		// Set on every GUI pass, whether or not the enemies are gone.
		isLevel2 = true;		
	}
}
