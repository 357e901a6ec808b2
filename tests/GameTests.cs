/*
 * Drives the game with text commands through Program.Do, such as wait, click, swipe, key, hit,
 * send and screen, and then checks PlayerPrefs, GUIText strings, transforms and active flags of
 * named objects. Each test enters through Launch, StartGame or Play, each of which builds on the
 * one before, so what a test sees depends on the whole command chain ahead of its asserts. Find
 * and Text look objects up by name in Host.Objects and do not filter by activeInHierarchy the way
 * GameObject.Find does.
 */
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// A test for each thing the game does, then the rules that those rest on, all through the
/// example's scenes and commands. The engine stand-in is one shared host, so the tests run one at
/// a time.
/// </summary>
public class GameTests
{
	/// <summary>
	/// Commands run in the order given, so each sees the state the earlier ones left.
	/// </summary>
	static void Run(params string[] lines)
	{
		foreach (string line in lines)
			Program.Do(line);
	}

	//Scene "0", built but not yet run
	static void Launch()
	{
		Host.Reset();
		Scenes.Launch();
	}

	//Scene "0" for one frame, which loads scene "1", then a second of it
	static void StartGame(params string[] lines)
	{
		Launch();
		Run("wait 1");
		Run(lines);
	}

	//Picks the first character and taps once: score 1
	static void Play(params string[] lines)
	{
		StartGame("click PlayButtonChar", "wait 1", "click TouchGUI", "wait 1");
		Run(lines);
	}

	static GameObject Find(string name)
	{
		// Inactive objects are found too, and First throws if no object has the name, whereas
		// GameObject.Find skips inactive objects and gives null.
		return Host.Objects.First(go => go.name == name);
	}

	static string Text(string name)
	{
		// GetComponent gives null when there is no GUIText, so a missing one throws here rather
		// than failing an assert.
		return Find(name).GetComponent<GUIText>().text;
	}

	[Fact]
	public void Launch_StoresSettingsAndAdOrder()
	{
		Launch();
		// One step runs the first frame of scene "0", and the launch controller stores its
		// settings during that frame.
		Host.Step();
		Assert.Equal(1, PlayerPrefs.GetInt("UnityPro"));
		Assert.Equal(1, PlayerPrefs.GetInt("MobileDevice"));
		Assert.Equal("1000001", PlayerPrefs.GetString("UnityAdsAppID"));
		Assert.Equal("rewardedVideo", PlayerPrefs.GetString("UnityAdsAd1Retry"));
		Assert.Equal("UnityAds", PlayerPrefs.GetString("AdNetwork0"));
		Assert.Equal("Vungle", PlayerPrefs.GetString("AdNetwork1"));
		Assert.Equal(2, PlayerPrefs.GetInt("AdNetworkLength"));
		Assert.Equal("com.example.roadcrossing", PlayerPrefs.GetString("GameBundleIdentifier"));
	}

	[Fact]
	public void Launch_OnDesktop_StoresNoMobileAndKeepsOrderAndRepeats()
	{
		Launch();
		LaunchController controller = Find("LaunchController").GetComponent<LaunchController>();
		// These changes come after Launch but before the first Step, so the controller reads them
		// when it first runs.
		controller.desktop = true;
		controller.AdCascadeOrder = new[] { LaunchController.Network.Vungle, LaunchController.Network.HeyZap, LaunchController.Network.UnityAds, LaunchController.Network.Vungle };
		Host.Step();
		Assert.Equal(0, PlayerPrefs.GetInt("MobileDevice"));
		// Four networks go in and three are stored: HeyZap drops out, while Vungle's repeat and
		// the order are kept.
		Assert.Equal(new[] { "Vungle", "UnityAds", "Vungle" }, Enumerable.Range(0, PlayerPrefs.GetInt("AdNetworkLength")).Select(i => PlayerPrefs.GetString("AdNetwork" + i)));
	}

