/*
 * Sets the shared grounded flag when it enters a trigger tagged "road"; this script never clears
 * it.
 */
using UnityEngine;

public class Front_Collider_Script : MonoBehaviour {
	
	void OnTriggerEnter2D( Collider2D other){
		
		if(other.tag=="road"){
			StaticVariables.grounded=true;
		}
	}
}
