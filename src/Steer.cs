/*
 * Holds empty start and end handlers for left and right steering; none of them changes anything.
 */
using UnityEngine;

public class Steer : MonoBehaviour
{

	void Start ()
	{	}

	public void RightSteerStart() {
	}
	
	public void RightSteerEnd() {
	
	}
	
	public void LeftSteerStart() {

	}
	
	public void LeftSteerEnd() {
		
	}
	
}
