using UnityEngine;

public class LoadScene : MonoBehaviour {

	// Use this for initialization
	void Start () {
        // Starts loading the scene named "1" in the background without blocking this frame.
        Application.LoadLevelAsync("1");
	}
	
}
