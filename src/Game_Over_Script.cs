/*
 * Fills the game-over labels with the level number and a fixed score of 0. Their font size is 5%
 * of the screen width, so a 1280-pixel screen gives 64.
 */
using UnityEngine;

public class Game_Over_Script : MonoBehaviour {
	public GUIText levelText,timeValue;
	/// <summary>
	/// Read once at creation, so a later resize does not change the font size.
	/// </summary>
	float screenWidth=Screen.width;
	float screenHeight=Screen.height;
	float propostionalValue=0.05f;
	
	void Start () {
		setFontSize();
		setValue();
	}
	
	public void setFontSize(){
		
		levelText.fontSize= (int)(screenWidth * propostionalValue);
		timeValue.fontSize= (int)(screenWidth * propostionalValue);
		
		
	}
	private void setValue(){
		
		
		timeValue.text="Score "+"0";
		levelText.text="Level "+StaticVariables.levelNo;
	}
	
	void Update () {
		
	}
}