	[Fact]
	public void Loading_LoadsGameAndLiftsGreyScreen_LoadingSpriteTurns()
	{
		Launch();
		GameObject loading = Find("Loading"), wheel = Find("LoadingWheel");
		// The screen is set to portrait before the first frame, so the portrait sprite and its
		// scales are chosen on that frame.
		Run("screen 720 1280");
		Host.Step();
		Assert.Equal("Portrait", loading.GetComponent<SpriteRenderer>().sprite.name);
		Assert.Equal(0.6f, loading.transform.localScale.y, 3);
		Assert.Equal(0.5f, wheel.transform.localScale.x, 3);
		Assert.NotNull(GameObject.Find("Main Environment"));
		Assert.Null(GameObject.Find("Loading"));
		// The grey screen is still up at 0.95 s and gone by 1.05 s, so it lifts at about one
		// second.
		Run("wait 0.95");
		Assert.True(Find("GreyScreen").activeSelf);
		Run("wait 0.1");
		Assert.False(Find("GreyScreen").activeSelf);
	}

	[Fact]
	public void KeyP_ClearsSavedData()
	{
		StartGame("key P");
		// UnityPro was stored at launch, so its absence shows that key P cleared the saved prefs.
		Assert.False(PlayerPrefs.HasKey("UnityPro"));
	}

	[Fact]
	public void Browse_ShowsNextAndPreviousCharacter()
	{
		// A leftward swipe of 70 browses forward to the next character, and the swipe sound object
		// appears at once.
		StartGame("swipe TouchCharacterGUI -70 0");
		Assert.Contains(Host.Objects, go => go.name == "SwipeSound");
		Run("wait 1");
		Assert.Equal("Fox", Text("Name"));
		Assert.True(Find("Lock").activeSelf);
		Assert.Equal("0.99 $ /", Text("UnlockText"));
		Assert.Equal("100 Coin", Text("UnlockText1"));
		Assert.Equal(0, PlayerPrefs.GetInt("CurrentCharacterIndex"));
		Assert.Equal(0.0369f, Find("Fox").transform.localScale.x, 4);
		// Swiping back and switching to portrait in the same run also changes the name's font
		// size, to 18.
		Run("swipe TouchCharacterGUI 70 0", "screen 720 1280", "wait 0.1");
		Assert.Equal("Rabbit", Text("Name"));
		Assert.False(Find("Lock").activeSelf);
		Assert.Equal(18, Find("Name").GetComponent<GUIText>().fontSize);
	}

	[Fact]
	public void Browse_FourthCharacterPrice_ReadsTwoDecimals()
	{
		Launch();
		Host.Step();
		// The extra character is parented under AllCharacters after the first frame but before the
		// swipes, so three swipes reach it as the fourth one.
		new GameObject("Bear").AddComponent<Animator>().transform.parent = Find("AllCharacters").transform;
		Run("wait 0.5", "swipe TouchCharacterGUI -70 0", "swipe TouchCharacterGUI -70 0", "swipe TouchCharacterGUI -70 0");
		Assert.Equal("Bear", Text("Name"));
		Assert.Equal("2.99 $ /", Text("UnlockText"));
	}

	[Fact]
	public void PlayButton_StartsUnlockedCharacter()
	{
		StartGame("click PlayButtonChar", "wait 0.5");
		Assert.False(Find("CharacterScreen").activeSelf);
		Assert.True(Find("TouchGUI").activeSelf);
		Assert.Equal("Rabbit", CharacterStart.instance.Char.name);
		Assert.Same(Find("Player").transform, CharacterStart.instance.Char.transform.parent);
	}

