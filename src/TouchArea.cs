using UnityEngine;

public class TouchArea : MonoBehaviour
{
	public bool FirstTouch = true;					//The next touch is the first of a run
	private Vector3 TouchStart;						//Where the pointer went down

	void OnMouseDown ()
	{
		TouchStart = Input.mousePosition;
		GameManager.instance.GamePlayButtonDown();
		if(FirstTouch)
		{
			FirstTouch = false;
			GameManager.instance.StartPlay();
			// The camera starts moving only with the first touch of a run.
			Camera.main.GetComponent<CameraMovement>().MoveCamera = true;
		}
	}

	//A tap goes forward, a swipe goes the way of its larger axis
	void OnMouseUp ()
	{
		Vector3 travel = Input.mousePosition - TouchStart;
		// Under 30 pixels on both axes counts as a tap. A swipe of (40, -40) is a tie, so the y
		// axis wins and the move is Backward.
		if(Mathf.Abs(travel.x) < 30 && Mathf.Abs(travel.y) < 30)
			GameManager.instance.MovingDirection = "Forward";
		else if(Mathf.Abs(travel.x) > Mathf.Abs(travel.y))
			GameManager.instance.MovingDirection = travel.x < 0 ? "Left" : "Right";
		else
			GameManager.instance.MovingDirection = travel.y < 0 ? "Backward" : "Forward";
		GameManager.instance.GamePlay();
	}
}
