/*
 * Turns a GUITexture into a bike-selection button. Each frame it reads the first touch on Android
 * or iOS, or the left mouse button in the Windows editor, and scales the button to press while the
 * pointer is over it. On release it restores the normal size and runs the action named by btn_type
 * through applyLogic. The actions either save the chosen index and open the main menu, or step the
 * shared Select_Bike_.currentIndex back or forward.
 */
using UnityEngine;

public class Bike_Selection_button_Script : MonoBehaviour {
	bool playOnce;
	public Vector3 normal;
	public Vector3 press;
	public string btn_type;
	int a;
	/// <summary>
	/// Read once when the component is created; on any platform other than these three, Update
	/// handles no input.
	/// </summary>
	RuntimePlatform platform = Application.platform;
	

	void Update () {	
		
		if(platform==RuntimePlatform.Android || platform==RuntimePlatform.IPhonePlayer ){
			if(Input.touchCount>0){
				if(Input.GetTouch(0).phase==TouchPhase.Began){
					// A new press clears playOnce, so the next release can fire again.
					playOnce=false;
					
					checkHitImage(Input.GetTouch(0).position,press);
				}
				if(Input.GetTouch(0).phase==TouchPhase.Moved){
					checkHitImage(Input.GetTouch(0).position,press);
				}
				
				if(Input.GetTouch(0).phase==TouchPhase.Ended){
					// The size is restored before the action runs, because the action may destroy
					// this object.
					checkHitImage(Input.GetTouch(0).position,normal);
					applyLogic(Input.GetTouch(0).position);
				}
				
			}
			
			
		}else if(platform==RuntimePlatform.WindowsEditor){
			if(Input.GetMouseButtonDown(0)){
				playOnce=false;
				checkHitImage(Input.mousePosition,press);
			}
			if(Input.GetMouseButton(0)){
				checkHitImage(Input.mousePosition,press);
			}
			if(Input.GetMouseButtonUp(0)){
				checkHitImage(Input.mousePosition,normal);
				applyLogic(Input.mousePosition);
			}
		}
		
	}


	void checkHitImage(Vector2 position, Vector3 size){
		if (GetComponent<GUITexture>().HitTest (position)) {
				transform.localScale=size;
		} else {
				transform.localScale=normal;
		}

	}
		
 	void addFunctionality(){
		if(btn_type.Equals("select")){
			StaticVariables.isAnimate="y";
			saveBike(StaticVariables.bikeKey,Select_Bike_.currentIndex);
			Game_Controller.destoryMenu=Instantiate(Resources.Load("MainMenu1")) as GameObject;
			// Destroying the parent removes the whole selection screen this button sits in.
			Destroy(transform.parent.gameObject);
		}
		if(btn_type.Equals("back")){
			Select_Bike_.back=true;
			// Stepping back stops at 0 and stepping forward stops at 4, so currentIndex stays in
			// 0..4. At either end, back or front is still set but the index is unchanged.
			if(Select_Bike_.currentIndex > 0){
				Select_Bike_.xScale0=0.9f;
				Select_Bike_.yScale0=0.9f;
				Select_Bike_.currentIndex--;
			}
		}
		if(btn_type.Equals("next")){
			Select_Bike_.front=true;
			if(Select_Bike_.currentIndex <4){
				Select_Bike_.xScale0=0.9f;
				Select_Bike_.yScale0=0.9f;
				Select_Bike_.currentIndex++;
			}
		}
	}

	void saveBike(string key,int value){
		PlayerPrefs.SetInt(key,value);
	}
	

	
	void applyLogic(Vector2 position){
		// After one release fires, later up events do nothing until the next press resets the
		// flag.
		if(playOnce==false){
			playOnce=true;
			
			if (GetComponent<GUITexture>().HitTest (position)) {
				if(StaticVariables.isPause==false)
					GetComponent<AudioSource>().Play();
				addFunctionality ();
			}
		}
	}
}
