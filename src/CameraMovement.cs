using UnityEngine;

public class CameraMovement : MonoBehaviour
{
	public bool StopFrontMovement;					//Set once the camera has caught up with the player's step
	public bool CameraMoveForTrainDie;				//Camera move for a death by train
	public bool CameraOverlapFlag;					//Set once the camera has left the player behind
	public bool MoveSideWiseFlag;					//The camera is sliding sideways with the player
	public bool MoveCamera;							//The camera moves while the game is played
	public float CreepSpeed = 1.5f;					//How fast the camera creeps forward by itself
	public float OverlapMargin = 15f;				//How far the player may fall behind the camera

	private float PlayerOffsetZ;					//The camera's lead on the player when the run starts
	private float SideWiseX;						//The x the camera slides to

	void Update ()
	{
		if(MoveSideWiseFlag)
		{
			float gap = SideWiseX - transform.localPosition.x;
			// Within 0.05 the flag clears and the rest of the gap is closed in that frame. Before
			// that the camera closes a sixth of the gap per 1/60 s frame (10 × 1/60).
			MoveSideWiseFlag = Mathf.Abs(gap) >= 0.05f;
			transform.Translate(MoveSideWiseFlag ? gap * Time.deltaTime * 10f : gap, 0, 0);
		}

		float playerZ = GameManager.instance.PlayerParent.transform.position.z;
		if(!MoveCamera)
		{
			// The lead is measured again every frame until MoveCamera turns on, so the lead kept
			// is the one at that moment.
			PlayerOffsetZ = transform.position.z - playerZ;
			return;
		}
		if(GameManager.instance.CurrentWindowName == "GUI")
			return;

		//Follows the player's forward steps to where they end, never back
		float behind = GameManager.instance.newPos.z + PlayerOffsetZ - transform.position.z;
		if(!StopFrontMovement)
		{
			if(behind > 0.05f)
				transform.Translate(0, 0, behind * Time.deltaTime * 10f);
			else
				StopFrontMovement = true;
		}
		// The creep keeps running after StopFrontMovement, at 1.5 units per second.
		transform.Translate(0, 0, CreepSpeed * Time.deltaTime);

		//The player has fallen behind
		if(transform.position.z - PlayerOffsetZ - playerZ > OverlapMargin && !CameraOverlapFlag)
		{
			// The flag makes the death fire only once, when the player is more than 15 units
			// behind the starting lead.
			CameraOverlapFlag = true;
			GameManager.instance.PlayerDieForCameraOverlap();
		}
	}

	//Slides the camera 5 units with the player's side step: -1 left, 1 right
	public void MoveSideWise(int direction)
	{
		// Each side step moves the camera 5 units.
		SideWiseX = transform.localPosition.x + 5 * direction;
		MoveSideWiseFlag = true;
	}
}
