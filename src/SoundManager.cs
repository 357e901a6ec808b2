using UnityEngine;

public class SoundManager : MonoBehaviour
{
	public static SoundManager instance;			//Instance of SoundManager
	public GameObject CoinSound;					//The coin sound prefab
	public GameObject MissileSound;					//The missile sound prefab
	public GameObject FlirtSound;					//The sound prefab of the player left in the water

	void Start ()
	{
		instance = this;
	}

	public void PlayCoinSound()
	{
		// Each call makes a new copy at the origin, and that copy removes itself after playing.
		Instantiate(CoinSound, Vector3.zero, Quaternion.identity);
	}

	public void PlayMissileSound()
	{
		Instantiate(MissileSound, Vector3.zero, Quaternion.identity);
	}

	public void PlayFlirtSound()
	{
		Instantiate(FlirtSound, Vector3.zero, Quaternion.identity);
	}
}