	[Fact]
	public void PlayButton_UnlocksWithEnoughCoins_ElsePurchaseAnswersUnpaid()
	{
		Launch();
		// Fox costs 100 coins, so 150 coins leave 50 after the unlock, and the next locked
		// character can't be bought with what remains.
		PlayerPrefs.SetInt("TotalCoins", 150);
		Run("wait 1", "swipe TouchCharacterGUI -70 0", "click PlayButtonChar", "wait 0.5");
		Assert.Equal("Successfully Unlocked", Text("NotEnoughCoin"));
		Assert.Equal(50, PlayerPrefs.GetInt("TotalCoins"));
		Assert.Equal("50", Text("TotalCoins"));
		Assert.Equal("Open", PlayerPrefs.GetString("Fox"));
		Run("swipe TouchCharacterGUI -70 0", "click PlayButtonChar", "wait 0.5");
		Assert.Equal("1.99 $ /", Text("UnlockText"));
		Assert.Equal("Not Enough Coin", Text("NotEnoughCoin"));
		Assert.Equal(50, PlayerPrefs.GetInt("TotalCoins"));
		// Fox is now open, so swiping back to it and pressing play starts it.
		Run("swipe TouchCharacterGUI 70 0", "click PlayButtonChar", "wait 0.5");
		Assert.Equal("Fox", CharacterStart.instance.Char.name);
	}

	[Fact]
	public void FirstTap_HidesTitleAndPlaysIntro()
	{
		StartGame("click PlayButtonChar", "wait 1", "click TouchGUI");
		Assert.False(Find("Title").activeSelf);
		Assert.False(Find("TopScore").activeSelf);
		Assert.True(Find("PlayerParent").GetComponent<Animator>().enabled);
		Run("wait 1.5");
		Assert.False(Find("PlayerParent").GetComponent<Animator>().enabled);
		Assert.False(Find("TouchGUI").GetComponent<FirstTouch>().enabled);
		Assert.Equal("1", Text("CurrentScore"));
	}

	[Fact]
	public void Move_StepsForwardSidewaysAndBack_ScoreNeverBelowOne()
	{
		Play();
		Transform player = Find("PlayerParent").transform;
		// After the first tap z is 86.6. A left swipe puts x at 177.56, and the camera follows at
		// 209.6, which is 32.04 further along x.
		Assert.Equal(86.6f, player.localPosition.z, 2);
		Run("swipe TouchGUI -100 0", "wait 1");
		Assert.Equal(177.56f, player.localPosition.x, 2);
		Assert.Equal(209.6f, Camera.main.transform.localPosition.x, 2);
		// The right swipe moves x by 5 to 182.56, and the tap adds one 6-unit row, so z goes from
		// 86.6 to 92.6 and the score to 2.
		Run("swipe TouchGUI 100 0", "wait 1", "click TouchGUI", "wait 1");
		Assert.Equal(182.56f, player.localPosition.x, 2);
		Assert.Equal(92.6f, player.localPosition.z, 2);
		Assert.Equal("2", Text("CurrentScore"));
		// Two back steps take z from 92.6 down 12 to 80.6, yet the score stops at 1.
		Run("swipe TouchGUI 0 -100", "wait 1", "swipe TouchGUI 0 -100", "wait 1");
		Assert.Equal(80.6f, player.localPosition.z, 2);
		Assert.Equal("1", Text("CurrentScore"));
	}

	[Theory]
	[InlineData(83.2f, 86.6f)]
	[InlineData(84.0f, 92.6f)]
	public void Move_CentresOnTheSixUnitGrid(float z, float expected)
	{
		StartGame("click PlayButtonChar", "wait 1");
		Transform player = Find("PlayerParent").transform;
		player.localPosition = new Vector3(player.localPosition.x, player.localPosition.y, z);
		Run("click TouchGUI", "wait 1");
		Assert.Equal(expected, player.localPosition.z, 2);
	}

	[Theory]
	[InlineData(20, -20, "Forward")]
	[InlineData(-50, 40, "Left")]
	[InlineData(50, 0, "Right")]
	[InlineData(10, -50, "Backward")]
	[InlineData(10, 50, "Forward")]
	public void TouchArea_TurnsTravelIntoDirection(int dx, int dy, string direction)
	{
		// The larger axis decides the direction. Upward travel and the tie at 20,-20 both give
		// Forward, and only a mostly downward swipe gives Backward.
		Play("swipe TouchGUI " + dx + " " + dy);
		Assert.Equal(direction, GameManager.instance.MovingDirection);
	}

