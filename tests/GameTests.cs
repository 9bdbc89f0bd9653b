/*
 * Plays the game's levels through typed commands to Program.Do (load, click, tap, key, send, wait)
 * and then reads the state of named objects and the static fields of LevelManager. Game time moves
 * forward only through wait commands, so the helpers step it in 0.02 second frames. Until waits
 * for a state, StartRun opens a run and Fly plays it. Tests must not run in parallel because the
 * loaded level, LevelManager's statics and saved preferences are shared by every test.
 */
using System;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Plays the example's levels with the host's typed commands, as a player would.
/// </summary>
public class GameTests
{
	/// <summary>
	/// xUnit builds a new instance for each test, so this reset runs before each one and keeps
	/// saved values, such as the high score that one test asserts is 0, from leaking between tests.
	/// </summary>
	public GameTests()
	{
		PlayerPrefs.DeleteAll();
		Levels.Register();
	}

	static T Get<T>(string name) where T : Component { return GameObject.Find(name).GetComponent<T>(); }

	static Vector3 At(string name) { return GameObject.Find(name).transform.position; }

	static string Text(string name) { return Get<TextMesh>(name).text; }

	/// <summary>
	/// Steps one frame at a time and fails after 500 frames, which is 10 seconds of game time, so a
	/// state that is never reached fails with its name instead of hanging.
	/// </summary>
	static void Until(GameState state)
	{
		for (int frames = 0; LevelManager.state != state; frames++)
		{
			Assert.True(frames < 500, "no " + state);
			Program.Do("wait 0.02");
		}
		// One more frame lets whatever the new state starts run once before the caller checks it.
		Program.Do("wait 0.02");
	}

	/// <summary>
	/// Leaves the player in a fresh run. The first tap comes from TapToPlay itself.
	/// </summary>
	static void StartRun()
	{
		Program.Do("load Game");
		Program.Do("click PlayButton");
		Program.Do("click TapToPlay");
	}

	/// <summary>Taps whenever the player falls below the gap's middle, until the score reaches the goal.</summary>
	static void Fly(int goal)
	{
		// Asserting Play on each step makes a crash fail the test at once, since the score would
		// never reach the goal and the loop would not end.
		while (LevelManager.score < goal)
		{
			Assert.Equal(GameState.Play, LevelManager.state);
			// Tapping only when below -0.3 and already falling keeps the bird near the gap's
			// middle without overshooting upward.
			Program.Do(At("Player").y < -0.3f && Get<Rigidbody2D>("Player").velocity.y < 0 ? "tap" : "wait 0.02");
		}
	}

	[Fact]
	public void SplashAndInfoFadeOutThenLoadTheirTarget()
	{
		Program.Do("load Splash");
		// Splash leads to Info and Info leads to Game. Each level holds for 3 seconds, then starts
		// its fade while still loaded, and loads its target about half a second later.
		foreach (var next in new[] { "Info", "Game" })
		{
			string level = Application.loadedLevelName;
			Program.Do("wait 3");
			Assert.Equal("FadeOut", Get<Animator>("BlackFade").trigger);
			Assert.Equal(level, Application.loadedLevelName);
			Program.Do("wait 0.52");
			Assert.Equal(next, Application.loadedLevelName);
		}
	}

	[Fact]
	public void SortingLayerIsSetAndADepthOfZeroKeepsTheOrder()
	{
		Program.Do("load Game");
		Assert.Equal("Background", Get<Renderer>("Background").sortingLayerName);
		Assert.Equal(-1, Get<Renderer>("Background").sortingOrder);
		Assert.Equal("Foreground", Get<Renderer>("Grass").sortingLayerName);
		Assert.Equal(2, Get<Renderer>("Grass").sortingOrder);
	}

	[Fact]
	public void FlashPlaysItsFadeClips()
	{
		Program.Do("load Game");
		Program.Do("send Flash FadeIn");
		Assert.Equal("FlashFadeIn", Get<Animation>("Flash").clip);
		Program.Do("send Flash FadeOut");
		Assert.Equal("FlashFadeOut", Get<Animation>("Flash").clip);
	}

	[Fact]
	public void PlayShowsThePromptAndTapToPlayStartsWithAJump()
	{
		Program.Do("load Game");
		Program.Do("click PlayButton");
		Program.Do("wait 0.02");
		// One frame after Play, the menu has moved off to y = -10 and the prompt shows at x = 0.
		Assert.Equal(-10f, At("Menu").y);
		Assert.Equal(0f, At("Prompt").x);
		Assert.Equal("0", Text("Score"));
		Program.Do("click TapToPlay");
		Program.Do("wait 0.02");
		Assert.Equal(GameState.Play, LevelManager.state);
		Assert.Equal(1, Get<AudioSource>("Player").plays);
		// The prompt is still at x = 0 after 1.12 seconds and has moved off to x = -5 by 1.22
		// seconds.
		Program.Do("wait 1.1");
		Assert.Equal(0f, At("Prompt").x);
		Program.Do("wait 0.1");
		Assert.Equal(-5f, At("Prompt").x);
	}

