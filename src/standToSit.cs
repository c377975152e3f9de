    using UnityEngine;

/// <summary>
/// Plays the sit animation once on the first frame after Start.
/// </summary>
public class standToSit : MonoBehaviour
{
		
	public AnimationClip sit;
	/// <summary>
	/// Static, so all instances share it; Start resets it.
	/// </summary>
	public static bool isanim=false;

	void Start ()
{
	isanim = false;	
	}

	void Update ()
{
	if(isanim == false)
	{
	
	animation.Play(sit.name);
	isanim = true;
	}
	}
}
