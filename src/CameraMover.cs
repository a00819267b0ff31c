/*
 * Moves the camera in FixedUpdate so it follows StaticVariables.camFollowBody, but only while the
 * body's x is between -17.8 and cameraEndPoint. Outside that range the camera stays where it was.
 */
using UnityEngine;

public class CameraMover : MonoBehaviour
{	
		float startY;

		void Start ()
		{
				startY = transform.position.y;
		}

		void FixedUpdate ()
		{	
			if(StaticVariables.camFollowBody==null){
				return;
			}

				if (StaticVariables.camFollowBody.position.x < StaticVariables.cameraEndPoint) {

						if (StaticVariables.camFollowBody.position.x > -17.8f) {
								float y = 0f;
								// Above the starting height the camera tracks the body's y;
								// otherwise it uses a fixed y.
								if (StaticVariables.camFollowBody.position.y > startY) {
										y = StaticVariables.camFollowBody.position.y;
				
								} else {
										y = -0.9892097f;
								}
								
								transform.position = new Vector3 (StaticVariables.camFollowBody.position.x, y, transform.position.z);
						}
				}

		}


		void OnEnable ()
		{

		}

		void OnApplicationPause (bool paused)
		{
		
		}

		void OnDisable ()
		{

		}
}
