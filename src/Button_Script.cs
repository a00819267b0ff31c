/*
 * Drives the menu, pause and level-dialog buttons. Each frame it polls the first touch
 * (Android/iOS) or the left mouse button (Windows editor), swaps the GUITexture between pressImage
 * and normalImage, and passes down and up events to applyLogic. applyLogic acts only when the
 * pointer is over this button, and the check string chooses what it does. Most actions are guarded
 * by playOnce and change shared StaticVariables flags or load prefabs from Resources, often after
 * a two-second coroutine.
 */
using UnityEngine;
using System.Collections;

public class Button_Script : MonoBehaviour
{
		AudioSource[] allAudioSources;
		CameraMover cam;
		public Texture normalImage;
		public Texture pressImage;
		public GameObject levelComp;
		public GameObject pauseButton;
		public GameObject soundOnButton;
		public GameObject soundOffButton;
		/// <summary>
		/// Most actions set this on their first accepted event. Only the speed-control branch
		/// clears it, so those buttons respond once until this component is created again.
		/// </summary>
		bool playOnce=false;
		public bool playOnce1=false;
		/// <summary>
		/// Chooses the action in applyLogic. Any value other than race, setting, about, main,
		/// pause, play, menu, pauseMenu, replay or con makes the button a hold-to-accelerate
		/// control.
		/// </summary>
		public string check;
		bool mySoundCont = false;
		RuntimePlatform platform = Application.platform;
		

		void Start ()
		{
				mySoundCont = false;

		}



		void Update ()
		{
		
		
		
				if (platform == RuntimePlatform.Android || platform == RuntimePlatform.IPhonePlayer) {
						if (Input.touchCount > 0) {
								if (Input.GetTouch (0).phase == TouchPhase.Began) {
										// On a press the action runs before the image swap, on
										// both input paths.
										applyLogic (Input.GetTouch (0).position, "down");
										checkHitImage (Input.GetTouch (0).position, pressImage);
								}
								if (Input.GetTouch (0).phase == TouchPhase.Moved) {
										checkHitImage (Input.GetTouch (0).position, pressImage);
								}
				
								if (Input.GetTouch (0).phase == TouchPhase.Ended) {
										applyLogic (Input.GetTouch (0).position, "up");
										checkHitImage (Input.GetTouch (0).position, normalImage);
								}
				
						}
			
			
				} else if (platform == RuntimePlatform.WindowsEditor) {
						if (Input.GetMouseButtonDown (0)) {
								applyLogic (Input.mousePosition, "down");
								checkHitImage (Input.mousePosition, pressImage);
						}
						if (Input.GetMouseButton (0)) {
								checkHitImage (Input.mousePosition, pressImage);
						}
						if (Input.GetMouseButtonUp (0)) {
								applyLogic (Input.mousePosition, "up");
								checkHitImage (Input.mousePosition, normalImage);
						}
				}
		
		}

	
		void checkHitImage (Vector2 position, Texture image)
		{
				if (GetComponent<GUITexture> ().HitTest (position)) {
						GetComponent<GUITexture> ().texture = image;
				} else {
						GetComponent<GUITexture> ().texture = normalImage;
				}

		}
	
	
	




