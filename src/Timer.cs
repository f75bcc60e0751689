/*
 * Counts down a per-level time limit on this object's Text component. It clears "LevelEnd" and
 * "timeUp" at the start. At 0 : 0 it stores a loss and sends TimesUp to GameController.
 */
using UnityEngine;
using UnityEngine.UI;
public class Timer : MonoBehaviour
{

	float minutes, seconds, miliseconds;
	void Start ()
	{
		// Sets Time.timeScale back to 1 in case the previous scene left the game paused.
		Time.timeScale=1;
	PlayerPrefs.SetString("LevelEnd",string.Empty);
		PlayerPrefs.SetInt("timeUp",0);
		PlayerPrefs.Save();
	switch(PlayerPrefs.GetInt("Level").ToString()){
		case "1":
			minutes=2;
		break;
		case "2":
			minutes=3;
		break;
		case "3":
			minutes=3;
		break;
		case "4":
			minutes=4;
		break;
		case "5":
			minutes=4;
		break;
		case "6":
			minutes=5;
		break;
		case "7":
			minutes=5;
		break;
		case "8":
			minutes=5;
		break;
		case "9":
			minutes=5;
		break;
		case "10":
			minutes=5;
		break;
		}
	}

	void Update ()
	{



		// Milliseconds run from 100 down to 0 over each second of scaled time. At each rollover
		// one second is taken off, and a zero seconds value borrows a minute. For example, 2
		// minutes shows as "1 : 59" from the first frame.
		if (miliseconds <= 0) {
			if (seconds <= 0) {
				minutes--;
				seconds = 59;
			} else if (seconds >= 0) {
				seconds--;
			}
			miliseconds = 100;
		}

		miliseconds -= Time.deltaTime * 100;
		this.gameObject.GetComponent<Text>().text = string.Format ("{0} : {1}", minutes, seconds);
		if (minutes == 0 && seconds == 0) {
		
			PlayerPrefs.SetString("LevelEnd","GameOver");
			PlayerPrefs.SetInt("timeUp",1);
			PlayerPrefs.Save();
					GameObject.Find ("GameController").GetComponent<GameController>().SendMessage("TimesUp");
					
		}
	}
}
