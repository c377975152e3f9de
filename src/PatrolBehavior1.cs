/*
 * An empty script; Program puts it on e4 beside PatrolBehavior and patrollActivator.
 */
using UnityEngine;

public class PatrolBehavior1 : MonoBehaviour
{
}
