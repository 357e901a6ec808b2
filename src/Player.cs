using UnityEngine;

public class Player : MonoBehaviour
{
	public bool flag;								//Set once the player has died, so a death counts once

	//When a car hits the player
	void OnCollisionEnter(Collision coll)
	{
		if(coll.gameObject.tag == "Car" && !flag)
		{
			flag = true;
			GetComponent<Animator>().SetBool("Die", true);
			GetComponent<BoxCollider>().enabled = false;
			GameManager.instance.PlayerCollided(coll.gameObject);
		}
	}

	//Readies the player for a run
	public void Initialize()
	{
		flag = false;
		GetComponent<BoxCollider>().enabled = true;
		GetComponent<Animator>().SetBool("Alive", false);
	}
}
