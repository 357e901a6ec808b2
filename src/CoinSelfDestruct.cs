using UnityEngine;
using System.Collections;

public class CoinSelfDestruct : MonoBehaviour {


	IEnumerator Start ()
	{
		// Random lifetime staggers when loose coins disappear.
		float Rand = Random.Range (0.75f, 3.2f);
		yield return new WaitForSeconds(Rand);
		Destroy(gameObject);
	}
}
