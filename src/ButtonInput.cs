/*
 * Each frame, sets isActive true while the first or second touch lies on this object's GUI texture
 * and has not ended, and false otherwise.
 */
using UnityEngine;

public class ButtonInput : MonoBehaviour
{
	
	public bool isActive;
	
	void Start ()
	{
		
	
	}
	
	
	void Update () 
	{
		
		// Only touches 0 and 1 are checked, so a third finger on the button is ignored.
		if (Input.touchCount > 1) {

				if (guiTexture.HitTest (Input.GetTouch (1).position) && Input.GetTouch (1).phase != TouchPhase.Ended) {
					
								isActive = true;
					
				} else if (guiTexture.HitTest (Input.GetTouch (0).position) && Input.GetTouch (0).phase != TouchPhase.Ended) {
					
								isActive = true;
					
				} else {
						isActive = false;
				}

		}
		else if (Input.touchCount > 0) {
			
			if (guiTexture.HitTest (Input.GetTouch (0).position) && Input.GetTouch (0).phase != TouchPhase.Ended) {
					
					isActive = true;
					
			} else {
				isActive = false;
			}
			
		}
		
		else {
			isActive = false;
		}
	}
}
