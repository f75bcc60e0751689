/*
 * On start, shows only the objective for the saved Level, counting from 1. The barrier is shown
 * only from level 5 upward.
 */
using UnityEngine;

public class LevelObjectivesManager : MonoBehaviour
{
	public GameObject[] Level_Objectives;
	public GameObject[] CarPositions;
	public GameObject Barrior;
	
	void Awake ()
	{
	}
	
	void Start ()
	{
		
		Debug.Log (PlayerPrefs.GetInt("Level"));
		for(int i= 0;i<Level_Objectives.Length;i++){
			
			Level_Objectives[i].gameObject.SetActive(false);
			// Level must lie between 1 and Level_Objectives.Length. A missing key gives 0 and an
			// index of -1.
			Level_Objectives[PlayerPrefs.GetInt("Level")-1].SetActive(true);
			Debug.Log (Level_Objectives[PlayerPrefs.GetInt("Level")-1] + "+++");
		}
		
		if(PlayerPrefs.GetInt ("Level")==1 || PlayerPrefs.GetInt ("Level")==2 || PlayerPrefs.GetInt ("Level")==3 || PlayerPrefs.GetInt ("Level")==4){
				Barrior.SetActive(false);
			}else{
				Barrior.SetActive(true);
			}
	}
}