		void applyLogic (Vector2 position, string state)
		{
				// A single event can reach several branches only through the final else-if, which
				// is tied to the con test.
				if (GetComponent<GUITexture> ().HitTest (position)) {

						// The click sound plays only while isPause is false. Pausing sets that
						// flag, and play or menu clear it again only when the saved sound setting
						// is 0.
						if (check == "race") {
								if (playOnce == false) {
										playOnce = true;
										if (StaticVariables.isPause == false)
												GetComponent<AudioSource> ().Play ();
										StartCoroutine (startRace ());
								}
						}

						// This only plays the click; nothing is opened here.
						if (check == "setting") {
								if (playOnce == false) {
										playOnce = true;
										if (StaticVariables.isPause == false)
												GetComponent<AudioSource> ().Play ();
								}

						}
						if (check == "about") {
								if (playOnce == false) {
										playOnce = true;
										if (StaticVariables.isPause == false)
												GetComponent<AudioSource> ().Play ();
										StartCoroutine (about ());
								}
			
						}
			
						// Resets the level state and clears isPause without changing screens.
						if (check == "main") {
								if (playOnce == false) {
										if (StaticVariables.isPause == false)
												GetComponent<AudioSource> ().Play ();
										playOnce = true;
										StaticVariables.levelDefaultValue ();
										StaticVariables.isPause = false;
								}

						}
			
			
			
			
						if (check == "pause") {
							// The banner is hidden on every down and up event over this button,
							// even when the guard below blocks the pause.
							AdsManager.HideBannerAd();
								// isBackKeyDialog stops a second pause screen from opening while
								// one is shown.
								if (StaticVariables.isBackKeyDialog == false) {
										if (StaticVariables.isPause == false)
												GetComponent<AudioSource> ().Play ();
										StaticVariables.isBackKeyDialog = true;
										PauseScene ();
								}
						}


						if (check == "play") {
							AdsManager.HideBannerAd();
								if (!playOnce) {
										if (StaticVariables.isPause == false)
												GetComponent<AudioSource> ().Play ();
										playOnce = true;
										// Undoes the timeScale of 0 set by PauseScene. The
										// re-created pause button is stored in
										// StaticVariables.pause so that FrontTire_Script can
										// remove it when the level ends.
										Time.timeScale = 1;
										Destroy (levelComp);
										StaticVariables.isBackKeyDialog = false;
										StaticVariables.isDialogShow = false;
										StaticVariables.pause = Instantiate (pauseButton, pauseButton.transform.position, pauseButton.transform.rotation);
										// If the saved sound setting is not 0, isPause stays set
										// from pausing, and later click sounds remain off.
										if (getSound (StaticVariables.soundKey) == 0) {
												StaticVariables.isPause = false;
										} 
								}
						}


						if (check == "menu" && !playOnce) {
								if (StaticVariables.isPause == false)
										GetComponent<AudioSource> ().Play ();
								playOnce = true;
								
								// levelDefaultValue is called twice in this branch. The second
								// call runs after the dialog flags are cleared.
								StaticVariables.levelDefaultValue ();
								
								StaticVariables.isBackKeyDialog = false;
								StaticVariables.isDialogShow = false;

								
								StaticVariables.levelDefaultValue ();
								// The new menu is kept in Game_Controller.destoryMenu so that race
								// and about can destroy it later.
								Game_Controller.destoryMenu = Instantiate(Resources.Load("MainMenu1")) as GameObject;

					
								// Removes the running level and then the dialog this button
								// belongs to.
								Destroy (StaticVariables.levelObject);
								Destroy (transform.parent.gameObject);
								if (getSound (StaticVariables.soundKey) == 0) {
										StaticVariables.isPause = false;
								}
						}

						if (check == "pauseMenu") {
							AdsManager.HideBannerAd();
								if (!playOnce) {
										if (StaticVariables.isPause == false)
												GetComponent<AudioSource> ().Play ();
										playOnce = true;
										// Unlike menu, this also sets isAnimate to "n" and hides
										// the banner.
										StaticVariables.isAnimate ="n";
										StaticVariables.levelDefaultValue ();
										
										StaticVariables.isBackKeyDialog = false;
										StaticVariables.isDialogShow = false;
										
										
										StaticVariables.levelDefaultValue ();
										Game_Controller.destoryMenu = Instantiate(Resources.Load("MainMenu1")) as GameObject;
										
										
										Destroy (StaticVariables.levelObject);
										Destroy (transform.parent.gameObject);
										if (getSound (StaticVariables.soundKey) == 0) {
												StaticVariables.isPause = false;
										}
								}
						}






						if (check == "replay") {
							AdsManager.HideBannerAd();
								// Both replay and con need a live dialog. They move the camera x
								// back to -17.8, the same left limit CameraMover uses.
								if (StaticVariables.dialog != null && !playOnce) {
										playOnce = true;
										if (StaticVariables.isPause == false)
												GetComponent<AudioSource> ().Play ();

										StaticVariables.levelDefaultValue ();
										Camera.main.transform.position = new Vector3 (-17.8f, Camera.main.transform.position.y, Camera.main.transform.position.z);
										StartCoroutine (destoryDialog ());
								
								}
						}

						if (check == "con") {
							AdsManager.HideBannerAd();
								if (StaticVariables.dialog != null && !playOnce) {
										playOnce = true;
										// levelNo is raised before destoryDialog reads it, so from
										// level 5 the prefab "Level6" is loaded.
										StaticVariables.levelNo++;
										if (StaticVariables.isPause == false)
												GetComponent<AudioSource> ().Play ();
										StaticVariables.levelDefaultValue ();
										Camera.main.transform.position = new Vector3 (-17.8f, Camera.main.transform.position.y, Camera.main.transform.position.z);
										StartCoroutine (destoryDialog ());
								}
				
						} else if (check != "race" && check != "setting" && check != "about" && check != "main" && check != "pause" && check != "play" && check != "menu" && check != "pauseMenu" && check != "replay") {
								// A press sets isSpeed to "t". Any other state sets "s" and clears
								// playOnce.
								if (state == "down") {
										StaticVariables.isSpeed = "t";
								} else {
										playOnce = false;
										StaticVariables.isSpeed = "s";
								}
						}
				}

		}
	
