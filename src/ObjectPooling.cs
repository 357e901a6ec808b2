/*
 * Whenever another collider enters this object's trigger, that collider's object is pushed 264
 * units further along its local z axis and keeps its x and y.
 */
using UnityEngine;

public class ObjectPooling : MonoBehaviour
{


    public GameObject[] Objects;
    public Vector3[] Objects1;

    private GameObject CurrentObject;
    private int count;
    private int InitialCount;
    public int Rand;
	// Use this for initialization
	void Start () {
	
	}
	
	
    void OnTriggerEnter(Collider coll)
    {
        CurrentObject = coll.gameObject;
        MoveAhead();
    }

    private void MoveAhead()
    {
        CurrentObject.transform.localPosition = CurrentObject.transform.localPosition + new Vector3(0, 0, 264);
    }
}
