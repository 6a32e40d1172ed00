/*
 * Plays the fighting level through the console commands. The tests check velocities, facing,
 * animator flags, shown objects, health and printed sound lines. The constructor resets the
 * engine's static state and captures console output. Each test therefore starts one frame into a
 * fresh level, with every script started and nothing printed.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>
/// Each test plays the levels that the example builds, through the engine's frame step.
/// </summary>
public class GameTests
{
	readonly StringWriter printed = new StringWriter();

	public GameTests()
	{
		// Played sounds are printed lines, so capturing the output lets the tests check them.
		Console.SetOut(printed);
		Host.BuildLevel = Program.Load;
		// The time scale and the quit flag are static and survive an earlier test that paused or
		// quit.
		Time.timeScale = 1;
		Application.hasQuit = false;
		Application.LoadLevel("Scene");
		// One empty frame runs every script's Start and leaves no key counted as held before.
		Run("hold", "frames 1");
		printed.GetStringBuilder().Clear();
	}

	static void Run(params string[] lines) => Array.ForEach(lines, Program.Run);
	static GameObject Find(string name) => Program.Find(name);
	static Animator Sprite(string player) => Find(player + "_sprite").GetComponent<Animator>();
	static int Health(string player) => Find(player).GetComponent<Player1>()?.curHealth ?? Find(player).GetComponent<Player2>().curHealth;

	[Theory]
	[InlineData("Player1", "LeftArrow", "RightArrow", "UpArrow", "GroundCheck")]
	[InlineData("Player2", "A", "D", "W", "GroundCheck1")]
	public void PlayerRunsTurnsAndJumpsOnlyWhileGrounded(string player, string left, string right, string up, string check)
	{
		var body = Find(player).GetComponent<Rigidbody2D>();
		// Holding right gives an axis of 1, times maxSpeed 10.
		Run($"hold {right}", "frames 1");
		Assert.Equal(10, body.velocity.x);
		Run($"hold {left}", "frames 1");
		Assert.Equal(-1, Find(player).transform.localScale.x);
		Run($"hold {up}", "frames 1");
		Assert.Equal(0, body.velocity.y);
		// A frame with keys released is needed between presses, because GetKeyDown ignores a key
		// that was held on the frame before.
		Run($"enter {check} Ground", $"exit {check} Ground", "hold", "frames 1", $"hold {up}", "frames 1");
		Assert.Equal(0, body.velocity.y);
		Run($"enter {check} Ground", "hold", "frames 1", $"hold {up}", "frames 1");
		// While grounded, one press adds jumpForce 8 to the vertical speed.
		Assert.Equal(8, body.velocity.y);
	}

	[Theory]
	[InlineData("Player1", "DownArrow", "_side", "attack_side", "[sound] Player1: attack_side")]
	[InlineData("Player1", "PageDown", "_top", "attack_top", "")]
	[InlineData("Player2", "V", "_side", "attack_side1", "")]
	[InlineData("Player2", "B", "_top", "attack_top1", "")]
	public void AttackShowsOnlyWhileItsKeyIsHeld(string player, string key, string attack, string flag, string sound)
	{
		Run($"hold {key}", "frames 1");
		Assert.True(Find(player + attack).activeSelf);
		Assert.True(Sprite(player).GetBool(flag));
		// Only the first case plays a sound; the other cases expect nothing printed.
		Assert.Equal(sound, printed.ToString().Trim());
		Run("hold", "frames 1");
		Assert.False(Find(player + attack).activeSelf);
		Assert.False(Sprite(player).GetBool(flag));
	}

	[Fact]
	public void FartHurtsEachPlayerOnEntryAfterItsCoolDown()
	{
		// The constructor frame plus 48 frames puts game time near 0.98 s, where an entry is
		// expected not to hurt. Two more frames pass one second.
		Run("frames 48", "enter fartdamage Player1");
		Assert.Equal(4, Health("Player1"));
		Run("frames 2", "enter fartdamage Player1", "enter fartdamage Player2");
		Assert.Equal(3, Health("Player1"));
		Assert.Equal(3, Health("Player2"));
		Assert.Contains("[sound] Player1: hit", printed.ToString());
		// After 99 more frames, another entry by the same player is expected to do nothing.
		Run("frames 99", "enter fartdamage Player1");
		Assert.Equal(3, Health("Player1"));
	}

	[Fact]
	public void HudShowsEachPlayersHearts()
	{
		Run("send Player1 Damage 1", "send Player2 Damage 2", "frames 1");
		var hud = Find("HUD").GetComponent<HUD>();
		Assert.Equal("hearts3", hud.HeartsUI.sprite.name);
		Assert.Equal("hearts2", hud.HeartsUI2.sprite.name);
		// This takes health to 6, which Player1's Update cuts to 4. The players update before the
		// HUD because they were created first.
		Run("send Player1 Damage -3", "frames 1");
		Assert.Equal("hearts4", hud.HeartsUI.sprite.name);
	}

	[Theory]
	[InlineData("Player2", "Player1")]
	[InlineData("Player1", "Player2")]
	public void DeathHandsTheWinToTheOtherAndReturnsToIntro(string loser, string winner)
	{
		// Health drops to 0, and the next Update runs Die.
		Run($"send {loser} Damage 4", "frames 1");
		Assert.True(Sprite(loser).GetBool("isDead"));
		Assert.True(Sprite(winner).GetBool("win"));
		var stopped = Find("Player1").behaviours.Concat(Find("Player2").behaviours).Append(Find("fartdamage").GetComponent<Fart>());
		Assert.All(stopped, script => Assert.False(script.enabled));
		// ChangeLevel is due 4 s, or 200 frames, after death. After 199 frames it is just short,
		// and two more frames pass it.
		Run("frames 199");
		Assert.Equal("Scene", Application.loadedLevelName);
		Run("frames 2");
		Assert.Equal("Intro", Application.loadedLevelName);
	}

	[Fact]
	public void EscapeTogglesPauseAndTheMenuRestartsOrQuits()
	{
		Run("hold Escape", "frames 1");
		Assert.Equal(0, Time.timeScale);
		Assert.True(Find("PauseMenu").activeSelf);
		// Update still runs at time scale 0, so Escape can resume the game.
		Run("hold", "frames 1", "hold Escape", "frames 1");
		Assert.Equal(1, Time.timeScale);
		Assert.False(Find("PauseMenu").activeSelf);
		Run("hold", "frames 1", "hold Escape", "frames 1", "send Pause QuitLevl");
		Assert.True(Application.hasQuit);
		Run("send Pause RestartLevl");
		Assert.Equal("Intro", Application.loadedLevelName);
		Assert.Equal(1, Time.timeScale);
	}

	[Fact]
	public void IntroScreamsAndItsButtonsStartAndExit()
	{
		Application.LoadLevel("Intro");
		// The scream plays in the first frame of the intro.
		Run("frames 1", "send Exit Quit");
		Assert.Equal("[sound] Scream: scream", printed.ToString().Trim());
		Assert.True(Application.hasQuit);
		Run("send Start Example");
		Assert.Equal("Scene", Application.loadedLevelName);
	}

	[Fact]
	public void OnaraPlaysTheClipItsEventNames()
	{
		Run("send fartdamage PlaySound 0");
		Assert.Equal("[sound] fartdamage: fart", printed.ToString().Trim());
	}

	[Fact]
	public void FanIsSolidAndRisesForPlayersAndATriggerOtherwise()
	{
		var fan = Find("Fan");
		// Player1_sprite carries the Player tag, while Ground has no tag.
		Run("touch Fan Player1_sprite");
		Assert.False(fan.GetComponent<Collider2D>().isTrigger);
		Assert.Equal(80, fan.GetComponent<Rigidbody2D>().velocity.y);
		Run("touch Fan Ground");
		Assert.True(fan.GetComponent<Collider2D>().isTrigger);
	}
}
