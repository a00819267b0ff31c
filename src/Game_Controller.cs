/*
 * Creates the main menu and a consent popup at start and keeps them in static fields so buttons
 * can destroy them. Whenever isHelpRead is set, it clears the flag, loads the prefab "Level" plus
 * levelNo into levelObject and shows an ad.
 */
using UnityEngine;

public class Game_Controller : MonoBehaviour {
	public static GameObject destoryMenu,destroypopup;
	
	void Start () {
		destoryMenu = Instantiate (Resources.Load ("MainMenu1")) as GameObject;
		destroypopup = Instantiate (Resources.Load ("GDPR Consent")) as GameObject;
	}
	
	void Update () {
		
		if(StaticVariables.isHelpRead==true){
			StaticVariables.isHelpRead=false;
			startLevel();
		}
	}
	
	
	
	
	void  startLevel(){
		Debug.Log("Level: "+StaticVariables.levelNo);
		StaticVariables.levelObject=Instantiate(Resources.Load("Level"+StaticVariables.levelNo)) as GameObject;
		
		ADController.instance.ShowAdMob();
	}
	
}
