/*
 * Watches the front tire for the end of the level. When its x passes levelDistance without a
 * blast, it brakes, stops the speed, removes the pause button, marks the level clear and plays the
 * clear sound. Two seconds later it saves the unlocked level, shows an ad and opens LevelComplete.
 * A blast instead opens GameOver after two seconds, and the coin sound plays whenever Coin_Script
 * raises isSoundPlay.
 */
using UnityEngine;
using System.Collections;

public class FrontTire_Script : MonoBehaviour {
	public float levelDistance;
	public GameObject level;
	public AudioSource[] sounds;
	AudioSource coinSound,clearSound;
	public GameObject playerObj;
	public GameObject displayScore;
	bool runOnce=true;
	bool blastRunOnce=true;
	string Key="Level";
	
	void Start () {
		sounds=GetComponents<AudioSource>();
		// Needs at least two AudioSource components, taken in the order GetComponents returns
		// them: the first for coins, the second for the clear sound.
		coinSound=sounds[0];
		clearSound=sounds[1];
		
	}
	

	void Update () {
		
		if(transform.position.x > levelDistance && runOnce==true){
			// Set on every frame past the line until runOnce is cleared, so after a blast it keeps
			// being set.
			StaticVariables.brakeTorque=25;
			if(StaticVariables.isBikeBlast==false){
				runOnce=false;
				StaticVariables.isSpeed="s";
				
				if(StaticVariables.pause!=null){
					Destroy(StaticVariables.pause);
				}
				
				StaticVariables.isLevelClear=true;
				
				if(StaticVariables.isPause==false)
					clearSound.Play();
				
				// chairUpWait is invoked by name, so renaming the method breaks the level-complete
				// dialog.
				Invoke("chairUpWait", 2.0f);
			}
			
			
		}
		
		
		if(StaticVariables.isBikeBlast==true && blastRunOnce==true){
			StartCoroutine(destoryLevel());
			blastRunOnce=false;
		}
		
		
		if(StaticVariables.isSoundPlay==true){
			StaticVariables.isSoundPlay=false;
			coinSound.volume=1.0f;
			if(StaticVariables.isPause==false)
				coinSound.Play();
			
		}
		
		
	}
	int getBike(string key){
		return PlayerPrefs.GetInt(key);
		
	}
	
	void  saveLevel(string key,string value){
		PlayerPrefs.SetString(key,value);
	}
	
	
	string getLevel(string key){
		return PlayerPrefs.GetString(key);
		
	}
	
	/// <summary>
	/// Unlocked levels are stored as a comma-separated string under "Level", and the next level is
	/// added only once. Clearing level 2 turns "1,2" into "1,2,3"; clearing it again leaves the
	/// string unchanged.
	/// </summary>
	void saveLevelValue(){
		
		string values=getLevel(Key);
		string[] splitValue=values.Split(',');
		
		System.Collections.ArrayList arrayValue=new System.Collections.ArrayList();
		
		for(int i=0;i<splitValue.Length;i++){
			arrayValue.Add(splitValue[i]);
		}
		if(arrayValue.Contains(string.Empty+(StaticVariables.levelNo + 1))==false){
			values=values + "," +(StaticVariables.levelNo + 1);
			
			saveLevel(Key,values);
		}
		
		
		
	}
	
	public void chairUpWait(){
		
		saveLevelValue();
		ADController.instance.ShowAdMob();
		
		// The replay and con buttons act only while StaticVariables.dialog is non-null.
		StaticVariables.dialog = Instantiate(Resources.Load("LevelComplete")) as GameObject;
		
		Destroy (level);
	}
	
	IEnumerator destoryLevel(){
		yield return new WaitForSeconds(2.0f);
		Destroy (level);
		print ("gameover");
		print ("fb");
		ADController.instance.ShowAdMob();
		StaticVariables.dialog = Instantiate(Resources.Load("GameOver")) as GameObject;
		
	}
}
