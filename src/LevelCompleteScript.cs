/*
 * Shows the result screen after a level, using the "LevelEnd" and "timeUp" values stored before
 * the scene load. On a win it may unlock the next level. A rate dialog covers the result panel on
 * each visit until the player taps Yes once. Button handlers play a click sound on the main camera
 * and then change scene or open a link.
 */
using UnityEngine;
using System;

public class LevelCompleteScript : MonoBehaviour
{
	public AudioClip clickSound;
	public GameObject homeButton,RefreshButton,NextButton,RateDialog,RateDialogYesButton,RateDialogNoButton;
	public GameObject overText,CompleteText,dialogue;
	public GameObject TimesUptext;
	public GameObject Loading;

	void Awake ()
	{
	}

	void Start ()
	{
		
		// Only the Yes handler stores "rate", so tapping No hides the dialog for this visit alone.
		if(PlayerPrefs.GetInt("rate")==1){
			RateDialog.SetActive(false);
			dialogue.SetActive(true);
		}else{
			RateDialog.SetActive(true);
			dialogue.SetActive(false);
		}
		
	if(PlayerPrefs.GetString("LevelEnd").Equals("GameOver")){
			overText.SetActive(true);
			CompleteText.SetActive(false);
			NextButton.SetActive(false);
			
			// Timer sets "timeUp" to 0 at the start of each level and to 1 when the clock runs
			// out.
			if(PlayerPrefs.GetInt("timeUp")==1){
				TimesUptext.SetActive(true);
			}
		}
		else{
			overText.SetActive(false);
			TimesUptext.SetActive(false);
			CompleteText.SetActive(true);
			NextButton.SetActive(true);
				
			// The unlock advances only when the finished level is the highest one unlocked, so
			// replaying an earlier level changes nothing. For example, an unlock value of 4 with
			// Level 4 becomes 5. The value never goes past 10.
			if(PlayerPrefs.GetInt("unlocking_no_pref")==PlayerPrefs.GetInt("Level")){

					if(PlayerPrefs.GetInt("unlocking_no_pref")<=9){
					PlayerPrefs.SetInt("unlocking_no_pref",PlayerPrefs.GetInt("unlocking_no_pref")+1);
					PlayerPrefs.Save();

					}else{
					PlayerPrefs.SetInt("unlocking_no_pref",10);
					}
			}
		}
	
		Debug.Log ("pref" + PlayerPrefs.GetInt("Level"));
	}

	void Update ()
	{}

	public void homeButton_OnClickListener ()
	{
		Camera.main.GetComponent<AudioSource>().PlayOneShot(clickSound);
		// The loading panel is switched on before the scene load begins.
		this.Loading.SetActive(true);
		Application.LoadLevel("Home");
	
	}
	public void RefreshButton_OnClickListener ()
	{
		Camera.main.GetComponent<AudioSource>().PlayOneShot(clickSound);
		this.Loading.SetActive(true);
		Application.LoadLevel("GamePlay");
	}
	public void NextButton_OnClickListener ()
	{
		Camera.main.GetComponent<AudioSource>().PlayOneShot(clickSound);
		Application.LoadLevel("LevelSelection");
	}
	
	public void RateDialogYesButton_YesButton_OnClickListener ()
	{
		Camera.main.GetComponent<AudioSource>().PlayOneShot(clickSound);
		Application.OpenURL (AdNetwork.rateUsLink());
		PlayerPrefs.SetInt("rate",1);
		PlayerPrefs.Save();
		RateDialog.SetActive(false);
		dialogue.SetActive(true);
	}
	public void RateDialogNoButton_NoButton_OnClickListener ()
	{
		Camera.main.GetComponent<AudioSource>().PlayOneShot(clickSound);
		RateDialog.SetActive(false);
		dialogue.SetActive(true);
	}

	//=========pop_up button Click Handler===========
	public void PopUpButton()
	{
		Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.app");
		
	}
}
