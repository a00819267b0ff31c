/*
 * Removes its own game object 0.7 seconds after Start.
 */
using UnityEngine;
using System.Collections;

public class Destory_partical_Script : MonoBehaviour {
	// Use this for initialization
	void Start () {
		StartCoroutine (destoryPartical());

	}
	
	IEnumerator destoryPartical(){
		yield return new WaitForSeconds(0.7f);
		Destroy (this.gameObject);
		
	}
}
