/*
 * Sets the skybox for the saved Level and turns on rain for levels 2, 6 and 10. Levels 1, 7 and 9
 * keep the scene's default skybox and leave Rain as it is in the scene.
 */
using UnityEngine;

public class Levels_Cargo : MonoBehaviour
{

	public Texture Green,yellow,blue,orange,black;
	public Material sk1,sk2_cloud,sk3_blue,sk3;
	public GameObject Rain;
	void Start ()
	{
		
		if(PlayerPrefs.GetInt("Level")==2){
			RenderSettings.skybox=sk2_cloud;
			Rain.SetActive(true);
		}else if(PlayerPrefs.GetInt("Level")==3){
			RenderSettings.skybox=sk3_blue;
		}
		else if(PlayerPrefs.GetInt("Level")==4){
			RenderSettings.skybox=sk1;
		}
	else if(PlayerPrefs.GetInt("Level")==5){
			RenderSettings.skybox=sk3;
		}
		else if(PlayerPrefs.GetInt("Level")==6){
			RenderSettings.skybox=sk2_cloud;
			Rain.SetActive(true);
		}else if(PlayerPrefs.GetInt("Level")==8){
			RenderSettings.skybox=sk3_blue;
		}
		else if(PlayerPrefs.GetInt("Level")==9){
		}else if(PlayerPrefs.GetInt("Level")==10){
			RenderSettings.skybox=sk2_cloud;
			Rain.SetActive(true);
		}
	}
}
