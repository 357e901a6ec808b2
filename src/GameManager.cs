using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.SocialPlatforms;
using UnionAssets.FLE;

public class GameManager : MonoBehaviour 
{
	public static GameManager instance;				//Instance of GameManager
	public GameObject Player;						//Player Object
	public GameObject PlayerParent;					//the Player's Parent i.e. Player Mother Object
	
	public bool isIdle = true;                      //checks if the player is idle or not
	public Vector3 newPos;							//The next position the player has to reach to
	private bool SmoothMove;						//Smooth move or not, use to eliminate jerk in movement
	private float InitialPlayerZPos;			    //Stores the last reached location of the player
	public GameObject GUIWindow;					//The current window
	public string CurrentWindowName;				//Current window name on strings
	
	private float PlayerLastZ;						//The last position of the player for player in lage-format (height&Width both larger then Width) in Z
	private float PlayerLastX;						//The last position of the player for player in lage-format (height&Width both larger then Width) in X
	private Animator PlayerAnimator;				//Animator of the player
	public float BoatEntryTime;						//Boat entry time
	public float BoatExitTime;						//Boat exit time
	public AnimationClip DuckMove;					//The duck animation clip
	private Vector3 PlayerExactParentTransform;		//Stores the exact position of the player
	public GameObject TouchGUI;						//The touch Gui of the in game root
	public string MovingDirection;					//Stores the direction of movement of the player
	public bool ChangedDirectionInLastFrame = false;				//Stores if the player changed to boat or to obstacle in last frame
	
	public GUIText CurrentScore;					//In game text UI of character
	
	public GameObject Eagle;						//The Eagle Prefab
	private int FrameCount = 1;						//Holds the number of frame count
	private bool EagleFlag = false;					//Updates the eagle
	
	public GameObject Shadow;						//The Shadow Object of the player
	
	public CameraMovement CamMov;					//The Camera manager
	
	public bool ForwardStop = false;				//Stops Forward Movement
	public bool BackwardStop = false;				//Stops Backward Movement
	public bool LeftStop = false;					//Stops left Movement
	public bool RightStop = false;					//Stops right Movement
	
	public GameObject ObjectsToMoveStraightOnlyWidPlayer;	//Stores the game obejct which have to move straight only always along with the player
	
	private float PlayerFixHeight;					//The player fix height
	
	//In car crash, the player gets attached to a child because of some animator limitation, so this decides the fix position of the child when it is parted
	//This helps in getting the child attached to the player appropriately
	public GameObject PlayerComponent;				
	public float PlayerComponentZ;
	
	public bool StartMovingPlayerInBoat = false;	//Start the player move

	public GameObject GroundExplosion;				//The Explosiion Prefab
	
	public GameObject Env;							//The Main Game Environment
	public Vector3 PositionToInstantiate;			//The Position to spawn the environment
	public Vector3 RotationToInstantiate;			//The Rotation to have the environment to
	public Vector3 Scale;							//The Scale required for the environemt to be bounded
	
	public GameObject PlayerMother;					//Player Mother
	public GameObject GreyScreen;					//The Grey screen whuch goes after the player in game dies
	
	public GameObject GasLeak;						//The Gas Leak Prefab

	private Vector3 SafestPlayerPosition = new Vector3(182.5634f, -256.2253f, 80.89f);		//The safe position of the player
	private Vector3 SafeCameraPosition = new Vector3(214.6f,-185f,-10.05f);					//The safe position of the camera
	private Vector3 SafeMisslePosition = new Vector3(0,0,0);									//The safe position of the missile
	
	public GameObject CrossyBelrenix;
	public float AnimSpeed;
	
	public GameObject Rocket;										//The Rocket for water death

	public GameObject WaterSplash;									//The Splash of the player dying in water

	public string CurrentWaterBoatFather;							//The Current Boat in water application

	private Vector3 MissileSpeed;									//The Speed of the Missile
	private int TimesPlayed = 0;
	
	public Vector3 RocketInitial;									//The Ponsition of rocket initially
	public bool iSTravellingWater;									//A smart way to let the Rocket go under a rock instead of over it
	
