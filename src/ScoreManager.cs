using UnityEngine;

public class ScoreManager : MonoBehaviour
{
	public static ScoreManager instance;			//Instance of ScoreManager
	public int ScoreCount;							//The score of the current run

	void Start ()
	{
		// instance is set only in Start, so it is null before the first frame.
		instance = this;
	}

	//One more step forward
	public void ScoreCountPlus()
	{
		ScoreCount++;
	}
}
