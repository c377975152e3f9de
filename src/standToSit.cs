    using UnityEngine;

/// <summary>
/// Plays the sit animation once on the first frame after Start.
/// </summary>
public class standToSit : MonoBehaviour
{
		
	public AnimationClip sit;
	/// <summary>
	/// Set once this object has played the sit animation; Start resets it.
	/// </summary>
	public bool isanim=false;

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