	private Vector3 SplashInitial;									//The Initial position of the Splash
	private Vector3 PlayerScale;									//The Initial Scale of the player
	public bool FixedBoat;											//To fix the current boat
	
	/// <summary>
	/// Captures the reference values that later resets restore, so it has to run while the player
	/// is still in its starting pose: the scale, the rocket position, the parent height used when
	/// leaving the boat, and the child Z used by AdjustZ.
	/// </summary>
	void Start ()
	{
		Debug.Log("diff" + (Player.transform.position - Eagle.transform.position));
		
		GameBillingManagerExample.init ();
		
		//Storing player local scale, Rocket local position, splash local position and eagle speed
		PlayerScale = Player.transform.localScale;
		RocketInitial = Rocket.transform.localPosition;
		SplashInitial = new Vector3 (11.53571f, -0.804008f, -0.04f);
		// A per-axis step worked out once from the scene positions of the explosion and the eagle.
		// Moving either object in the scene changes it.
		MissileSpeed = new Vector3 ((GroundExplosion.transform.position.x - (Eagle.transform.position.x + 6))/52.8f, (GroundExplosion.transform.position.y	- Eagle.transform.position.y)/96.8f, (GroundExplosion.transform.position.z - Eagle.transform.position.z)/52.8f);

		CamMov = Camera.main.gameObject.GetComponent<CameraMovement>();
		
		PlayerAnimator = Player.GetComponent<Animator>();
		
		instance = this;
		CurrentWindowName = "GamePlay";
		
		// The player's parent is read here, before any reparenting. Later code relies on these
		// values being taken in the starting hierarchy.
		PlayerExactParentTransform = Player.transform.parent.gameObject.transform.localPosition;
		PlayerFixHeight = Player.transform.parent.transform.localPosition.y;
		PlayerComponentZ = Player.transform.parent.localPosition.z;
		
		GooglePlayConnection.instance.connect ();
		// Started by name so it runs after the first frames. Until it has run, ExtraLife falls
		// back to the hard-coded safe positions above.
		StartCoroutine ("FindSafestPosition");
	}
	
	/// <summary>
	/// Unity calls this after a scene loads. The grey screen stays up for one second to hide the
	/// environment being built.
	/// </summary>
	IEnumerator OnLevelWasLoaded()
	{
		//Instantiate game Env ~ (Only needed for cross when the player came from character selection screen)
		Env = Instantiate(Resources.Load<GameObject>("Main Environment"), PositionToInstantiate, Quaternion.Euler(RotationToInstantiate)) as GameObject;
		Env.transform.localScale = Scale;
		
		yield return new WaitForSeconds(1.0f);
		GreyScreen.gameObject.SetActive(false);
		GreyScreen.GetComponent<Animator>().enabled = false;
	}
	
	public void GamePlayButtonDown()
	{
		isIdle = false;
		PlayerAnimator.SetBool("MoveForward", false);
		PlayerAnimator.SetBool("Moving", true);
	}
	
	/// <summary>
	/// Coming from the boat scene, the player is moved back under PlayerParent before AdjustZ.
	/// Otherwise AdjustZ would snap a transform that is still parented to the boat.
	/// </summary>
	public void GamePlay()
	{
		if(CurrentWindowName == "GamePlay")
		{
			//Stores last position
			PlayerLastZ = PlayerParent.transform.localPosition.z;
			PlayerLastX = PlayerParent.transform.localPosition.x;
		}
		
		else if(CurrentWindowName == "WaterBoat")
		{
			Debug.Log("OnGameManager");
			//When the player is in small boat in boat scene, and wants to go in game
			StartMovingPlayerInBoat = false;
			
			//Change the parents as now there is no boat in scene
			Player.transform.parent.transform.parent = PlayerParent.transform;
			// Puts back the parent height recorded in Start, because the boat may have left the
			// player at a different Y.
			Player.transform.parent.transform.Translate(0, PlayerFixHeight - Player.transform.parent.transform.localPosition.y, 0);
			Debug.Log("CheckZ: " + Player.transform.parent.transform.localPosition.z);
			// Frees the camera, which was carried along by the boat.
			Camera.main.transform.parent = null;
			
			CurrentWindowName = "GamePlay";
			PlayerAnimator.enabled = true;
			
			LeftStop = false;
			RightStop = false;
			
			//If there is movement for left or right, change it to forward
			if(MovingDirection == "Left" || MovingDirection == "Right")
				MovingDirection = "Forward";
		}
	
		//Called to adjust the player final position
		AdjustZ();
		
		//Play player stating game playing animation
		PlayerAnimator.SetBool("GetReady", false);
		PlayerAnimator.SetBool("MoveForward", true);
		
		//New Animator Fix to help animator carry over the state properly
		StartCoroutine(wait(0.0005f));
	}
	
