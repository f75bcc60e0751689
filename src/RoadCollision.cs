/*
 * Sits on road or hazard colliders. The first Cargo hit from each object counts and shrinks
 * LifeObject along x by a step that depends on the level. The level fails when the hit count
 * reaches the level's limit or the bar leaves its range. A collider named "WaterOcean" fails the
 * level as soon as the car touches it.
 */
using UnityEngine;

public class RoadCollision  : MonoBehaviour {


	int counter;
	float Scalevalue;
	int CounterValue;
	public GameObject LifeObject;

	void Start () {
	counter=0;
		CounterValue=0;
	// For each level, the step times the hit limit is about 1. For example, level 5 gives 4 × 0.25
	// = 1.0 and level 1 gives 7 × 0.14 = 0.98. Outside 1–10 both stay 0, so the first Cargo hit
	// meets the limit.
	switch(PlayerPrefs.GetInt("Level")){
		case 5 :
				Scalevalue+=-0.25f;
				CounterValue=4;
		break;
		case 2 :
			Scalevalue+=-0.2f;
		CounterValue=5;
		break;
		case 1 :
			Scalevalue+=-0.14f;
		CounterValue=7;
		break;
		case 7 :
			Scalevalue+=-0.14f;
		CounterValue=7;
		break;
		case 10 :
			Scalevalue+=-0.14f;
		CounterValue=7;
		break;
		case 3 :
			Scalevalue+=-0.16f;
		CounterValue=6;
		break;
		case 4 :
			Scalevalue+=-0.2f;
		CounterValue=5;
		break;
		case 6 :
			Scalevalue+=-0.2f;
		CounterValue=5;
		break;
		case 8 :
			Scalevalue+=-0.16f;
		CounterValue=6;
		break;
		case 9 :
			Scalevalue+=-0.2f;
		CounterValue=5;
		break;
	}
	}




	void Update(){
		// This check runs every frame, so LevelFailed is sent again each frame while the bar's
		// x-scale stays under 0.1.
		if(LifeObject.transform.localScale.x <0.1 || LifeObject.transform.localScale.x==2.980232E-08){
			Debug.Log("trrrrrrr");
		GameObject.Find("GameController").GetComponent<GameController>().SendMessage("LevelFailed");}
	}

	void OnCollisionEnter (Collision col)
	{

	if(col.gameObject.tag.Equals("car") && this.gameObject.name.Equals("WaterOcean")){
		Debug.Log("bike-----");
		GameObject.Find("GameController").GetComponent<GameController>().SendMessage("LevelFailedWater");
	}

		if (col.gameObject.tag == "Cargo") {
			counter++;
			// The cargo is retagged so that later contacts with the same object are not counted
			// again.
			col.gameObject.tag="UnTagged";
		
			col.gameObject.GetComponent<Renderer>().enabled=false;
			if(LifeObject.transform.localScale.x>0){
				LifeObject.transform.localScale+=new Vector3(Scalevalue,0,0);
			}
			Debug.Log ("collide" + counter);
				if (counter >= CounterValue) {
				GameObject.Find ("GameController").GetComponent<GameController> ().SendMessage ("LevelFailed");
			} 
			// An x-scale above 1 also counts as a failure.
			if(LifeObject.transform.localScale.x<=0 || (LifeObject.transform.localScale.x>1 || LifeObject.transform.localScale.x==2.980232E-08)){
				Debug.Log("trrrrrrr");
				GameObject.Find("GameController").GetComponent<GameController>().SendMessage("LevelFailed");
			}
		}

	}

}
