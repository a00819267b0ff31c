/*
 * Turns a GUITexture into the ride control. A press over it marks the bike as moving and picks the
 * direction by screen half. A release over it stops the sound, sets isBikeIdle and sets isSpeed to
 * "s".
 */
using UnityEngine;

public class ControllerScript : MonoBehaviour {
	RuntimePlatform platform=Application.platform;
	
	void Update () {
		
		if(platform==RuntimePlatform.Android || platform==RuntimePlatform.IPhonePlayer ){
			if(Input.touchCount>0){
				if(Input.GetTouch(0).phase==TouchPhase.Began){
					applyLogic(Input.GetTouch(0).position,"down");
				}
				
				if(Input.GetTouch(0).phase==TouchPhase.Ended){
					applyLogic(Input.GetTouch(0).position,"up");
				}
				
			}
			
			
		}else if(platform==RuntimePlatform.WindowsEditor){
			if(Input.GetMouseButtonDown(0)){
				applyLogic(Input.mousePosition,"down");
			}
			if(Input.GetMouseButtonUp(0)){
				applyLogic(Input.mousePosition,"up");
			}
		}
		
	}
	
	
	void applyLogic(Vector2 position,string state){
		if (GetComponent<GUITexture>().HitTest(position)) {
			if(state=="down"){
				StaticVariables.isBikeMove=true;
				
				// isBikeMove is set even after a blast; the return only skips the sound and the
				// speed change.
				if(StaticVariables.isBikeBlast==true)
					return;
				// On a 1280-pixel-wide screen, a press at x 700 is right of 640 and gives "t",
				// while x 300 gives "f".
				if(position.x > Screen.width / 2){
					if(StaticVariables.isPause==false)
						GetComponent<AudioSource>().Play();
					StaticVariables.isSpeed="t";
				}else {
					if(StaticVariables.isPause==false)
						GetComponent<AudioSource>().Play();
					StaticVariables.isSpeed="f";
				}
				
			}else{
				// Only a release over the texture counts; lifting outside it leaves isSpeed
				// unchanged.
				GetComponent<AudioSource>().Stop();
				StaticVariables.isBikeIdle=true;
				StaticVariables.isSpeed="s";
			}
		}
		
	}
}
