/*
 * Shows a level-clear screen once e1, e2 and e3 are all destroyed or unassigned. OnGUI checks them
 * on every GUI pass. When all three are gone, it turns off player control and sets Time.timeScale
 * to 0. It then draws the full-screen texture, shows one interstitial ad, and offers three
 * buttons: load scene 0, reload the current scene, or load scene 4. It also records the clear in
 * PlayerPrefs.
 */
using UnityEngine;
using System.Collections;

public class playerfire2 : MonoBehaviour {
	
	public admob_CallAdd adCall;
	/// <summary>
	/// True from Start until the first interstitial, so the ad shows once although OnGUI runs
	/// several times per frame.
	/// </summary>
	bool adCheck;
	public GameObject zombieCollection;
	public Texture levelClear;
	public GameObject e1;
	public GameObject e2;
	public GameObject e3;
	public GameObject e4;
	public GameObject e5;
	public GameObject e6;
	public GameObject e8;
	public GameObject e9;
	public GameObject e11;
	public GameObject e12;
	

	public AudioClip buttonClick;
	public int zombieCollectionActive;
	public static bool isLevel2;
	public static bool isLevel2Cleared=false;
	public static bool goToNext=false;
public GUISkin gameCleardSkin;
public FPSController fpsController;
public FPSInputController fpsInputController;
public GunHanddle gunHandle;

/// <summary>
/// Captured once at creation; e.g. on 1280x720 the right button sits at x 896, y 396, sized 153.6
/// by 122.4.
/// </summary>
float SW = Screen.width;
float SH = Screen.height;
	// Use this for initialization
void Start () {
	adCheck=true;
goToNext=false;
	isLevel2=false;
	
}
IEnumerator WaitOneSecond () {
        yield return new WaitForSeconds(1);
    }
void Load(){
        Handheld.SetActivityIndicatorStyle (AndroidActivityIndicatorStyle.Large);
        Handheld.StartActivityIndicator();
        WaitOneSecond();
    }

void Update () {

}

void OnGUI()
{
	GUI.skin=gameCleardSkin;
	// A destroyed Unity object tests false here just as null does.
	if(!e1 && !e2 && !e3)
	{
			
		fpsController.enabled=false;
		fpsInputController.enabled=false;
		gunHandle.enabled=false;
		// Gameplay freezes, but OnGUI keeps running, so the buttons still respond.
		Time.timeScale=0;
		print ("Equal Zero");
		goToNext=true;
		GUI.DrawTexture(new Rect(SW*0,SH*0,SW*1,SH*1), levelClear);
		if(adCheck){
			adCall.ShowInterstitial();
			adCheck=false;
		}
	

		if(GUI.Button(new Rect(SW*0.7f,SH*0.55f,SW*0.12f,SH*0.17f), "", gameCleardSkin.customStyles[2])){
			
			// Sound plays only when the stored string is exactly "True".
			if(PlayerPrefs.GetString("SoundOn")=="True")gameObject.audio.PlayOneShot(buttonClick,2);
			Load ();
			Application.LoadLevel(0);
		}
			
		if(GUI.Button(new Rect(SW*0.2f,SH*0.55f,SW*0.12f,SH*0.17f), "", gameCleardSkin.customStyles[1])){
			
			if(PlayerPrefs.GetString("SoundOn")=="True")gameObject.audio.PlayOneShot(buttonClick,2);	
			Application.LoadLevel(Application.loadedLevel);
		}
		
		if(GUI.Button(new Rect(SW*0.45f,SH*0.45f,SW*0.3f,SH*0.3f), "", gameCleardSkin.customStyles[0])){
			
			if(PlayerPrefs.GetString("SoundOn")=="True")gameObject.audio.PlayOneShot(buttonClick,2);
			Load();
			Application.LoadLevel(4);		
		}
		// Written and saved on every GUI pass while the screen is shown.
		PlayerPrefs.SetString("level2cleared", "true");
		PlayerPrefs.Save();
		print("level 1 comleted");
		zombieCollectionActive++;
	}
	// Set on every pass, whether or not the level is cleared.
	isLevel2=true;
}
}
