/*
 * When the bike hits an object tagged "traffic" or "Animals", calls Pause on that object's hoMove,
 * stops its Animation and sends LevelFailed to GameController.
 */
using UnityEngine;
using System;

public class TrafficCollision : MonoBehaviour
{
	bool delay=true;
	
	void Start ()
	{
		delay=true;
	}

	void OnCollisionEnter (Collision col)
	{

		if (col.gameObject.tag.Equals("traffic") || col.gameObject.tag.Equals("Animals")) {

				col.gameObject.GetComponent<hoMove>().Pause ();
				col.gameObject.GetComponent<Animation>().Stop();
				Debug.Log ("Traffic"+col.gameObject.name);
				GameObject.Find ("GameController").GetComponent<GameController> ().SendMessage ("LevelFailed");
					if(delay){
						delay=false;
					}
		}
		
	}

	void OnCollisionExit (Collision col)
	{
	}
}
