/*
 * Destroys every object in ObjectsToDestroy once WaitingTime seconds have passed after this
 * component starts.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class DestroyObjectAfterCertainTime : MonoBehaviour
{
    public GameObject[] ObjectsToDestroy;
    public float WaitingTime;

    /// <summary>
    /// Start runs as a coroutine here.
    /// </summary>
    private IEnumerator Start()
    {
        yield return new WaitForSeconds(WaitingTime);
        foreach (GameObject Obj in ObjectsToDestroy)
        {
            Destroy(Obj);
        }
    }
}