	//This method brings the player to the center of the space properly
	private void AdjustZ()
	{
		float modded = (PlayerParent.transform.localPosition.z - 74.6f) % 6;
		if(modded >= 3)
		{
			PlayerParent.transform.localPosition = PlayerParent.transform.localPosition + new Vector3(0, 0, (6 - modded));
		}
		else
		{
			PlayerParent.transform.localPosition = PlayerParent.transform.localPosition - new Vector3(0, 0, modded);
		}

		// The child's Z can drift during animations, so it is reset to the value recorded in
		// Start.
		PlayerComponent.transform.localPosition = new Vector3(PlayerComponent.transform.localPosition.x, PlayerComponent.transform.localPosition.y, PlayerComponentZ);
	}
	
	//Wait for some time before smooth move to player before going to next state
	//Idle: The player is not moving at all
	//Forward: Player is moving forward
	//Backward: player is moving backward
	//Left: player moving left
	//Right: player moving right
	IEnumerator wait (float timer) 
	{
		yield return new WaitForSeconds(timer);
		isIdle = true;
		if(CurrentWindowName != "GUI")
		{
			//Componsate for the further movement
			if(MovingDirection == "Left" && !LeftStop)
			{
				newPos =  new Vector3 (PlayerParent.transform.localPosition.x - 5f, PlayerParent.transform.localPosition.y, PlayerParent.transform.localPosition.z);
				CamMov.MoveSideWise(-1);
				SmoothMove = true;
			}
			else if(MovingDirection == "Right" && !RightStop)
			{
				newPos =  new Vector3 (PlayerParent.transform.localPosition.x + 5f, PlayerParent.transform.localPosition.y, PlayerParent.transform.localPosition.z);
				CamMov.MoveSideWise(1);
				SmoothMove = true;
			}
			else if(MovingDirection == "Forward" && !ForwardStop)
			{
				Camera.main.GetComponent<CameraMovement>().StopFrontMovement = false;
				newPos =  new Vector3 (PlayerParent.transform.localPosition.x, PlayerParent.transform.localPosition.y,PlayerParent.transform.localPosition.z + 6f);
				ScoreManager.instance.ScoreCountPlus();
				SmoothMove = true;
				// These objects follow forward steps only. They are not moved back on backward
				// steps or sideways.
				ObjectsToMoveStraightOnlyWidPlayer.transform.Translate(new Vector3(0,0,6));
			}
			else if(MovingDirection == "Backward" && !BackwardStop)
			{
				Camera.main.GetComponent<CameraMovement>().StopFrontMovement = false;
				newPos =  new Vector3 (PlayerParent.transform.localPosition.x, PlayerParent.transform.localPosition.y, PlayerParent.transform.localPosition.z - 6f);
				// The score never drops below 1 by stepping back. From 1 it stays at 1.
				if(ScoreManager.instance.ScoreCount >= 2)
				{
					ScoreManager.instance.ScoreCount--;
				}
				SmoothMove = true;
			}
			
			CurrentScore.text = ScoreManager.instance.ScoreCount.ToString();
			InitialPlayerZPos = PlayerParent.transform.localPosition.z;
			yield return new WaitForSeconds(AnimSpeed);
			// GamePlayButtonDown sets isIdle to false when the next input arrives during
			// AnimSpeed. The movement bools are cleared only if no new input came.
			if(!isIdle)
			{
				Debug.Log("isIdle: " + isIdle + " : " + AnimSpeed);
			}
			
			if(isIdle)
			{
				PlayerAnimator.SetBool("Moving", false);
				PlayerAnimator.SetBool("MoveForward", false);
			}
		}
	}
	