	[Fact]
	public void CarHit_ShowsDeadScreenAfterOneAndHalfSeconds()
	{
		// The die flag is set and the controls hide at once, but the dead window appears only
		// between 1.4 s and 1.6 s.
		Play("hit Player Car", "wait 1.4");
		Assert.True(Find("Player").GetComponent<Animator>().GetBool("Die"));
		Assert.False(Find("TouchGUI").activeSelf);
		Assert.False(Find("GUIWindow").activeSelf);
		Run("wait 0.2");
		Assert.True(Find("GUIWindow").activeSelf);
	}

	[Fact]
	public void Camera_FollowsSteps_EagleTakesIdlePlayer()
	{
		Play();
		// Eight steps carry the camera past z 30. The player then idles about 10 s with no eagle
		// and is taken by about 14 s, which ends the run.
		for (int i = 0; i < 8; i++)
			Run("click TouchGUI", "wait 1");
		Assert.True(Camera.main.transform.localPosition.z > 30);
		Run("wait 9");
		Assert.False(Find("Eagle").activeSelf);
		Assert.False(Find("GroundExplosion").activeSelf);
		Run("wait 4");
		Assert.True(Find("GroundExplosion").activeSelf);
		Assert.False(Find("Player").activeSelf);
		Assert.True(Find("GUIWindow").activeSelf);
	}

	[Fact]
	public void BoatOverlap_ShowsDeadScreen()
	{
		Play("send GameManager PlayerDieForBoatOverlap");
		Assert.True(Find("GUIWindow").activeSelf);
		Assert.Equal("GUI", GameManager.instance.CurrentWindowName);
		Assert.Contains(Host.Objects, go => go.name == "FlirtSound");
	}

	[Fact]
	public void CoinBox_PaysAfterTwoAndHalfSeconds_ComesBackAfterEighteen()
	{
		// No coins arrive within 2.4 s. By 2.6 s the box has paid 100, and it stays hidden at 17.8
		// s but pays again when hit at 18 s.
		StartGame("hit CoinBox Player", "wait 2.4");
		Assert.False(Find("CoinMesh").activeSelf);
		Assert.Equal("0", Text("TotalCoins"));
		Run("wait 0.2", "hit CoinBox Player");
		Assert.Equal(100, PlayerPrefs.GetInt("TotalCoins"));
		Assert.Equal("100", Text("TotalCoins"));
		Run("wait 15.2");
		Assert.False(Find("CoinMesh").activeSelf);
		Assert.DoesNotContain(Host.Objects, go => go.name == "Coin");
		Run("wait 0.2", "hit CoinBox Player", "wait 2.6");
		Assert.Equal(200, PlayerPrefs.GetInt("TotalCoins"));
	}

	[Fact]
	public void Restart_ReshufflesAndResetsScore_AdEverySecondTime()
	{
		Play("click TouchGUI", "wait 1");
		// Console output is captured so the ad log lines can be checked. The finally block puts
		// the real writer back even if an assert fails.
		StringWriter log = new StringWriter();
		TextWriter console = System.Console.Out;
		System.Console.SetOut(log);
		try
		{
			Run("send Main Environment OnRestart");
			Assert.Equal(0, ScoreManager.instance.ScoreCount);
			Assert.Equal(80.89f, Find("PlayerParent").transform.localPosition.z, 2);
			Assert.DoesNotContain("ad for", log.ToString());
			Run("send Main Environment OnRestart");
			// The first restart shows no ad and the second shows one from UnityAds, the first
			// network, after which TimesPlayed goes back to 0.
			Assert.Contains("ad for DEFAULT from UnityAds", log.ToString());
			Assert.Equal(0, PlayerPrefs.GetInt("TimesPlayed"));
		}
		finally
		{
			System.Console.SetOut(console);
		}
		MainEnvironment environment = MainEnvironment.instance;
		// The 28 pieces sit 6 apart from -210, rotated by Rand. With Rand 3, piece 0 is at -192
		// and piece 25 wraps round to -210.
		Assert.Equal(Enumerable.Range(0, 28).Select(i => -210f + 6 * ((i + environment.Rand) % 28)), environment.Objects.Select(piece => piece.transform.localPosition.z));
	}

