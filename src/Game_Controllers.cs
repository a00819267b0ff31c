/*
 * Creates the GDPRConsent prefab at start and clears isHelpRead each frame without loading
 * anything.
 */
using UnityEngine;

public class Game_Controllers : MonoBehaviour {
		public static GameObject destoryMenu1;
		
		void Start () {
				destoryMenu1 =Instantiate(Resources.Load("GDPRConsent")) as GameObject;
		}
		
		void Update () {
				if(StaticVariables.isHelpRead==true){
						
						StaticVariables.isHelpRead=false;	
				}	
		}
}