	/// <summary>
	/// Revives the player without resetting the score or showing an ad. It uses the safe positions
	/// captured by FindSafestPosition.
	/// </summary>
	public void ExtraLife()
	{
		//Defaulines
		Camera.main.transform.localPosition = SafeCameraPosition;
		Debug.Log("PLAYED RESTART BUTTON");
		Player.GetComponent<Animator>().enabled = true;
		Player.GetComponent<Animator>().SetBool("Alive", true);
		Player.GetComponent<Animator>().SetBool("Die", false);
		Player.GetComponent<Animator>().SetBool("DieSide" , false);
		Player.GetComponent<BoxCollider>().enabled = true;
		
		//Reseting player positions
		Player.transform.parent = PlayerComponent.transform;
		PlayerComponent.transform.parent = PlayerParent.transform;
		PlayerParent.transform.localPosition = SafestPlayerPosition;
		Player.transform.parent.transform.localPosition = new Vector3 (-0.1310329f, 3.868204f, -23.72272f);
		Player.transform.localPosition = new Vector3 (-0.1428415f, -6.65f ,-0.9902474f);
		PlayerMother.transform.GetChild(0).transform.localPosition = new Vector3 (0, -1.4f, 0);
		Debug.Log("MyPos: " + PlayerMother.transform.GetChild(0).transform.localPosition);
		
		newPos = PlayerParent.transform.localPosition;
		
		//Reset character
		CharacterStart.instance.Char.gameObject.transform.localPosition = CharacterStart.instance.PositionToInstantiate;
		
		//Setting GamePlay
		CurrentWindowName = "GamePlay";
		// FrameCount goes back to 1 so the next eagle chase starts slowly again.
		Player.GetComponent<Player>().flag = false;
		
		PlayerMother.gameObject.SetActive(true);
		
		//Reset Camera
		Camera.main.GetComponent<CameraMovement>().CameraMoveForTrainDie = false;
		Camera.main.GetComponent<CameraMovement>().CameraOverlapFlag = false;
		Camera.main.GetComponent<CameraMovement>().MoveSideWiseFlag = false;
		Camera.main.GetComponent<CameraMovement>().MoveCamera = false;
		//Reset Eagle and in game shuffler object
		GroundExplosion.SetActive(false);
		EagleFlag = false;
		GameObject.Find("ObjectsToMoveStraightOnlyWidPlayer").transform.localPosition = new Vector3 (182.5634f, -256.2253f, 187.4809f);
		GasLeak.SetActive(false);
		
		//Initialize the functions
		
		//The touch gui
		TouchGUI.GetComponent<FirstTouch>().enabled = true;
		TouchGUI.GetComponent<FirstTouch>().flag = false;
		TouchGUI.GetComponent<TouchArea>().FirstTouch = true;
		
		ForwardStop = false;
		BackwardStop = false;
		LeftStop = false;
		RightStop = false;
		
		GreyScreen.SetActive(true);
		GreyScreen.GetComponent<Animator>().enabled = true;
		
		//Water
		Rocket.transform.localPosition = SafeMisslePosition;
		Rocket.SetActive(true);
		WaterSplash.transform.localPosition = SplashInitial;
		WaterSplash.SetActive(false);
		FixedBoat = false;
		
		Player.transform.localScale = PlayerScale;
		FrameCount = 1;
		
		StartCoroutine(RestartSecondLife());
	}
	
