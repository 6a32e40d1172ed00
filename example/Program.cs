/*
 * Runs a text console over the game's scripts. Main points the engine's level loading at Load,
 * opens the intro, then passes each typed line to Run until a script quits or input ends. Run
 * turns a command into engine calls: it holds keys, steps frames, or sends the contact and named
 * messages that the scripts handle. Load creates every object, component and script field of a
 * level by name. Show and ShowPlayer print the state that a screen would draw.
 */
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The host's part: builds the levels, reads typed commands, prints what a screen and speakers would show.
/// </summary>
public static class Program
{
	const string Help = "commands: hold KEY... | frames N | enter/stay/exit OBJ OTHER | touch OBJ OTHER | send OBJ METHOD [N] | show";

	public static void Main()
	{
		// This must be set before the first LoadLevel, which calls Host.BuildLevel to fill the
		// level.
		Host.BuildLevel = Load;
		Application.LoadLevel("Intro");
		string line;
		// The loop ends when a script calls Application.Quit or standard input closes.
		while (!Application.hasQuit && (line = Console.ReadLine()) != null)
		{
			// A bad command throws and prints the help line instead, for example an empty line, a
			// missing argument, or an unknown key or object name.
			try { Run(line); }
			catch (Exception) { Console.WriteLine(Help); }
		}
	}

	public static void Run(string line)
	{
		var word = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		switch (word[0])
		{
			case "hold":
				// This replaces the whole held set, so a bare hold releases every key. GetKeyDown
				// sees a newly held key on the next frame step.
				Input.held = word.Skip(1).Select(Enum.Parse<KeyCode>).ToHashSet();
				break;
			case "frames":
				// Each step is 0.02 s of game time, so 50 frames make one second at time scale 1.
				for (int i = int.Parse(word[1]); i > 0; i--)
					Host.Frame(0.02f);
				break;
			case "enter": case "stay": case "exit":
				var collider = Find(word[2]).GetComponent<Collider2D>();
				// The message name is built from the verb, so stay gives OnTriggerStay2D, and the
				// second object's collider is passed along.
				Find(word[1]).SendMessage("OnTrigger" + char.ToUpper(word[0][0]) + word[0][1..] + "2D", collider);
				break;
			case "touch":
				// Only the other object travels with the contact, and the message is always
				// OnCollisionStay2D.
				var collision = new Collision2D { gameObject = Find(word[2]) };
				Find(word[1]).SendMessage("OnCollisionStay2D", collision);
				break;
			case "send":
				// The optional whole number is boxed as the single argument; without it null is
				// passed, and a method with no parameters gets nothing.
				Find(word[1]).SendMessage(word[2], word.Length > 3 ? int.Parse(word[3]) : null);
				break;
			case "show":
				Show();
				break;
			default:
				throw new FormatException();
		}
	}

	// Any object of the level, shown or not.
	public static GameObject Find(string name) => GameObject.all.First(g => g.name == name);

	static void Show()
	{
		Console.WriteLine($"level {Application.loadedLevelName}, time scale {Time.timeScale}");
		// Only the fighting level has the players, HUD, fan and pause menu, so looking them up in
		// the intro would throw.
		if (Application.loadedLevelName != "Scene")
			return;
		var hud = Find("HUD").GetComponent<HUD>();
		ShowPlayer("Player1", Find("Player1").GetComponent<Player1>().curHealth, hud.HeartsUI);
		ShowPlayer("Player2", Find("Player2").GetComponent<Player2>().curHealth, hud.HeartsUI2);
		var fan = Find("Fan");
		Console.WriteLine($"Fan: trigger {fan.GetComponent<Collider2D>().isTrigger}, velocity {fan.GetComponent<Rigidbody2D>().velocity}");
		Console.WriteLine("pause menu " + (Find("PauseMenu").activeSelf ? "up" : "hidden"));
	}

