/*
 * Lays out the Objects along z in a rotated order that starts at a random slot, once in Start and
 * again in OnRestart. Objects1 holds one z slot per object, and object j takes slot (start + j),
 * wrapping back to slot 0 at the end. Only z changes, so x and y stay where each object already
 * is. OnRestart also puts each fixed environment back at its stored position, then passes the
 * restart on to GameManager.
 */
using UnityEngine;
using UnityEngine.Events;

public class MainEnvironment : MonoBehaviour
{

    public GameObject[] Objects;
    public Vector3[] Objects1;
    public GameObject[] FixEnvironments;
    public Vector3[] FixPosition;

	private float ZExtra = 6f;
    private float initialZ = -210f;

    private GameObject CurrentObject;
    private int count;
    private int InitialCount;
    public int Rand;
    public static MainEnvironment instance;

	// Use this for initialization
    void Start()
    {
        instance = this;

        foreach (GameObject objs in Objects)
        {
            // Objects1 must be at least as long as Objects.
            Objects1[InitialCount] = objs.transform.localPosition;
            InitialCount++;
        }

        // Random.Range with ints excludes the upper bound, so the start slot is 0 to 19.
        Rand = Random.Range(0, 20);
        InitialCount = Rand;

        for (int j = 0; j <= 27; j++)
        {
            if (InitialCount >= 28)
                InitialCount = 0;

            // Example: with Rand 25, object 0 takes slot 25, object 2 takes slot 27 and object 3
            // wraps to slot 0.
            Objects[j].transform.localPosition = new Vector3(Objects[j].transform.localPosition.x, Objects[j].transform.localPosition.y, Objects1[InitialCount].z);
            InitialCount++;
        }
    }

    private int FixCount;

    public void OnRestart() 
    {
        InitialCount = 0;
        count = 0;
        initialZ = -210f;
        FixCount = 0;

        //FixEnvironment Reposition
        for (int j = 0; j <= FixEnvironments.Length - 1; j++)
        {
            FixEnvironments[j].transform.localPosition = FixPosition[j];
        }

        foreach (GameObject objs in Objects)
        {
			// Slots are rebuilt ZExtra apart from -210: -210, -204, -198 and so on.
			Objects1[InitialCount]= new Vector3(objs.transform.localPosition.x, objs.transform.localPosition.y, initialZ);
            initialZ += ZExtra;

            InitialCount++;
        }

        // The start slot here can be 0 to 27.
        Rand = Random.Range(0, 28);
        InitialCount = Rand;


        for (int j = 0; j <= Objects.Length - 1; j++)
        {
            if (InitialCount >= Objects.Length)
            	InitialCount = 0;

    	    Objects[j].transform.localPosition = new Vector3(Objects[j].transform.localPosition.x, Objects[j].transform.localPosition.y, Objects1[InitialCount].z);
            InitialCount++;
        }

        GameManager.instance.OnRestart();

    }
}