	/// <summary>
	/// The counter is kept in PlayerPrefs so it survives app restarts. Starting from 0: restart 1
	/// stores 1, restart 2 shows the ad and stores 0. So an ad shows every second restart.
	/// </summary>
	public void OnRestart()
	{
		//showing ad for every 2 times
		if(PlayerPrefs.HasKey("TimesPlayed"))
		{
			TimesPlayed = PlayerPrefs.GetInt("TimesPlayed");
		}	
		TimesPlayed++;
		if(TimesPlayed == 2)
		{
			AdCentral.ShowAd("DEFAULT");
			TimesPlayed = 0;
		}
		PlayerPrefs.SetInt("TimesPlayed", TimesPlayed);
		
		CrossyBelrenix.SetActive(true);
		
		Camera.main.transform.localPosition = new Vector3(214.6f, -185f, -10.05f);
		Debug.Log("PLAYED RESTART BUTTON");
		Player.GetComponent<Animator>().enabled = true;
		Player.GetComponent<Animator>().SetBool("Alive", true);
		Player.GetComponent<Animator>().SetBool("Die", false);
		Player.GetComponent<Animator>().SetBool("DieSide" , false);
		Player.GetComponent<BoxCollider>().enabled = true;
		
		//Reseting player positions
		Player.transform.parent = PlayerComponent.transform;
		PlayerComponent.transform.parent = PlayerParent.transform;
		PlayerParent.transform.localPosition = new Vector3 (182.5634f, -256.2253f, 80.89f);
		Player.transform.parent.transform.localPosition = new Vector3 (-0.1310329f, 3.868204f, -23.72272f);
		Player.transform.localPosition = new Vector3 (-0.1428415f, -6.65f ,-0.9902474f);
		PlayerMother.transform.GetChild(0).transform.localPosition = new Vector3 (0, -1.4f, 0);
		Debug.Log("MyPos: " + PlayerMother.transform.GetChild(0).transform.localPosition);
		
		newPos = PlayerParent.transform.localPosition;
		
		//Reset character
		CharacterStart.instance.Char.gameObject.transform.localPosition = CharacterStart.instance.PositionToInstantiate;
		
		//Setting GamePlay
		CurrentWindowName = "GamePlay";
		Player.GetComponent<Player>().flag = false;
		
		PlayerMother.gameObject.SetActive(true);
		
		//Reset Eagle and in game shuffler object
		GroundExplosion.SetActive(false);
		EagleFlag = false;
		GameObject.Find("ObjectsToMoveStraightOnlyWidPlayer").transform.localPosition = new Vector3 (182.5634f, -256.2253f, 187.4809f);
		GasLeak.SetActive(false);
		
		//Initialize the functions
		
		//The touch gui
		TouchGUI.GetComponent<FirstTouch>().enabled = true;
		TouchGUI.GetComponent<FirstTouch>().flag = false;
		TouchGUI.GetComponent<TouchArea>().FirstTouch = true;
		
		//The Score
		ScoreManager.instance.ScoreCount = 0;
		
		ForwardStop = false;
		BackwardStop = false;
		LeftStop = false;
		RightStop = false;
		
		GreyScreen.SetActive(true);
		GreyScreen.GetComponent<Animator>().enabled = true;
		
		//Water
		Rocket.transform.localPosition = RocketInitial;
		Rocket.SetActive(true);
		WaterSplash.transform.localPosition = SplashInitial;
		WaterSplash.SetActive(false);
		FixedBoat = false;
		
		Player.transform.localScale = PlayerScale;
		FrameCount = 1;
			
		StartCoroutine(RestartLateJob());
	}
	
	/// <summary>
	/// The grey screen hides the reset. It is lifted after about 1 s, and then Alive is cleared so
	/// the animator can leave its revive state.
	/// </summary>
	IEnumerator RestartSecondLife()
	{
		yield return new WaitForSeconds(0.5f);
		PlayerMother.transform.GetChild(0).transform.localPosition = new Vector3 (0, -1.4f, 0);
		yield return new WaitForSeconds(0.01f);
		Camera.main.GetComponent<CameraMovement>().MoveCamera = false;
		
		yield return new WaitForSeconds(0.5f);
		
		GreyScreen.gameObject.SetActive(false);
		GreyScreen.GetComponent<Animator>().enabled = false;
		
		Player.GetComponent<Animator>().SetBool("Alive", false);
	}
	
	IEnumerator RestartLateJob()
	{
		yield return new WaitForSeconds(0.5f);
		PlayerMother.transform.GetChild(0).transform.localPosition = new Vector3 (0, -1.4f, 0);
		yield return new WaitForSeconds(0.5f);
		Camera.main.GetComponent<CameraMovement>().MoveCamera = false;
		
		yield return new WaitForSeconds(0.5f);
		
		GreyScreen.gameObject.SetActive(false);
		GreyScreen.GetComponent<Animator>().enabled = false;
		
		Player.GetComponent<Animator>().SetBool("Alive", false);
	}
	
