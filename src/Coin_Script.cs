/*
 * Counts a coin when any 2D trigger enters it, unless the bike has blown up. It raises the shared
 * coinCounter, shows the count in two digits, signals the coin sound through isSoundPlay, spawns a
 * particle effect and destroys itself.
 */
using UnityEngine;
using System.Collections;

public class Coin_Script : MonoBehaviour {
	public GUIText text;
	public GameObject coinPartical;
	float scale=0.5f;

	void Start () {
	
	}
	
	void OnTriggerEnter2D (Collider2D other){
		
		if(StaticVariables.isBikeBlast==false){
			
			// currentCoin keeps the same coin object from being counted twice in a row.
			if(StaticVariables.currentCoin!=null){
				
				if(StaticVariables.currentCoin!=gameObject){
					StaticVariables.currentCoin=gameObject;
					StaticVariables.coinCounter++;
				}
				
			}else{
				StaticVariables.currentCoin=gameObject;
				StaticVariables.coinCounter++;
			}
			
			StaticVariables.currentCoin=gameObject;
			text.text=formatCount(StaticVariables.coinCounter);
			
			transform.localScale=new Vector3(0.8f,0.8f,0.8f);
			StaticVariables.isSoundPlay=true;
			Instantiate (coinPartical,transform.position,transform.rotation);
			
			Destroy(gameObject);
			
		}
		
	}


	string formatCount (int count)
	{
		
		// Values up to 9 get a leading zero: 7 gives "07", while 12 stays "12".
		if (count <= 9) {
			return "0"+count;
		} else {
			return string.Empty + count;
		}
		



	}
	
	/// <summary>
	/// Moves the transform in a straight line over time seconds, one step per frame. i can pass 1
	/// on the last step, but Vector3.Lerp clamps it to the end position.
	/// </summary>
	IEnumerator MoveObject(Transform thisTransform, Vector3 startPos, Vector3 endPos, float time) {
		var i= 0.0f;
		float rate= 1.0f/time;
		while (i < 1.0f) {
			i += Time.deltaTime * rate;
			thisTransform.position = Vector3.Lerp(startPos, endPos, i);
			yield return null;

		}
		
	}
	
	
	IEnumerator destoryCoin(){
		yield return new WaitForSeconds(0.3f);
	}
}
