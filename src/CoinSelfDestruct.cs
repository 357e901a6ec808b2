/*
 * Destroys this object after a random delay of 0.75 to 3.2 seconds.
 */
using UnityEngine;
using System.Collections;

public class CoinSelfDestruct : MonoBehaviour {


	IEnumerator Start ()
	{
		yield return new WaitForSeconds(Random.Range (0.75f, 3.2f));
		Destroy(gameObject);
	}
}
