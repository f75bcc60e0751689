/*
 * Applies the saved bike colour, runs the tutorial and objective dialogs, pauses and resumes play,
 * and shows the end-of-level dialog. Other scripts find the object named "GameController" and
 * reach these methods by SendMessage. Each crash, water, time-up or completion path hides the
 * gameplay UI and sets the dialog's text. It then waits, stores a "LevelEnd" result in PlayerPrefs
 * and loads the LevelComplete scene, which reads that result. Every scene change sets
 * Time.timeScale back to 1, because PauseAction sets it to 0 and that setting is global.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class GameController : MonoBehaviour
{
	public GameObject PauseDialogue;
	public GameObject Steering;
	public GameObject Race;
	public GameObject Brake,MAinCanvas,BikeCanvas,MapCam,ObjectiveDialogue;
	public GameObject HudCam,FailDialogue,Tutorial;
	int counter;
	public GameObject Moto_Body_Mat;
	public Texture Red; 
	public Texture Green;
	public Texture yellow;
	public Texture blue;
	public Texture orange;
	public Texture[] MotoHelmet;
	public GameObject Skinmesh_Moto;

	/// <summary>
	/// Added to the x-scale of the "Life" bar on each BikeFailure. From a scale of 1, three hits
	/// give 0.66, 0.32 and then -0.02.
	/// </summary>
	float LifeValue=-0.34f;

	void Awake () {
		
		// A missing key returns an empty string and no case matches, so the materials keep their
		// scene textures. The helmet index follows the order red, green, blue, orange, yellow, so
		// MotoHelmet needs at least five entries.
		switch(PlayerPrefs.GetString("SelectedCArs")){
		case "Motorcycle_red" : 
			Moto_Body_Mat.gameObject.GetComponent<Renderer>().materials [0].mainTexture=Red;
			Moto_Body_Mat.gameObject.GetComponent<Renderer>().materials [1].mainTexture=Red;
	Skinmesh_Moto.gameObject.GetComponent<Renderer>().materials [0].mainTexture=MotoHelmet[0];
			break;
		case "Motorcycle_green" :
			Moto_Body_Mat.gameObject.GetComponent<Renderer>().materials [0].mainTexture=Green;
			Moto_Body_Mat.gameObject.GetComponent<Renderer>().materials [1].mainTexture=Green;
	Skinmesh_Moto.gameObject.GetComponent<Renderer>().materials [0].mainTexture=MotoHelmet[1];
			break;
		case "Motorcycle_blue" :
			Moto_Body_Mat.gameObject.GetComponent<Renderer>().materials [0].mainTexture=blue;
			Moto_Body_Mat.gameObject.GetComponent<Renderer>().materials [1].mainTexture=blue;
	Skinmesh_Moto.gameObject.GetComponent<Renderer>().materials [0].mainTexture=MotoHelmet[2];
			break;
		case "Motorcycle_orange" :
			Moto_Body_Mat.gameObject.GetComponent<Renderer>().materials [0].mainTexture=orange;
			Moto_Body_Mat.gameObject.GetComponent<Renderer>().materials [1].mainTexture=orange;
	Skinmesh_Moto.gameObject.GetComponent<Renderer>().materials [0].mainTexture=MotoHelmet[3];
			break;
		case "Motorcycle_yellow" : 
			Moto_Body_Mat.gameObject.GetComponent<Renderer>().materials [0].mainTexture=yellow;
			Moto_Body_Mat.gameObject.GetComponent<Renderer>().materials [1].mainTexture=yellow;
	Skinmesh_Moto.gameObject.GetComponent<Renderer>().materials [0].mainTexture=MotoHelmet[4];
			break;
		}
	}


	void Start ()
	{
	// On the first run the flag is still 0, so the tutorial shows and the flag is saved. Every
	// later run goes straight to the objective dialog.
	if(PlayerPrefs.GetInt("tutorialz")==1){
			Tutorial.SetActive(false);
			ObjectiveDialogue.SetActive(true);
		}else{
			Tutorial.SetActive(true);
			ObjectiveDialogue.SetActive(false);
			PlayerPrefs.SetInt("tutorialz",1);
			PlayerPrefs.Save();
		}
	}

	void Update (){}

	public void TutorialCancel_Button_Click()
	{
		ObjectiveDialogue.SetActive(true);
		Tutorial.SetActive(false);

	}


	public void ObjectiveDialogueOk_Button_Click()
	{
		// The map camera and both gameplay canvases stay hidden until the player confirms the
		// objective.
		MapCam.SetActive(true);
		MAinCanvas.SetActive(true);
		BikeCanvas.SetActive(true);
		ObjectiveDialogue.SetActive(false);
	}

	public void LoadHome ()
	{
		Time.timeScale = 1;
		Application.LoadLevel ("Home");
	}

	public void Refresh ()
	{
		Time.timeScale = 1;
		Application.LoadLevel ("GamePlay");
	}

	public void Resume ()
	{
		Time.timeScale = 1;
		PauseDialogue.SetActive(false);
		BikeCanvas.SetActive(true);
	}
	public void PauseAction ()
	{
		// A timeScale of 0 stops physics, and scaled-time waits such as WaitForSeconds stall until
		// Resume or a scene load sets it back to 1.
		Time.timeScale = 0;
		BikeCanvas.SetActive(false);
		PauseDialogue.SetActive(true);
		AdNetwork.Game_Over_Pause_Ads();
	}

	public void LevelFailed ()
	{
		MAinCanvas.SetActive(false);
		BikeCanvas.SetActive(false);
		HudCam.SetActive(false);
		FailDialogue.SetActive(true);
		// Child 1 of FailDialogue must carry a Text component. All four end methods write their
		// message there.
		FailDialogue.transform.GetChild (1).GetComponent<Text> ().text = "You Crashed!!!";
	
		StartCoroutine(Delay());
	}

	public void LevelFailedWater ()
	{
		MAinCanvas.SetActive(false);
		BikeCanvas.SetActive(false);
		HudCam.SetActive(false);
		FailDialogue.SetActive(true);
		FailDialogue.transform.GetChild (1).GetComponent<Text> ().text = "You Failed!!!";
		StartCoroutine(Delay());
	}

	public void LevelCompleted ()
	{
		MAinCanvas.SetActive(false);
		BikeCanvas.SetActive(false);
		// Completion reuses the same dialog with different text and waits 4 seconds instead of 3.
		FailDialogue.SetActive(true);
		FailDialogue.transform.GetChild (1).GetComponent<Text> ().text = "Mission Completed.\nExcellent Rider!!!";
		
		StartCoroutine(LevelCompleteDelay());
	}
	public void TimesUp ()
	{
		MAinCanvas.SetActive(false);
		BikeCanvas.SetActive(false);
		FailDialogue.SetActive(true);
		FailDialogue.transform.GetChild (1).GetComponent<Text> ().text = "Time's Up";
		
		StartCoroutine(Delay());
	}
	public void BikeFailure()
	{
	
	
		// The life bar shrinks only while the main canvas is shown, but the counter below advances
		// on every call.
		if(MAinCanvas.activeSelf){
			GameObject.Find ("Life").transform.localScale+=new Vector3(LifeValue,0,0);
		}
	
		counter++;
		Debug.Log ("ccc" + counter);
		// Only the call that brings counter to exactly 3 triggers LevelFailed. Later calls pass it
		// by, and counter resets only when the scene reloads.
		if (counter == 3) {
			
			LevelFailed ();
		}
	}

	IEnumerator Delay(){

		yield return new WaitForSeconds(3f);
		// LevelCompleteScript treats "GameOver" as a loss and any other value as a win.
		PlayerPrefs.SetString("LevelEnd","GameOver");
		PlayerPrefs.Save();
		Application.LoadLevel("LevelComplete");
	}
	IEnumerator LevelCompleteDelay(){
		
		yield return new WaitForSeconds(4f);
		PlayerPrefs.SetString("LevelEnd","complete");
		PlayerPrefs.Save();
		Application.LoadLevel("LevelComplete");
	}
}
