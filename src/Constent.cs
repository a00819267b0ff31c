/*
 * Creates the GDPRConsent prefab at start and keeps it in a static field so other code can destroy
 * it. Each frame it clears isHelpRead without acting on it.
 */
using UnityEngine;

public class Constent : MonoBehaviour
{
		public static GameObject destoryConstent;

		void Start ()
		{
				print ("Destroy");
				
				destoryConstent = Instantiate (Resources.Load ("GDPRConsent")) as GameObject;
		}

		void Update ()
		{
				if (StaticVariables.isHelpRead == true) {
						StaticVariables.isHelpRead = false;
				}
		}

}