	void Update () 
	{
		//For clearing player prefs, for testing
		if(Input.GetKey(KeyCode.P))
		{
			PlayerPrefs.DeleteAll();
			PlayerPrefs.Save();
			Debug.Log("PlayerPrefs Cleared");
		}
		
		//As staed before, to eliminate jerk and have a smooth movement
		if(SmoothMove && CurrentWindowName != "GUI")
		{
			// Each frame covers 10·deltaTime of the remaining gap, about 1/6 at 60 fps, so newPos
			// is approached but not hit exactly. Lerp clamps t at 1, so a frame longer than 0.1 s
			// snaps straight to newPos.
			PlayerParent.transform.localPosition = Vector3.Lerp(PlayerParent.transform.localPosition, newPos,Time.deltaTime * 10f);
		}
		
		//If death in sides occur, start the eagle
		if(EagleFlag)
		{
			EagleInAction();
		}
	}
	
	//Start the player, checking if the player is in big boat or not
	public void StartPlay()
	{
		Player.GetComponent<Player>().Initialize();
	}
	
	//When the player is hit by a car
	public void PlayerCollided (GameObject CollidedWith)
	{
		CurrentWindowName = "GUI";
		TouchGUI.SetActive(false);
		
		//Showing dead screen
		StartCoroutine(WaitForPlayerDie(1.5f));
	}
	
	//When the player dies due to camera overlap
	public void PlayerDieForCameraOverlap ()
	{
		Debug.Log ("So its here");
		Transform Temp = GroundExplosion.transform.parent;
		//Explosion at the position of the player
		GroundExplosion.transform.parent = Player.transform;
		GroundExplosion.transform.localPosition = Vector3.zero;
		GroundExplosion.transform.parent = Temp;
		Debug.Log("Explo: " + GroundExplosion.transform.position);
		
		//Make Eagle active
		Eagle.SetActive(true);
		SoundManager.instance.PlayMissileSound();
		//Eagle action starts
		EagleFlag = true;
	}
	
	//When the player dies due to not boating in boat
	public void PlayerDieForBoatOverlap()
	{	
		CurrentWindowName = "GUI";
		SoundManager.instance.PlayFlirtSound();
		TouchGUI.SetActive(false);
		//Show the dead screen
		GUIWindow.SetActive(true);
	}
	
	//The eagle plays for more than 2 frame, so this method plays for each frame
	private void EagleInAction()
	{
		FrameCount++;
		// t grows with FrameCount, so the eagle speeds up each frame. At 60 fps, frame 100 gives t
		// ≈ 0.25.
		Eagle.transform.position = Vector3.Lerp(Eagle.transform.position, Player.transform.position, Time.smoothDeltaTime * 0.15f * FrameCount);
		// These are signed differences, so an eagle at or behind or below the player also counts
		// as arrived.
		if(Eagle.transform.position.z - Player.transform.position.z <= 2)
		{
			if(Eagle.transform.position.y - Player.transform.position.y <= 2)
			{
				EagleFlag = false;
				//Change the positions when eagle is near player
				Player.SetActive(false);
				Shadow.SetActive(false);
				Eagle.SetActive(false);
				GroundExplosion.SetActive(true);
				CurrentWindowName = "GUI";
				TouchGUI.SetActive(false);
				
				// Once the eagle arrives, EagleFlag is cleared so this block runs only once per
				// chase.
				StartCoroutine(WaitForPlayerDie(1.2f));
			}
		}
	}

	public void MissileComplete()
	{
	}
	
	//Waiting for the player to get showed that he is dead, then show dead screen
	IEnumerator WaitForPlayerDie (float timer) 
	{
		yield return new WaitForSeconds(timer);
		Eagle.SetActive(false);
		GUIWindow.SetActive(true);
	}
	
	//Function to find the safest position of the player
	public IEnumerator FindSafestPosition()
	{
		yield return new WaitForSeconds(0.1f);
		SafestPlayerPosition = PlayerParent.transform.localPosition;
		SafeCameraPosition = Camera.main.transform.localPosition;
		SafeMisslePosition = Rocket.transform.localPosition;
		Debug.Log("SAFE: " + SafestPlayerPosition.ToString());
	}
}
