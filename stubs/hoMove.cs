// Stand-in for the path mover hoMove of the Simple Waypoint System asset: a moving state that Pause stops.
using UnityEngine;

public class hoMove : MonoBehaviour
{
	public bool moving = true;

	public void Pause () => moving = false;
}
