/*
 * An empty script with no behaviour; Program adds it to the Player.
 */
using UnityEngine;

public class GunHanddle : MonoBehaviour
{
}
