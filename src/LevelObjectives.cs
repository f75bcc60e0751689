/*
 * Handles trigger volumes that the car drives into. An object named "BarriorInside" picks a
 * follow-up target from NextLevels_BArrior for levels 5 to 10. Entering it reveals that target and
 * opens the gates. Entering an objective with no target ends the level: the marker is hidden, the
 * bike's Rigidbody is frozen and GameController receives LevelCompleted.
 */
using UnityEngine;
using System;
using UnityEngine.UI;

public class LevelObjectives : MonoBehaviour
{	GameObject NextTarget;
	public GameObject[] NextLevels_BArrior;

	
	void Start ()
	{
	if(this.gameObject.name.Equals("BarriorInside")){

			if(PlayerPrefs.GetInt("Level")==5){
				// The array index is Level minus 5, so the array needs six entries. For any other
				// level NextTarget stays null, and the object then acts as a final goal.
				NextTarget=NextLevels_BArrior[0];
			}else if(PlayerPrefs.GetInt("Level")==6){
				NextTarget=NextLevels_BArrior[1];
			}else if(PlayerPrefs.GetInt("Level")==7){
				NextTarget=NextLevels_BArrior[2];
			}else if(PlayerPrefs.GetInt("Level")==8){
				NextTarget=NextLevels_BArrior[3];
			}else if(PlayerPrefs.GetInt("Level")==9){
				NextTarget=NextLevels_BArrior[4];
			}else if(PlayerPrefs.GetInt("Level")==10){
				NextTarget=NextLevels_BArrior[5];
			}
		}
	}
	void Update (){}

	void OnTriggerEnter (Collider col){

	if (col.gameObject.tag=="car") {
			if(NextTarget!=null){
				NextTarget.SetActive(true);
	if(this.gameObject.name.Equals("BarriorInside")){
				// Turning off the trigger collider stops this gate sequence from running a second
				// time.
				this.gameObject.GetComponent<BoxCollider>().enabled=false;
				GameObject.Find("gate1").GetComponent<Animation>().Play();
				GameObject.Find("gate2").GetComponent<Animation>().Play();
				GameObject.Find("barrior").GetComponent<BoxCollider>().enabled=false;
				this.gameObject.transform.GetChild (0).gameObject.SetActive (false);
				}

			}else{
			if(this.gameObject.name.Equals("Sphere")){
				this.gameObject.GetComponent<SphereCollider>().enabled=false;
				}
				this.gameObject.GetComponent<Renderer>().enabled=false;
				this.gameObject.transform.GetChild (0).gameObject.SetActive (false);
				// A kinematic Rigidbody stops the bike's physics while the completion delay runs.
				col.GetComponentInParent<Rigidbody> ().isKinematic = true;
				GameObject.Find ("GameController").GetComponent<GameController> ().SendMessage ("LevelCompleted");
			}
		}
	}

	void OnTriggerExit (Collider col){
	}
}
