/*
 * Builds the game's objects in code and wires their fields before the host runs them. Launch fills
 * scene "0" and files Game under Host.Scenes["1"], so a later load of "1" calls Game. Prefabs go
 * through Host.Register, which takes them and their children out of Host.Objects and files them
 * under a path such as "Characters/Fox" or "Sounds/CoinSound". There they serve only as templates
 * that take no Step calls and that Program's Named cannot find. All fields are set before the
 * host's next Step or Load wakes the components, so Awake and Start see them filled. Make,
 * Inactive and Text are the small builders used throughout.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Builds in code what the game's two scenes would hand the scripts: the objects that their fields
/// name, and the prefabs that they instantiate. Art is left blank.
/// </summary>
public static class Scenes
{
	//Scene "0": the launch settings and the loading screen, which loads scene "1"
	public static void Launch()
	{
		// This is set first, because Host.Load calls Scenes[name]() and has no entry for "1"
		// otherwise.
		Host.Scenes["1"] = Game;
		GameObject launch = Make("LaunchController", null, Vector3.zero);
		LaunchController controller = launch.AddComponent<LaunchController>();
		controller.BundleIdentifier = "com.example.roadcrossing";
		controller.test = true;
		controller.unityAdsIDs.AppID = "1000001";
		controller.unityAdsIDs.Ad1Retry = "rewardedVideo";
		controller.vungleIDs.IdForAndroid = "android-app-id";
		controller.vungleIDs.IdForApple = "apple-app-id";
		launch.AddComponent<LoadScene>();

		GameObject loading = Make("Loading", null, Vector3.zero);
		DeviceOrientForMainScreen orient = loading.AddComponent<DeviceOrientForMainScreen>();
		orient.LandScapeSprite = new Sprite { name = "LandScape" };
		orient.PortraitSprite = new Sprite { name = "Portrait" };
		// The renderer starts on the landscape sprite, which matches the 1280×720 screen that
		// Host.Reset sets.
		loading.AddComponent<SpriteRenderer>().sprite = orient.LandScapeSprite;
		// The wheel is a child of Loading, so it is active only while Loading is.
		orient.LoadingWheel = Make("LoadingWheel", loading.transform, Vector3.zero);
	}

	//Scene "1": character selection, the play field, the coin box and the dead screen
	public static void Game()
	{
		// The prefab is registered before the scene is built, so its pieces are detached from
		// Host.Objects from the start.
		Host.Register("Main Environment", MainEnvironmentPrefab());

		// The MainCamera tag together with the Camera added below is what lets Camera.main find
		// this object.
		GameObject cameraObject = Make("Main Camera", null, new Vector3(214.6f, -185f, -10.05f));
		cameraObject.tag = "MainCamera";
		Camera camera = cameraObject.AddComponent<Camera>();
		cameraObject.AddComponent<CameraMovement>();

		// PlayerParent and PlayerMother (set below) both start at (182.5634, -256.2253, 80.89).
		GameObject playerParent = Make("PlayerParent", null, new Vector3(182.5634f, -256.2253f, 80.89f));
		playerParent.AddComponent<Animator>().enabled = false;
		GameObject playerComponent = Make("PlayerComponent", playerParent.transform, new Vector3(-0.1310329f, 3.868204f, -23.72272f));
		GameObject player = Make("Player", playerComponent.transform, new Vector3(-0.1428415f, -6.65f, -0.9902474f));
		// The Player script needs the Animator and BoxCollider added here, because
		// OnCollisionEnter and Initialize fetch both with GetComponent.
		player.tag = "Player";
		player.AddComponent<Animator>();
		player.AddComponent<BoxCollider>();
		player.AddComponent<Player>();
		CharacterStart characterStart = player.AddComponent<CharacterStart>();
		// This child is only the starting character: StartCharacter destroys whatever Char holds
		// and puts a copy of Characters[index] here, at local PositionToInstantiate (0, -0.5, 0).
		characterStart.Char = Make("Character", player.transform, Vector3.zero);
		characterStart.PositionToInstantiate = new Vector3(0, -0.5f, 0);

		GameObject topScore = Make("TopScore", null, Vector3.zero);
		topScore.AddComponent<GUIText>().text = "TOP 0";
		GameObject title = Make("Title", null, Vector3.zero);
		GameObject swipeSound = Sound("SwipeSound");

		//The character selection screen
		GameObject screen = Make("CharacterScreen", null, Vector3.zero);
		GameObject holder = Make("AllCharacters", screen.transform, Vector3.zero);
		List<GameObject> characters = new List<GameObject>();
		// Each name gets two objects: a display model under AllCharacters, which stays in the
		// scene, and a playable copy registered as "Characters/<name>". Both are made in the same
		// order, so index i of Characters and the i-th model name the same character.
		foreach (string name in new[] { "Rabbit", "Fox", "Owl" })
		{
			Make(name, holder.transform, Vector3.zero).AddComponent<Animator>();
			GameObject playable = Make(name, null, Vector3.zero);
			playable.AddComponent<Animator>();
			characters.Add(Host.Register("Characters/" + name, playable));
		}
		characterStart.Characters = characters.ToArray();
		GameObject touchCharacterGUI = Make("TouchCharacterGUI", screen.transform, Vector3.zero);
		TouchForCharacterSelectionScreen selection = touchCharacterGUI.AddComponent<TouchForCharacterSelectionScreen>();
		selection.AllCharactersHolder = holder;
		selection.NormalSize = new Vector3(0.0246f, 0.0178f, 0.0309f);
		// BigSize is 1.5 times NormalSize on each axis: 0.0246→0.0369, 0.0178→0.0267,
		// 0.0309→0.0463.
		selection.BigSize = new Vector3(0.0369f, 0.0267f, 0.0463f);
		selection.Name = Text("Name", screen.transform, 30);
		selection.Lock = Inactive("Lock", screen.transform);
		selection.UnlockText = Text("UnlockText", screen.transform, 30);
		selection.UnlockText1 = Text("UnlockText1", screen.transform, 30);
		selection.NotEnoughCoin = Text("NotEnoughCoin", screen.transform, 30);
		selection.NotEnoughCoin.gameObject.SetActive(false);
		// NotEnoughCoin is left out of this list, and only these three texts are resized.
		selection.FontsToResize = new[] { selection.Name, selection.UnlockText, selection.UnlockText1 };
		selection.TopScore = topScore;
		selection.SwipeSound = swipeSound;
		selection.PlayButtonTextureOn = new Texture { name = "PlayOn" };
		selection.PlayButtonTextureOff = new Texture { name = "PlayOff" };
		GameObject playButton = Make("PlayButtonChar", screen.transform, Vector3.zero);
		PlayButtonCharacterSelect play = playButton.AddComponent<PlayButtonCharacterSelect>();
		play.WaitingTime = 0.2f;
		play.TouchCharacterGUI = touchCharacterGUI;
		play.PlayButtonTexture = Make("PlayButtonTexture", playButton.transform, Vector3.zero);
		selection.PlayButton = playButton;
		// The button's GUITexture sits on its PlayButtonTexture child and starts with the "on"
		// texture.
		selection.PlayButtonTex = play.PlayButtonTexture.AddComponent<GUITexture>();
		selection.PlayButtonTex.texture = selection.PlayButtonTextureOn;

		//The play field
		GameObject managerObject = Make("GameManager", null, Vector3.zero);
		GameManager manager = managerObject.AddComponent<GameManager>();
		manager.Player = player;
		manager.PlayerParent = playerParent;
		manager.PlayerComponent = playerComponent;
		manager.PlayerMother = Make("PlayerMother", null, new Vector3(182.5634f, -256.2253f, 80.89f));
		manager.Shadow = Make("Shadow", manager.PlayerMother.transform, new Vector3(0, -1.4f, 0));
		manager.GroundExplosion = Inactive("GroundExplosion", null);
		manager.GasLeak = Inactive("GasLeak", null);
		manager.WaterSplash = Inactive("WaterSplash", null);
		manager.Rocket = Make("Rocket", null, new Vector3(0, -250f, 100f));
		// The same Title object serves as manager.CrossyBelrenix here and as
		// firstTouch.CrossyBelrenix below.
		manager.CrossyBelrenix = title;
		manager.GreyScreen = Make("GreyScreen", null, Vector3.zero);
		manager.GreyScreen.AddComponent<Animator>();
		// This object starts 106.59 ahead of PlayerParent on z (187.4809 - 80.89), and the Eagle,
		// inactive, hangs at local (0, 36, -67) under it.
		manager.ObjectsToMoveStraightOnlyWidPlayer = Make("ObjectsToMoveStraightOnlyWidPlayer", null, new Vector3(182.5634f, -256.2253f, 187.4809f));
		manager.Eagle = Make("Eagle", manager.ObjectsToMoveStraightOnlyWidPlayer.transform, new Vector3(0, 36f, -67f));
		manager.Eagle.SetActive(false);
		manager.PositionToInstantiate = new Vector3(182.5634f, -256.2253f, 290f);
		manager.Scale = new Vector3(1, 1, 1);
		manager.AnimSpeed = 0.2f;
		manager.DuckMove = new AnimationClip();
		manager.CurrentScore = Text("CurrentScore", null, 40);
		// The score starts hidden; it is listed in play.ObjectsToEnable below.
		manager.CurrentScore.gameObject.SetActive(false);

		// TouchGUI starts inactive, so "click TouchGUI" fails in Named until something activates
		// it, for example through play.ObjectsToEnable.
		manager.TouchGUI = Inactive("TouchGUI", null);
		FirstTouch firstTouch = manager.TouchGUI.AddComponent<FirstTouch>();
		firstTouch.Hand = Make("Hand", null, Vector3.zero);
		firstTouch.CrossyBelrenix = title;
		firstTouch.PlayerParent = playerParent;
		// FirstTouch is given the manager's own effect objects rather than new ones, so both
		// scripts act on the same instances.
		firstTouch.GasLeak = manager.GasLeak;
		firstTouch.Splash = manager.WaterSplash;
		firstTouch.Rocket = manager.Rocket;
		firstTouch.Sphere = Make("Sphere", null, Vector3.zero);
		firstTouch.GroundExplosion = manager.GroundExplosion;
		firstTouch.TopScore = topScore;
		// TouchArea sits on the same object, so the click and swipe commands aimed at TouchGUI
		// reach its OnMouseDown and OnMouseUp.
		manager.TouchGUI.AddComponent<TouchArea>();
		play.ObjectsToEnable = new[] { manager.TouchGUI, manager.CurrentScore.gameObject };
		play.ObjectsToDisable = new[] { screen };

		//The dead screen
		manager.GUIWindow = Inactive("GUIWindow", null);
		GUIManager gui = manager.GUIWindow.AddComponent<GUIManager>();
		gui.TopMidBottomGUI = new[] { Inactive("TopPanel", manager.GUIWindow.transform), Inactive("MidPanel", manager.GUIWindow.transform), Inactive("BottomPanel", manager.GUIWindow.transform) };
		gui.PhotoFrame = Inactive("PhotoFrame", manager.GUIWindow.transform);
		gui.LeaderBoard = Make("LeaderBoard", manager.GUIWindow.transform, Vector3.zero);
		// ExtraLife is active itself but stays out of the hierarchy's active set until GUIWindow
		// is activated.
		Make("ExtraLife", manager.GUIWindow.transform, Vector3.zero).AddComponent<ExtraLifeButtonBehaviour>();

		Make("ScoreManager", null, Vector3.zero).AddComponent<ScoreManager>();
		GUIText totalCoins = Text("TotalCoins", null, 30);
		totalCoins.gameObject.AddComponent<GUITextReSizing>();
		// PrizeAndCoinManager writes its total through guiText, so it must share its object with
		// this GUIText; each coin box pays 100.
		totalCoins.gameObject.AddComponent<PrizeAndCoinManager>().CoinBoxCoins = 100;
		SoundManager sound = Make("SoundManager", null, Vector3.zero).AddComponent<SoundManager>();
		sound.CoinSound = Sound("CoinSound");
		sound.MissileSound = Sound("MissileSound");
		sound.FlirtSound = Sound("FlirtSound");

		// The coin box starts 23.71 ahead of the player on z (104.6 - 80.89). Its BoxCollider
		// means Program's Hit also sends OnTriggerEnter to whatever hits it.
		GameObject coinBox = Make("CoinBox", null, new Vector3(182.5634f, -256.2253f, 104.6f));
		coinBox.AddComponent<BoxCollider>();
		CoinCollector coins = coinBox.AddComponent<CoinCollector>();
		coins.CoinMesh = Make("CoinMesh", coinBox.transform, Vector3.zero);
		coins.CoinCollectionAnim = Inactive("CoinCollectionAnim", null);
		coins.CoinCollectionAnim.transform.position = new Vector3(0.5f, 0.5f, 1f);
		Make("Coin", coinBox.transform, Vector3.zero).AddComponent<CoinSelfDestruct>();
		// Player.OnCollisionEnter reacts only to the "Car" tag, so "hit Player Car" kills the
		// player, and it does so once, because of Player.flag.
		Make("Car", null, new Vector3(160f, -256.2253f, 56.6f)).tag = "Car";

		DeviceOrient orient = Make("DeviceOrient", null, Vector3.zero).AddComponent<DeviceOrient>();
		orient.AllGuiTextures = new[] { play.PlayButtonTexture };
		orient.AllGuiTexts = new[] { manager.CurrentScore, totalCoins };
		orient.Cameras = new[] { camera };
		orient.CharacterScreen = screen;
	}

	//The prefab that GameManager loads: 28 pieces 6 apart, a fixed piece and the pooling trigger
	static GameObject MainEnvironmentPrefab()
	{
		GameObject environment = Make("Main Environment", null, Vector3.zero);
		MainEnvironment main = environment.AddComponent<MainEnvironment>();
		// Objects1 gets 28 slots that all stay at zero.
		main.Objects = new GameObject[28];
		main.Objects1 = new Vector3[28];
		for (int i = 0; i < 28; i++)
		{
			// The pieces run along z as -210 + 6i, from -210 for Piece0 to -48 for Piece27.
			main.Objects[i] = Make("Piece" + i, environment.transform, new Vector3(0, 0, -210f + 6 * i));
			main.Objects[i].AddComponent<BoxCollider>();
		}
		// The fixed piece sits at z -228, 18 behind Piece0, and FixPosition repeats that value.
		main.FixEnvironments = new[] { Make("FixEnvironment", environment.transform, new Vector3(0, 0, -228f)) };
		main.FixPosition = new[] { new Vector3(0, 0, -228f) };
		// The pooling trigger sits at z -220, between the fixed piece and Piece0.
		Make("ObjectPooling", environment.transform, new Vector3(0, 0, -220f)).AddComponent<ObjectPooling>();
		return environment;
	}

	//A sound prefab, which destroys itself once played
	static GameObject Sound(string name)
	{
		GameObject sound = Make(name, null, Vector3.zero);
		DestroyObjectAfterCertainTime destroy = sound.AddComponent<DestroyObjectAfterCertainTime>();
		// The list names the sound object itself. Host.Clone remaps references that point into the
		// copied hierarchy, so a copy made by Clone destroys itself and not the prefab.
		destroy.ObjectsToDestroy = new[] { sound };
		destroy.WaitingTime = 1f;
		return Host.Register("Sounds/" + name, sound);
	}

	static GameObject Make(string name, Transform parent, Vector3 localPosition)
	{
		GameObject go = new GameObject(name);
		// The parent is set before the position, so localPosition is taken relative to that
		// parent; a null parent makes a root object.
		go.transform.parent = parent;
		go.transform.localPosition = localPosition;
		return go;
	}

	static GameObject Inactive(string name, Transform parent)
	{
		GameObject go = Make(name, parent, Vector3.zero);
		// Children added later report activeInHierarchy false while this object stays inactive.
		go.SetActive(false);
		return go;
	}

	static GUIText Text(string name, Transform parent, int fontSize)
	{
		GUIText text = Make(name, parent, Vector3.zero).AddComponent<GUIText>();
		text.fontSize = fontSize;
		return text;
	}
}
