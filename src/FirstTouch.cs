/*
 * Starts the intro on the first tap: it hides the title objects and plays the player's animator
 * once. Then it stops the animator and moves the effects under the sphere.
 */
using UnityEngine;
using System.Collections;
public class FirstTouch : MonoBehaviour {
	public GameObject Hand , CrossyBelrenix   ,PlayerParent;
	public bool flag;
	public int count;
	public GameObject GasLeak;
	public GameObject Splash;
	public GameObject Rocket;
	public GameObject Sphere;
	public GameObject GroundExplosion;
	public GameObject TopScore;

	void Start () {
	
	}
	/// <summary>
	/// After 1.5 seconds, this freezes the animation and parents the gas and splash effects to the
	/// sphere, so they follow it from then on.
	/// </summary>
	IEnumerator wait()
{
		yield return new WaitForSeconds(1.5f);
	    PlayerParent.GetComponent<Animator>().enabled = false;
		GasLeak.transform.parent = Sphere.transform;
		Splash.transform.parent = Sphere.transform;
		enabled = false;
}
	void OnMouseDown () {
		
		
		// Nothing here resets the flag, so the tap logic runs only once.
		if(flag==false)
		{
			Debug.Log("FirstTouch");
			CrossyBelrenix.SetActive(false);
			TopScore.SetActive(false);
			flag = true;
		if(count==0)
			{
				PlayerParent.GetComponent<Animator>().enabled = true;
			}
		count++;
		StartCoroutine(wait());
		}
	}

}