		void displayAd ()
		{
		}

		int getSound (string key)
		{
				return PlayerPrefs.GetInt (key);
		}
	
		/// <summary>
		/// Waits two seconds, then opens level selection and removes the main menu.
		/// </summary>
		IEnumerator startRace ()
		{
				print ("race");
				yield return new WaitForSeconds (2.0f);
				Instantiate (Resources.Load ("LevelSelection"));
				Destroy (Game_Controller.destoryMenu);
				ADController.instance.ShowAdMob();
		}

		IEnumerator NoButton ()
		{
				// Shows an ad first, then two seconds later opens the main menu and destroys
				// WithDraws.destoryWith.
				ADController.instance.ShowAdMob();
				yield return new WaitForSeconds (2.0f);
				Instantiate (Resources.Load ("MainMenu1"));
				Destroy (WithDraws.destoryWith);
		}

		void PauseScene ()
		{
				// A timeScale of 0 also stalls WaitForSeconds coroutines until play sets it back
				// to 1. Destroy takes effect at the end of the frame, so the lines after it still
				// run.
				Time.timeScale = 0;
				StaticVariables.isPause = true;
				Destroy (gameObject);
				ADController.instance.ShowUnityAd();
				Instantiate (Resources.Load ("PauseScene"));
		}



		IEnumerator destoryDialog ()
		{
				yield return new WaitForSeconds (2.0f);
				// Past level 30 the coming-soon dialog is shown instead; con pressed on level 30
				// gives 31 and ends up here.
				if (StaticVariables.levelNo > 30) {
						Destroy (transform.parent.gameObject);
					ADController.instance.ShowUnityAd();
						StaticVariables.levelObject = Instantiate (Resources.Load ("ComingSoon Dialog")) as GameObject;

				} else {
						StaticVariables.levelObject = Instantiate (Resources.Load ("Level" + StaticVariables.levelNo)) as GameObject;
						Destroy (transform.parent.gameObject);
				}

		}	
	
		IEnumerator about ()
		{
				yield return new WaitForSeconds (2.0f);
				Destroy (Game_Controller.destoryMenu);
				Instantiate (Resources.Load ("About"));

		}

		public void race ()
		{
				// Loads a scene by name, while startRace instantiates a prefab of the same name.
				Application.LoadLevel ("LevelSelection");
		}
}
