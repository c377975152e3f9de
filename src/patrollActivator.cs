    using UnityEngine;

/// <summary>
/// Runs the first patrol until the player fires, then switches to the second for the rest of the
/// scene.
/// </summary>
public class patrollActivator : MonoBehaviour {
	public PatrolBehavior pat;
	public PatrolBehavior1 pat1;
	// Use this for initialization
	void Start () {
		
		pat.enabled=true;
		pat1.enabled=false;
	}
	
	// Update is called once per frame
	void Update () {
		// There is no switch back once isFire has been seen true.
		if(FPSInputController.isFire==true)
		{
		pat.enabled=false;
		pat1.enabled=true;
		}
		
}
}