	[Fact]
	public void ExtraLife_RevivesAtSafePosition_KeepsScore()
	{
		// After the revive the player is back at z 80.89 with score 2 and an enabled collider, so
		// the next car hit kills again.
		Play("click TouchGUI", "wait 1", "hit Player Car", "wait 1.5", "send ExtraLife OnButtonPress");
		Assert.Equal(80.89f, Find("PlayerParent").transform.localPosition.z, 2);
		Assert.Equal(2, ScoreManager.instance.ScoreCount);
		Assert.Equal("GamePlay", GameManager.instance.CurrentWindowName);
		Assert.True(Find("Player").GetComponent<BoxCollider>().enabled);
		Run("hit Player Car");
		Assert.Equal("GUI", GameManager.instance.CurrentWindowName);
	}

	[Theory]
	[InlineData(false, 1f)]
	[InlineData(true, 3f)]
	public void DeadScreen_ShowsPanelsAfterItsTime(bool photoFrame, float seconds)
	{
		Play();
		// With PhotoFrame active the panels wait 3 s instead of 1. No panel is up 0.1 s before
		// that time, and at least one is up 0.1 s after it.
		Find("PhotoFrame").SetActive(photoFrame);
		Run("send GameManager PlayerDieForBoatOverlap", "wait " + (seconds - 0.1f));
		Assert.DoesNotContain(new[] { "TopPanel", "MidPanel", "BottomPanel" }, name => Find(name).activeSelf);
		Run("wait 0.2");
		Assert.Contains(new[] { "TopPanel", "MidPanel", "BottomPanel" }, name => Find(name).activeSelf);
	}

	[Fact]
	public void Orientation_ResizesGuiCamerasAndCoinEffect()
	{
		StartGame();
		// The landscape font is 55. In portrait the field of view is 25.5, the play button is
		// scaled 0.6 and the coin effect 0.5. Back in landscape the values return to 15.5 and 1.
		Assert.Equal(55, Find("TotalCoins").GetComponent<GUIText>().fontSize);
		Run("screen 720 1280", "wait 0.1", "hit CoinBox Player");
		Assert.Equal(25.5f, Camera.main.fieldOfView);
		Assert.Equal(0.6f, Find("PlayButtonTexture").transform.localScale.y, 3);
		Assert.Equal(0.5f, Find("CoinCollectionAnim").transform.localScale.y, 3);
		Run("screen 1280 720", "wait 0.1");
		Assert.Equal(15.5f, Camera.main.fieldOfView);
		Assert.Equal(1f, Find("PlayButtonTexture").transform.localScale.y, 3);
	}

	[Fact]
	public void Environment_ShufflesPools_AndSoundsGoAfterTheirTime()
	{
		StartGame("swipe TouchCharacterGUI -70 0");
		MainEnvironment environment = MainEnvironment.instance;
		Assert.Equal(-210f + 6 * environment.Rand, environment.Objects[0].transform.localPosition.z);
		float z = Find("Piece3").transform.localPosition.z;
		Run("hit ObjectPooling Piece3");
		// A piece hit by ObjectPooling jumps 264 forward, which is 44 rows of 6.
		Assert.Equal(z + 264, Find("Piece3").transform.localPosition.z);
		Assert.Contains(Host.Objects, go => go.name == "SwipeSound");
		Run("wait 1");
		// The swipe sound object is gone within a second of the swipe.
		Assert.DoesNotContain(Host.Objects, go => go.name == "SwipeSound");
	}
}
