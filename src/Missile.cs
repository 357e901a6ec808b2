using UnityEngine;

/// <summary>
/// Has no behaviour; Start is empty.
/// </summary>
public class Missile : MonoBehaviour {

	// Use this for initialization
	void Start ()
    {
        
	}
}