	static void ShowPlayer(string name, int health, Image hearts)
	{
		var player = Find(name);
		var flags = Find(name + "_sprite").GetComponent<Animator>().values.Select(v => $"{v.Key}={v.Value}");
		// This lists only the attack objects that are shown right now.
		var attacks = new[] { "_side", "_top" }.Where(a => Find(name + a).activeSelf).Select(a => name + a);
		// A hearts image whose sprite is not set yet prints as empty.
		Console.WriteLine($"{name}: velocity {player.GetComponent<Rigidbody2D>().velocity}, facing "
			+ (player.transform.localScale.x > 0 ? "right" : "left") + $", health {health}, {hearts.sprite?.name}, "
			+ string.Join(" ", flags) + ", attacks: " + string.Join(" ", attacks));
	}

	// The scenes' placeholder art and sound, and the values that the scenes set.
	static AudioClip[] Clips(params string[] names) => names.Select(n => new AudioClip { name = n }).ToArray();
	/// <summary>
	/// This makes five sprites, hearts0 to hearts4; the tests expect the shown sprite's name to
	/// carry the player's health.
	/// </summary>
	static Sprite[] Hearts() => Enumerable.Range(0, 5).Select(n => new Sprite { name = "hearts" + n }).ToArray();

	public static void Load(string level)
	{
		// Any level name other than Intro builds the fighting level.
		if (level == "Intro")
		{
			new GameObject("Start").AddComponent<Start>();
			new GameObject("Exit").AddComponent<Exit>();
			var scream = new GameObject("Scream");
			scream.AddComponent<AudioSource>();
			scream.AddComponent<Scream>().audioClip = Clips("scream");
			return;
		}
		var player1 = Fighter("Player1");
		var one = player1.AddComponent<Player1>();
		// AddForce adds straight to velocity, so one jump sets the upward speed to 8.
		one.jumpForce = 8;
		// Player1 plays clip 0 when hit and clip 1 on death, so the order of these names matters.
		one.audioClip = Clips("hit", "death");
		var left = player1.AddComponent<AttackLeft>();
		left.attackLeft = Hidden("Player1_side", player1);
		left.audioClip = Clips("attack_side");
		player1.AddComponent<AttackUp>().attackUp = Hidden("Player1_top", player1);
		// Contact commands name this child, as in enter GroundCheck Ground.
		new GameObject("GroundCheck", player1).AddComponent<GroundCheck>();

		var player2 = Fighter("Player2");
		var two = player2.AddComponent<Player2>();
		two.jumpForce = 8;
		two.audioClip = Clips("hit", "death");
		player2.AddComponent<AttackRight>().attackRight = Hidden("Player2_side", player2);
		player2.AddComponent<AttackUp1>().attackUp1 = Hidden("Player2_top", player2);
		new GameObject("GroundCheck1", player2).AddComponent<GroundCheck1>();

		var fart = new GameObject("fartdamage");
		fart.AddComponent<Fart>();
		fart.AddComponent<Onara>().audioClip = Clips("fart");
		fart.AddComponent<AudioSource>();
		fart.AddComponent<Collider2D>().isTrigger = true;

		var hud = new GameObject("HUD").AddComponent<HUD>();
		hud.HeartsUI = new Image();
		hud.HeartsUI2 = new Image();
		hud.HealthSprites = Hearts();
		hud.HealthSprites2 = Hearts();

		var pause = new GameObject("Pause");
		pause.AddComponent<Pause>().pause = Hidden("PauseMenu", pause);

		var fan = new GameObject("Fan");
		fan.AddComponent<Fan>();
		fan.AddComponent<Collider2D>();
		fan.AddComponent<Rigidbody2D>();
		new GameObject("Ground").AddComponent<Collider2D>();
	}

	static GameObject Fighter(string name)
	{
		// The tag equals the name so that FindGameObjectWithTag("Player2") finds the body; the
		// animated child carries the Player tag instead.
		var player = new GameObject(name) { tag = name };
		player.AddComponent<Rigidbody2D>();
		player.AddComponent<Collider2D>();
		player.AddComponent<AudioSource>();
		new GameObject(name + "_sprite", player) { tag = "Player" }.AddComponent<Animator>();
		return player;
	}

	// An object that its script shows and hides, hidden at the start.
	static GameObject Hidden(string name, GameObject parent)
	{
		var shown = new GameObject(name, parent);
		// GameObject.Find and FindGameObjectWithTag skip an inactive object, but Program.Find
		// still reaches it.
		shown.SetActive(false);
		return shown;
	}
}
