/*
 * Each Update stores whether Fire1 is held into the shared static isFire.
 */
using UnityEngine;

public class FPSInputController : MonoBehaviour
{
	public static bool isFire;

	void Update()
	{
		isFire = Input.GetButton("Fire1");
	}
}
