 /*
  * Adjusts GUI objects, sprites and cameras whenever the screen switches between portrait and
  * landscape. LateUpdate compares the screen's width and height each frame. The two flags make
  * sure each switch applies its adjustments only once. Each orientation method then applies scale,
  * offset and field-of-view changes that reverse those of the other method.
  */
 using UnityEngine;

public class DeviceOrient : MonoBehaviour
{
	

		public GameObject[] AllGuiTextures;
		public GameObject[] ResizableObject;
		public GameObject[] AllSprites;
		public Camera[] Cameras;
		public GUIText[] AllGuiTexts;
		public GameObject CharacterScreen;
		bool PortraitFlag;
		/// <summary>
		/// The scene is assumed to start in landscape, so a landscape screen changes nothing until
		/// a portrait switch has happened.
		/// </summary>
		bool LandScapeFlag = true;
		public GameObject[] ObjToFixZ;
		bool ShouldOrient = true;
		void Start ()
		{
				// Only Start enlarges fonts, by 2.5 times. Setting PortraitFlag here keeps
				// LateUpdate from running PortraitOrient a second time.
				if (Screen.height > Screen.width && !PortraitFlag && ShouldOrient) {
						foreach (GUIText txt in AllGuiTexts) {
								if (txt) {
										txt.fontSize = (int)(txt.fontSize * 2.5f);
								}
						}
						PortraitFlag = true;
						LandScapeFlag = false;
						Debug.Log ("PortraitMode");
						PortraitOrient ();
				}
			
		}
		void OnApplicationPause()
		{
		ShouldOrient = true;
		}
		void OnApplicationFocus()
		{
		ShouldOrient = true;
		}
		void LateUpdate ()
		{
				if (Screen.height > Screen.width && !PortraitFlag && ShouldOrient) {
						PortraitFlag = true;
						LandScapeFlag = false;
						Debug.Log ("PortraitMode");
						PortraitOrient ();
				} else if (Screen.width > Screen.height && !LandScapeFlag && ShouldOrient) {
						LandScapeFlag = true;
						PortraitFlag = false;
						LandScapeOrient ();
				}			
		}
		void PortraitOrient ()
		{
				foreach (GameObject go in AllGuiTextures) {
						if (go) {
								// Portrait and landscape factors are inverses (1.25 and 0.8, 0.6
								// and 1 / 0.6), so repeated flips keep the scale stable.
								go.transform.localScale = new Vector3 (go.transform.localScale.x * 1.25f, go.transform.localScale.y * 0.6f, go.transform.localScale.z);
						}
				}
				foreach (GameObject go in ObjToFixZ) {
						// Translate moves in each object's local space. The upward shift of 0.02
						// here is taken back by the downward shift of 0.02 in LandScapeOrient.
						go.transform.Translate (new Vector3 (0, 0.02f, 0));
				}
				foreach (GUIText txt in AllGuiTexts) {

				}
				foreach (Camera cam in Cameras) {
						if (cam) {
								cam.fieldOfView = 25.5f;
						}
				}
				// The main camera's X position is set only while the character screen is hidden.
				if (!CharacterScreen.activeSelf) {
						Camera.main.transform.localPosition = new Vector3 (208.9f, Camera.main.transform.localPosition.y, Camera.main.transform.localPosition.z);
				}
		}
		void LandScapeOrient ()
		{
				foreach (GameObject go in AllGuiTextures) {
						if (go) {
								go.transform.localScale = new Vector3 (go.transform.localScale.x * 0.8f, go.transform.localScale.y * (1f / 0.6f), go.transform.localScale.z);
						}
				}
				foreach (GameObject go in ObjToFixZ) {
						go.transform.Translate (new Vector3 (0, -0.02f, 0));
				}
				foreach (Camera cam in Cameras) {
						if (cam) {
								cam.fieldOfView = 15.5f;
						}
				}
				if(!CharacterScreen.activeSelf)
				{
						// The landscape X position of 214.6 sits 5.7 units from the portrait value
						// of 208.9.
						Camera.main.transform.localPosition = new Vector3(214.6f,Camera.main.transform.localPosition.y,Camera.main.transform.localPosition.z);
				}

	
		}


}
