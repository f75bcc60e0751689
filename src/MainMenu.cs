/*
 * Handles the main menu buttons. Each handler plays a click sound, then starts the game, opens the
 * more-apps link, sends feedback mail or closes the exit dialog. Play shows the loading panel and
 * loads LevelSelection after a short wait.
 */
using UnityEngine;
using System.Collections;

public class MainMenu : MonoBehaviour
{
	public AudioClip clickSound;
	public GameObject exitDialog;
	public GameObject loading_;
	
	void Awake ()
	{
	
	}


	void Start ()
	{}

	public void PlayButton_OnClickListener ()
	{
		Camera.main.GetComponent<AudioSource>().PlayOneShot(clickSound);
		AdNetwork.Game_Over_Pause_Ads();


		
		// The coroutine waits 0.4 s before the interstitial call and the level load. The loading
		// panel, enabled in the same frame, can render first.
		StartCoroutine(delay());
		loading_.SetActive(true);

	}
	IEnumerator delay(){
		yield return new WaitForSeconds(0.4f);
		AdNetwork.Show_Interstitials_Iron_nd_AdMob();

		Application.LoadLevel ("LevelSelection");
	}
	public void MoreButton_OnClickListener ()
	{
		Camera.main.GetComponent<AudioSource>().PlayOneShot(clickSound);
		Application.OpenURL (AdNetwork.moreAppsLink());

	}
	public void FeedbackButton_OnClickListener ()
	{
		Camera.main.GetComponent<AudioSource>().PlayOneShot(clickSound);
		SendFeedbackMail ();
	}

	/// <summary>
	/// Application.Quit has no effect in the editor.
	/// </summary>
	public void Exit_YesButton_OnClickListener ()
	{
		Camera.main.GetComponent<AudioSource>().PlayOneShot(clickSound);
		Application.Quit ();
	}

	public void Exit_NoButton_OnClickListener ()
	{
		Camera.main.GetComponent<AudioSource>().PlayOneShot(clickSound);
		exitDialog.SetActive (false);
	}

	public void SendFeedbackMail ()
	{
		Application.OpenURL ("mailto:feedback@studio.example?subject=Feedback");
	}
	public void Privacy ()
	{
		Application.OpenURL ("http://studio.example/privacy.html");
	}

}