	[Fact]
	public void TapsPassTheGapForAPointAndTheGroundKills()
	{
		StartRun();
		Program.Do("tap");
		Program.Do("wait 0.02");
		Assert.True(Get<Rigidbody2D>("Player").velocity.y > 4.5f);
		Fly(1);
		Assert.Equal("1", Text("Score"));
		Until(GameState.Dead);
		Assert.Equal(1, Get<AudioSource>("SfxCrash").plays);
		Assert.Equal(1, Get<AudioSource>("SfxDeath").plays);
		Assert.Equal("Flash", Get<Animator>("WhiteFlash").trigger);
		// The score label is cleared on death.
		Assert.Equal("", Text("Score"));
		Program.Do("tap");
		Program.Do("wait 0.02");
		// After death a tap no longer lifts the player.
		Assert.True(Get<Rigidbody2D>("Player").velocity.y < 0f);
	}

	[Fact]
	public void TheEndPanelShowsTheRunAndPaysItsMedal()
	{
		StartRun();
		Fly(1);
		Until(GameState.Dead);
		Program.Do("wait 1");
		Assert.Equal("1", Text("CurrentScore"));
		Assert.Equal("0", Text("HighScore"));
		// One second after death the end panel still sits below the screen at y = -7. By 3.1
		// seconds it has risen to y = 0 and the high score shows the new best.
		Assert.Equal(-7f, At("EndPanel").y);
		Program.Do("wait 2.1");
		Assert.Equal(0f, At("EndPanel").y);
		Assert.Equal("1", Text("HighScore"));
		Assert.Null(Get<SpriteRenderer>("Medal").sprite);

		string[] medals = { "gold", "silver", "bronze" };
		// Each score is paired with the medal at the same index. Setting the score directly after
		// TapToPlay skips the flying, and the crash then awards the medal for that score.
		int[] scores = { 70, 40, 20 };
		for (int i = 0; i < medals.Length; i++)
		{
			Program.Do("click RetryButton");
			Until(GameState.GameEnd);
			Until(GameState.WaitToPlay);
			Assert.Equal(-7f, At("EndPanel").y);
			Assert.Equal(6f, At("Obstacles").x);
			Program.Do("click TapToPlay");
			LevelManager.score = scores[i];
			Until(GameState.Dead);
			Assert.Equal("medal_" + medals[i], Get<SpriteRenderer>("Medal").sprite.name);
		}
		PlayerData coins = DataManager.Instance.LoadPlayerData();
		// One coin of each kind shows that each run paid only its own medal.
		Assert.Equal(new[] { 1, 1, 1 }, new[] { coins.Gold, coins.Silver, coins.Bronze });

		Program.Do("click MenuButton");
		Until(GameState.MainMenu);
		Assert.Equal(0f, At("Menu").y);
		// With the in-memory high score cleared, the 70 shown after reloading can only come from
		// saved data.
		LevelManager.highscore = 0;
		Program.Do("load Game");
		Program.Do("click PlayButton");
		Program.Do("wait 0.02");
		Assert.Equal("70", Text("HighScore"));
	}

	[Fact]
	public void TheScrollerCarriesTheObstaclesAndStopsAtDeath()
	{
		Program.Do("load Game");
		// From x = 6.1 the lerp ends a rounding step off x = -6.
		GameObject.Find("SpawnPoint").transform.position = new Vector3(6.1f, 0f, 0f);
		// 205 frames is 4.1 seconds. On each pass the obstacles must reach below x = -5.9 and then
		// be back past x = 5.5, so they wrap around more than once.
		for (int trip = 0; trip < 2; trip++)
		{
			float least = 6f;
			for (int frames = 0; frames < 205; frames++)
			{
				Program.Do("wait 0.02");
				least = Math.Min(least, At("Obstacles").x);
			}
			Assert.True(least < -5.9f);
			Assert.True(At("Obstacles").x > 5.5f);
		}
		Program.Do("click PlayButton");
		Program.Do("click TapToPlay");
		Until(GameState.Dead);
		float x = At("Obstacles").x;
		Program.Do("wait 1");
		// Once the player is dead the obstacles stay exactly where they stopped.
		Assert.Equal(x, At("Obstacles").x);
	}

