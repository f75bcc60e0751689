using UnityEngine;

/// <summary>
/// Level-selection buttons. Writes the "Level" pref that the gameplay scripts read.
/// </summary>
public class LevelSelectionScript : MonoBehaviour
{
	public GameObject[] Locks;
	public GameObject Loading;

	void Start ()
	{
		// A new install opens level 1 alone; LevelCompleteScript raises the pref from there.
		if(PlayerPrefs.GetInt("unlocking_no_pref")==0){
			PlayerPrefs.SetInt("unlocking_no_pref",1);
			PlayerPrefs.Save();
		}
		for(int i=0;i<Locks.Length;i++){
			Locks[i].SetActive(i+1>PlayerPrefs.GetInt("unlocking_no_pref"));
		}
	}

	public void LevelButton_OnClickListener (int level)
	{
		if(level<=PlayerPrefs.GetInt("unlocking_no_pref")){
			PlayerPrefs.SetInt("Level",level);
			PlayerPrefs.Save();
			Loading.SetActive(true);
			Application.LoadLevel("GamePlay");
		}
	}
}
