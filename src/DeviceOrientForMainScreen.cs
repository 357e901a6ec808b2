/*
 * On the main screen, swaps this sprite for one that suits the orientation and rescales the sprite
 * and the loading wheel. The flags make sure each switch happens once, and the two methods reverse
 * each other's scaling.
 */
using UnityEngine;

public class DeviceOrientForMainScreen : MonoBehaviour {


	bool PortraitFlag;
	bool LandScapeFlag = true;
	bool ShouldOrient = true;
	public GameObject LoadingWheel;
	public Sprite LandScapeSprite;
	public Sprite PortraitSprite;
	void Start ()
		{

		}
		void LateUpdate ()
		{
				if (Screen.height > Screen.width && !PortraitFlag && ShouldOrient) {
						PortraitFlag = true;
						LandScapeFlag = false;
						Debug.Log ("PortraitMode");
					    PortraitOrient();
				} else if (Screen.width > Screen.height && !LandScapeFlag && ShouldOrient) {
						LandScapeFlag = true;
						PortraitFlag = false;
					    LandScapeOrient();
				}			
		}
		void PortraitOrient ()
		{
		GetComponent<SpriteRenderer>().sprite = PortraitSprite;
		// The factors 0.6 and 1/0.6, and 0.5 and 2, cancel each other out, so flipping back and
		// forth keeps the original sizes.
		transform.localScale *=.6f;
		LoadingWheel.transform.localScale *= .5f;
		}
		void LandScapeOrient ()
		{
		GetComponent<SpriteRenderer>().sprite = LandScapeSprite;
		transform.localScale *=1f / .6f;
		LoadingWheel.transform.localScale *= 2f;
		}


}
