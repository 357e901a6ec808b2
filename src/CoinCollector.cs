/*
 * Runs a coin pickup: a player collision hides the coin, plays a sound and shows a collection
 * animation that Update slides toward a fixed point. A coroutine then reports the pickup to the
 * prize manager and later restores the coin.
 */
using UnityEngine;
using System.Collections;


public class CoinCollector : MonoBehaviour {
	bool Collected;
	public GameObject CoinCollectionAnim;
	bool CoinAnim;
	Vector3 CoinCollectionInitial;
	public GameObject CoinMesh;
	float YSize;
	// Use this for initialization
	void Start () {
		CoinCollectionInitial = CoinCollectionAnim.transform.position;
		// The Y scale is stored once so that each pickup sets the animation's scale from it rather
		// than from an already halved value.
		YSize = CoinCollectionAnim.transform.localScale.y;
	}
	void OnCollisionEnter(Collision coll)
	{
		
		// Collected blocks repeat payouts until the respawn coroutine clears it, even if the
		// collider fires again.
		if (coll.gameObject.tag == "Player" && Collected == false)
		{
			// Portrait screens get half the stored Y scale, for example 2 becomes 1, and landscape
			// screens get the full 2.
			if(Screen.height>Screen.width)
			{
				CoinCollectionAnim.transform.localScale = new Vector3(CoinCollectionAnim.transform.localScale.x,YSize/2f,CoinCollectionAnim.transform.localScale.z);
			}
			else
			{
				CoinCollectionAnim.transform.localScale = new Vector3(CoinCollectionAnim.transform.localScale.x,YSize,CoinCollectionAnim.transform.localScale.z);
			}
			SoundManager.instance.PlayCoinSound();
			Collected = true;
			CoinMesh.SetActive(false);
			CoinCollectionAnim.SetActive(true);
			GetComponent<BoxCollider>().enabled = false;
			CoinAnim = true;
			StartCoroutine(waitToStart());
		}
	}

	IEnumerator waitToStart()
	{
		// The coin reappears 18 seconds after pickup: 2.5 seconds before the prize call, then 15.5
		// more.
		yield return new WaitForSeconds(2.5f);
		PrizeAndCoinManager.instance.CoinBoxCollected ();
		yield return new WaitForSeconds(15.5f);
		Collected = false;
		CoinMesh.SetActive(true);
		GetComponent<BoxCollider>().enabled = true;
	}

	void Update()
	{
		if(CoinAnim == true)
		{
			// The Lerp factor depends on the frame time, so the slide slows as it nears (0.95,
			// 0.93, 1).
			CoinCollectionAnim.transform.position = Vector3.Lerp(CoinCollectionAnim.transform.position,new Vector3(0.95f,0.93f,1f),Time.smoothDeltaTime*2f);
			// The slide ends once x gets within about 0.02 of the target, since it never reaches
			// 0.95 exactly.
			if(CoinCollectionAnim.transform.position.x>=0.9295f)
			{
				CoinAnim = false;
				CoinCollectionAnim.SetActive(false);
				CoinCollectionAnim.transform.position = CoinCollectionInitial;
			}
			
		}
	}
}
