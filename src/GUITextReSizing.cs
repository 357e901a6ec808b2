using UnityEngine;

public class GUITextReSizing : MonoBehaviour
{
	
	//wiill resize as per the screen size first time
		void Awake ()
		{
				// Scales the font linearly with screen width against 689 px; at 1378 px a size of
				// 20 becomes 40.
				guiText.fontSize = (int)(guiText.fontSize * (Screen.width / 689.0f));
		}
	//will be called if someone wants to resize as per screen.

		public void Resize ()
		{
				// Scales from the current size, so each call compounds on the previous one.
				guiText.fontSize = (int)(guiText.fontSize * (Screen.width / 689.0f));
		}
	
	
}
