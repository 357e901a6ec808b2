/*
 * Places randomly chosen environment objects at the local origin when the scene starts.
 */
using UnityEngine;
using System;

public class Environment : MonoBehaviour {

	
	public GameObject[] Environments;
	int count;
	int StartingPoint = -140;
	// Use this for initialization
	void Start () {
		count = Environments.Length;
		// The loop runs Length + 1 times, and the same entry can be picked more than once.
		for(int i=0;i<=Environments.Length;i++)
		{
			Environments[UnityEngine.Random.Range(0,Environments.Length)].transform.localPosition = new Vector3(0,0,0);
		}
	}

}