	[Fact]
	public void MenuButtonsMuteSignInAndLeave()
	{
		Program.Do("load Game");
		Program.Do("click MuteButton");
		foreach (var source in new[] { "Music", "SfxCrash", "SfxDeath", "Player" }) Assert.True(Get<AudioSource>(source).mute);
		Assert.Equal("unmute", Get<SpriteRenderer>("MuteButton").sprite.name);

		TextWriter stdout = Console.Out;
		var output = new StringWriter();
		Console.SetOut(output);
		Program.Do("click LeaderBoardButton");
		// Stdout is put back before any assert, so a failing assert cannot leave the console
		// redirected.
		Console.SetOut(stdout);
		Assert.True(Social.localUser.authenticated);
		Assert.Contains("leaderboard YOUR_LEADERBOARD_ID shown", output.ToString());

		// Each entry reads level:command:fader:destination and is split on the colons.
		foreach (var leave in new[] { "Game:click ShopButton:BlackFlash:Shop", "Game:key Escape:BlackFlash:Shop", "Credits:key Escape:BlackFade:Game", "Credits:click BackButton:BlackFade:Game" })
		{
			string[] step = leave.Split(':');
			Program.Do("load " + step[0]);
			Program.Do(step[1]);
			Assert.Equal("FadeOut", Get<Animator>(step[2]).trigger);
			Program.Do("wait 0.52");
			Assert.Equal(step[3], Application.loadedLevelName);
		}
	}

	[Fact]
	public void ATabFillsTheSlotsWithItsItems()
	{
		Program.Do("load Shop");
		Program.Do("click EyeTab");
		var slot = Get<ItemViewAdapter>("Item2");
		Assert.Equal("eye_2", slot.itemIcon.spriteName);
		Assert.Equal("2", slot.itemPriceAmount.text);
		Assert.Equal("market_0006_silver", slot.itemCurrencyIcon.spriteName);
		Assert.Null(GameObject.Find("Item3"));
		// A tab that is turned off ignores clicks, so the slots keep the eye items.
		Get<ShopTabButton>("MouthTab").tabEnable = false;
		Program.Do("click MouthTab");
		Assert.Equal("eye_2", slot.itemIcon.spriteName);
	}

	[Fact]
	public void SelectingASlotFramesItAndDressesThePreview()
	{
		Program.Do("load Shop");
		Program.Do("click Item2");
		Assert.Equal("littleframe white", Get<ItemViewAdapter>("Item2").background.spriteName);
		Assert.Equal(Color.gray, Get<ItemViewAdapter>("Item2").background.color);
		Assert.Equal("littleframe", Get<ItemViewAdapter>("Item0").background.spriteName);
		// Selecting Item2 on the tab that is open at load changes only the preview's head. Its eye
		// stays eye_0.
		Assert.Equal("head_2", Get<PlayerAutoControl>("Preview").head.sprite.name);
		Assert.Equal("eye_0", Get<PlayerAutoControl>("Preview").eye.sprite.name);
	}

	[Fact]
	public void CoinsFromARunBuyAnItemThePlayerWears()
	{
		StartRun();
		// A score of 20 earns the bronze medal, which adds one bronze coin to spend.
		Fly(20);
		Until(GameState.Dead);
		Program.Do("load Shop");
		Program.Do("wait 0.02");
		Assert.Equal("1", Text("Bronze"));

		Program.Do("click Item2");
		Program.Do("click BuyButton");
		// One bronze coin is not enough to buy Item2.
		Assert.False(Get<ItemViewAdapter>("Item2").item.purchased);
		Program.Do("click Item1");
		Program.Do("click BuyButton");
		var bought = Get<ItemViewAdapter>("Item1");
		Assert.True(bought.item.purchased && bought.item.equipped);
		Assert.False(bought.itemPriceAmount.transform.parent.gameObject.activeInHierarchy);
		Assert.True(bought.itemStatus.gameObject.activeInHierarchy);
		// Item1 costs the single bronze coin.
		Assert.Equal("0", Text("Bronze"));

		Program.Do("click Item0");
		Program.Do("click BuyButton");
		Program.Do("click Item1");
		// Pressing Buy on an item already owned equips it again, and only one item of a kind stays
		// equipped.
		Program.Do("click BuyButton");
		Assert.True(bought.item.equipped);
		Assert.False(Get<ItemViewAdapter>("Item0").item.equipped);

		// Both ways out of the shop lead to Game, where the player wears the bought head.
		foreach (var back in new[] { "click BackButton", "key Escape" })
		{
			Program.Do("load Shop");
			Program.Do(back);
			Program.Do("wait 0.52");
			Assert.Equal("head_1", Get<PlayerController>("Player").head.sprite.name);
		}
	}
}
