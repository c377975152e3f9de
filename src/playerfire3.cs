/*
 * Shows a level-clear screen once e1, e2 and e3 are all destroyed or unassigned, as OnGUI checks
 * each GUI pass. When all three are gone, it disables the FPS controllers and gun handling and
 * pauses time with Time.timeScale 0. It then draws the full-screen texture and shows one
 * interstitial. Three buttons load scene 0, reload the current scene, or load scene 4. The clear
 * is stored under the level2cleared key in PlayerPrefs.
 */
using UnityEngine;
using System.Collections;

public class playerfire3 : MonoBehaviour {
	
	public admob_CallAdd adCall;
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

float SW = Screen.width;
float SH = Screen.height;
	// Use this for initialization
void Start () {
	// adCheck stays true until the first interstitial, limiting the ad to once per component
	// lifetime.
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
	// A destroyed Unity object compares as false here, like null.
	if(!e1 && !e2 && !e3)
	{
			
		fpsController.enabled=false;
		fpsInputController.enabled=false;
		gunHandle.enabled=false;
		Time.timeScale=0;
		print ("Equal Zero");
		goToNext=true;
		GUI.DrawTexture(new Rect(SW*0,SH*0,SW*1,SH*1), levelClear);
		
		if(adCheck){
			adCall.ShowInterstitial();
			adCheck=false;
		}
		
	

		if(GUI.Button(new Rect(SW*0.7f,SH*0.55f,SW*0.12f,SH*0.17f), "", gameCleardSkin.customStyles[2])){
			
			if(PlayerPrefs.GetString("SoundOn")=="True")gameObject.audio.PlayOneShot(buttonClick,2);
			Load ();
			Application.LoadLevel(0);
		}
			
		if(GUI.Button(new Rect(SW*0.2f,SH*0.55f,SW*0.12f,SH*0.17f), "", gameCleardSkin.customStyles[1])){
			
			if(PlayerPrefs.GetString("SoundOn")=="True")gameObject.audio.PlayOneShot(buttonClick,2);	
			Application.LoadLevel(Application.loadedLevel);
		}
		
		// On 1280x720 this button sits at x 576, y 324, sized 281.6 by 158.4.
		if(GUI.Button(new Rect(SW*0.45f,SH*0.45f,SW*0.22f,SH*0.22f), "", gameCleardSkin.customStyles[0])){
			
			// Click sound needs the stored string to be exactly "True" and an AudioSource on this
			// object.
			if(PlayerPrefs.GetString("SoundOn")=="True")gameObject.audio.PlayOneShot(buttonClick,2);
			Load();
			Application.LoadLevel(4);		
		}
		// Written and saved on every GUI pass while cleared; zombieCollectionActive below also
		// grows each pass.
		PlayerPrefs.SetString("level2cleared", "true");
		PlayerPrefs.Save();
		print("level 1 comleted");
		zombieCollectionActive++;
	}
	// Set every pass, cleared or not.
	isLevel2=true;
}
}
