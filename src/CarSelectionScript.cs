/*
 * Runs a car-selection screen: SelectNext and SelectPrev move an index through CarSelectionCamra
 * and keep only the current entry active. PlayBtn saves that entry's name to PlayerPrefs, shows
 * Loading_image, and then loads LevelSelection after a delay. Awake preloads an interstitial ad,
 * and the mode buttons set public static flags.
 */
using UnityEngine;
using System.Collections;

public class CarSelectionScript : MonoBehaviour
{
	public static bool UseAccel;
	public static bool UseSteerr;
	public GameObject[] CarSelectionCamra;
	int CurrentcarIndex;

	public GameObject Loading_image;

	void Awake ()
	{
		AdNetwork.PreLoad_AdMobInterstitial ();
	}
	// Use this for initialization
	void Start ()
	{
		// Start resets the index to 0 but does not activate entry 0.
		CurrentcarIndex = 0;
	}
	public	void SelectNext ()
	{
		CurrentcarIndex++;

		// Past the last entry the index wraps: with three entries, stepping from 2 gives 3, so all
		// entries are deactivated and entry 0 is activated again.
		if (CurrentcarIndex < CarSelectionCamra.Length) {
			CarSelectionCamra [CurrentcarIndex].gameObject.SetActive (true);
			CarSelectionCamra [CurrentcarIndex - 1].gameObject.SetActive (false);
		} else {

			for (int i=0; i<CarSelectionCamra.Length; i++) {
				CarSelectionCamra [i].gameObject.SetActive (false);
			}
			CurrentcarIndex = 0;
			CarSelectionCamra [CurrentcarIndex].gameObject.SetActive (true);
		}

	}
	public	void SelectPrev ()
	{

		// Going back does not wrap, so nothing changes at index 0.
		if (CurrentcarIndex > 0) {
			CurrentcarIndex--;
			CarSelectionCamra [CurrentcarIndex].gameObject.SetActive (true);
			CarSelectionCamra [CurrentcarIndex + 1].gameObject.SetActive (false);
			Debug.Log ("jhghjk" + CurrentcarIndex);
		}

	}
	public	void PlayBtn ()
	{
		Debug.Log ("selectedvehicle" + CarSelectionCamra [CurrentcarIndex].gameObject.name);
		// The stored value is the active entry's GameObject name, not its index.
		PlayerPrefs.SetString ("SelectedCArs", CarSelectionCamra [CurrentcarIndex].gameObject.name);
		PlayerPrefs.Save ();

		Loading_image.SetActive (true);
		if (Application.platform == RuntimePlatform.Android || Application.platform == RuntimePlatform.IPhonePlayer) {
			AdNetwork.hideAdmob ();
		}
		StartCoroutine (delayAds());
	}
	IEnumerator delayAds ()
	{
		// Ads are called only on Android or iOS, but this wait runs on every platform before the
		// scene loads.
		yield return new WaitForSeconds (0.6f);
		if (Application.platform == RuntimePlatform.Android || Application.platform == RuntimePlatform.IPhonePlayer) {
			AdNetwork.showAdMobInterstitial ();
		}
	

		Application.LoadLevel ("LevelSelection");
	}
	public	void Goes_Free_Mode ()
	{
		Application.LoadLevel ("LevelSelection");
		Loading_image.SetActive (true);
		UseSteerr = true;


	}
	public	void Goes_Career_Mode ()
	{
		UseAccel = true;
		Application.LoadLevel ("LevelSelection");
		Loading_image.SetActive (true);
	}
	public	void Goes_Butten ()
	{
		Application.LoadLevel ("LevelSelection");
		Loading_image.SetActive (true);
	}

	public	void Back_Btn ()
	{
		Application.LoadLevel ("MAinMenu");

	}

}
