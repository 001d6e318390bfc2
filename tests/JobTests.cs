/*
 * Runs the game scripts in the scenes that Scenes.Build makes, stepping the stub's frame loop and
 * checking labels, animator records, object state and printed output. Load resets held input,
 * clears and builds the level, then runs one step before returning the player. Parallel runs are
 * off because the scene, held input, Application and Console are static and shared by every test.
 * Output routes printed lines from an action into the string it returns.
 */
using System;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// The real scripts, in the scenes that the example builds, on the stand-in's frame step.
public class JobTests
{
	static GameObject Load(string level)
	{
		// Held input is static, so a button left held by an earlier test would otherwise move or
		// wake the player.
		Input.held.Clear();
		Application.LoadLevel(level);
		Scenes.Build(level);
		// One step gives every new component Awake, OnEnable and Start before the test acts; on
		// titles the returned Player is null.
		Engine.Step(0.02f);
		return GameObject.Find("Player");
	}

	static T Get<T>(string name)
	{
		return GameObject.Find(name).GetComponent<T>();
	}

	static string Output(Action action)
	{
		StringWriter output = new StringWriter();
		Console.SetOut(output);
		action();
		return output.ToString();
	}

	static UILabel Label { get { return Get<UILabel>("commentary"); } }

	[Fact]
	public void NewGameLoadsTest1()
	{
		Load("titles");
		GameObject.Find("NewGame").SendMessage("OnClick");
		Assert.Equal("test1", Application.loadedLevelName);
		// LoadLevel empties the scene, and only Build refills it, which nothing here calls.
		Assert.Empty(Engine.objects);
	}

	[Fact]
	public void CreditsAndReturnSwitchScreens()
	{
		Load("titles");
		Credits credits = Get<Credits>("Credits");
		credits.gameObject.SendMessage("OnClick");
		Assert.False(credits.titleScreen.activeSelf);
		Assert.True(credits.creditsScreen.activeSelf);
		// ReturnToMenu can be found only now, since its parent screen was inactive until Credits
		// showed it.
		GameObject.Find("ReturnToMenu").SendMessage("OnClick");
		Assert.True(credits.titleScreen.activeSelf);
		Assert.False(credits.creditsScreen.activeSelf);
	}

	[Fact]
	public void BackToMenuLoadsTitles()
	{
		Load("test1");
		GameObject.Find("Menu").SendMessage("OnClick");
		Assert.Equal("titles", Application.loadedLevelName);
	}

	[Fact]
	public void ExitLogsAndQuits()
	{
		Load("titles");
		// Trim drops the trailing line break of the printed line.
		Assert.Equal("Quit", Output(() => GameObject.Find("Exit").SendMessage("OnClick")).Trim());
		Assert.True(Application.quit);
	}

	[Fact]
	public void MenuPanMovesRightEachFixedStep()
	{
		Load("titles");
		Transform camera = GameObject.Find("Camera").transform;
		float x = camera.position.x;
		// Load leaves under 0.02 of fixed time, so adding 0.02 runs one FixedUpdate: the camera
		// moves .005 and keeps y at 0 and z at -10.
		Engine.Step(0.02f);
		Assert.Equal(x + .005f, camera.position.x, 5);
		Assert.Equal(0f, camera.position.y);
		Assert.Equal(-10f, camera.position.z);
	}

	[Fact]
	public void ResurrectGivesControlBackOnceASecondAfterFire1()
	{
		GameObject player = Load("test1");
		Animator human = player.transform.FindChild("Human").GetComponent<Animator>();
		Assert.True(human.bools["Scripted"]);
		Assert.Equal("Press E to stand", Label.text);
		Input.held.Add("Horizontal");
		Input.held.Add("Fire1");
		// At 0.9 s, short of one second after Fire1, the resurrect trigger is set once, Scripted
		// stays on and held Horizontal moves nothing.
		Scenes.Wait(0.9f);
		Assert.Equal(new[] { "Resurrect" }, human.triggers);
		Assert.True(human.bools["Scripted"]);
		Assert.Equal(0f, player.transform.position.x);
		Assert.True(Label.color.a <= 0f);
		// Another 0.2 s passes the second: Scripted clears, movement is enabled and held
		// Horizontal moves the player right.
		Scenes.Wait(0.2f);
		Assert.False(human.bools["Scripted"]);
		Assert.True(player.GetComponent<PlayerMovement>().enabled);
		Assert.True(player.transform.position.x > 0f);
	}

	[Fact]
	public void HintFadesInAndOutByAStepAFrame()
	{
		Load("test1");
		Hint.ShowHint("hello");
		Assert.Equal("hello", Label.text);
		Assert.Equal(0f, Label.color.a);
		// Two frames of fade-in give .1 and one frame of fade-out gives .05, so the alpha moves
		// .05 a frame each way.
		Scenes.Wait(2f / 60);
		Assert.Equal(.1f, Label.color.a, 5);
		Hint.HideHint();
		Scenes.Wait(1f / 60);
		Assert.Equal(.05f, Label.color.a, 5);
	}

	[Fact]
	public void ProximityHintShowsForItsLife()
	{
		Load("test1");
		GameObject.Find("ProximityHint").SendMessage("OnTriggerEnter2D", Get<Collider2D>("Player"));
		Assert.Equal("Use the switch", Label.text);
		// HintLife is 2 from Build: at 1.9 s the hint is still at full alpha, and by 2.4 s it has
		// faded out.
		Scenes.Wait(1.9f);
		Assert.True(Label.color.a >= 1f);
		Scenes.Wait(0.5f);
		Assert.True(Label.color.a <= 0f);
	}

	[Fact]
	public void ProximityHintShowsOnceAndOnlyForItsGhostState()
	{
		GameObject player = Load("test1");
		Collision2D collision = new Collision2D { collider = player.GetComponent<Collider2D>() };
		Action<string> enter = name => GameObject.Find(name).SendMessage("OnCollisionEnter2D", collision);
		// GhostHint is ghost-only, so for the human player it leaves the opening stand prompt in
		// place.
		enter("GhostHint");
		Assert.Equal("Press E to stand", Label.text);
		enter("ProximityHint");
		Assert.Equal("Use the switch", Label.text);
		Hint.ShowHint("other");
		// A second entry shows nothing, even after another hint has replaced this one.
		enter("ProximityHint");
		Assert.Equal("other", Label.text);
		player.GetComponent<Player>().toggleGhost();
		enter("GhostHint");
		Assert.Equal("Find your bed", Label.text);
	}

	[Fact]
	public void LevelExitLoadsOnlyForThePlayer()
	{
		Load("test1");
		GameObject exit = GameObject.Find("LevelExit");
		// The door's collider does not load the level; the tagged player's does.
		exit.SendMessage("OnTriggerEnter2D", Get<Collider2D>("Door"));
		Assert.Equal("test1", Application.loadedLevelName);
		exit.SendMessage("OnTriggerEnter2D", Get<Collider2D>("Player"));
		Assert.Equal("titles", Application.loadedLevelName);
		Assert.Empty(Engine.objects);
	}

	[Fact]
	public void BedSleepsAndWakes()
	{
		GameObject player = Load("test1");
		Interactive bed = Get<Bed>("Bed");
		SpriteRenderer body = GameObject.Find("body").GetComponent<SpriteRenderer>();
		bed.Interact(player);
		Assert.True(body.enabled);
		Assert.True(player.GetComponent<Player>().isGhost());
		bed.Interact(player);
		Assert.False(body.enabled);
		Assert.False(player.GetComponent<Player>().isGhost());
	}

	[Fact]
	public void BedIgnoresAnotherGhost()
	{
		Load("test1");
		Player ghost = Scenes.Make("Ghost", null, typeof(Player)).GetComponent<Player>();
		ghost.toggleGhost();
		Get<Bed>("Bed").Interact(ghost.gameObject);
		Assert.False(GameObject.Find("body").GetComponent<SpriteRenderer>().enabled);
		Assert.True(ghost.isGhost());
	}

	[Fact]
	public void DoorOpensAndCloses()
	{
		Load("test1");
		Door door = Get<Door>("Door");
		Light light = door.GetComponentInChildren<Light>();
		// Output takes the method group as an Action. Opening plays the door clip, disables the
		// collider, turns the light green and plays OpeningDoor, and closing undoes each.
		Assert.Contains("Play door", Output(door.SwitchToggle));
		Assert.False(door.GetComponent<BoxCollider2D>().enabled);
		Assert.Equal(.8f, light.color.g);
		Assert.Equal("OpeningDoor", door.GetComponent<Animator>().state);
		Assert.Contains("Play door", Output(door.SwitchOff));
		Assert.True(door.GetComponent<BoxCollider2D>().enabled);
		Assert.Equal(.8f, light.color.r);
		Assert.Equal("ClosingDoor", door.GetComponent<Animator>().state);
	}

	[Fact]
	public void DoorMarkedOpenOpensAtStart()
	{
		Application.LoadLevel("test1");
		Scenes.Build("test1");
		// open is set before the first step, so the door's start code sees it and opens.
		Get<Door>("Door").open = true;
		Engine.Step(0.02f);
		Assert.False(Get<BoxCollider2D>("Door").enabled);
	}

	[Fact]
	public void SwitchTogglesItsDoorAndLamp()
	{
		GameObject player = Load("test1");
		// One use triggers Activate, opens the door and switches off the lamp, since Build put
		// both in doors.
		Get<DoorSwitch>("Switch").Interact(player);
		Assert.Contains("Activate", Get<Animator>("Switch").triggers);
		Assert.True(Get<Door>("Door").open);
		Assert.False(Get<Light>("Lamp").enabled);
	}

	[Fact]
	public void SwitchUseDependsOnHumanOnlyAndItsState()
	{
		GameObject player = Load("test1");
		DoorSwitch s = Get<DoorSwitch>("Switch");
		s.humanOnly = false;
		// With humanOnly false, the human player's use does nothing and the ghost's works; a
		// disabled switch ignores use.
		s.Interact(player);
		Assert.False(Get<Door>("Door").open);
		player.GetComponent<Player>().toggleGhost();
		s.Interact(player);
		Assert.True(Get<Door>("Door").open);
		s.enabled = false;
		s.Interact(player);
		Assert.True(Get<Door>("Door").open);
	}

	[Fact]
	public void SwitchInAnotherSwitchListIsToggled()
	{
		GameObject player = Load("test1");
		DoorSwitch other = Scenes.Make("Other", null, typeof(DoorSwitch), typeof(Animator)).GetComponent<DoorSwitch>();
		other.switchOff = new AudioClip { name = "click" };
		Engine.Step(0.02f);
		Get<DoorSwitch>("Switch").doors = new[] { other.gameObject };
		Get<DoorSwitch>("Switch").Interact(player);
		Assert.True(other.enabled);
		// The first use turns Other on, and the second turns it off and plays its switchOff clip;
		// its animator records both triggers in order.
		Assert.Contains("Play click", Output(() => Get<DoorSwitch>("Switch").Interact(player)));
		Assert.False(other.enabled);
		Assert.Equal(new[] { "SwitchOn", "SwitchOff" }, other.GetComponent<Animator>().triggers);
	}

	[Fact]
	public void PoweredLightSwitches()
	{
		Load("test1");
		PoweredLight lamp = Get<PoweredLight>("Lamp");
		lamp.SwitchOff();
		Assert.False(Get<Light>("Lamp").enabled);
		lamp.SwitchOn();
		Assert.True(Get<Light>("Lamp").enabled);
		lamp.SwitchToggle();
		Assert.False(Get<Light>("Lamp").enabled);
	}

	[Fact]
	public void FlickerLightTogglesAboutNinePercentOfFrames()
	{
		Load("test1");
		Light light = GameObject.Find("FlickerLight").GetComponentInChildren<Light>();
		int toggles = 0;
		// Counts state changes over 1000 frames; 50 to 130 leaves room for chance around the
		// roughly 90 expected.
		for (int i = 0; i < 1000; i++)
		{
			bool was = light.enabled;
			Engine.Step(1f / 60);
			toggles += was != light.enabled ? 1 : 0;
		}
		Assert.InRange(toggles, 50, 130);
	}

	[Fact]
	public void HologramJittersWithinLevelOverAHundred()
	{
		Load("test1");
		Engine.Step(0.02f);
		Vector3 p = GameObject.Find("Hologram").transform.localPosition;
		// Level 5 over a hundred is .05, so the squared offset is at most .0025, with slack for
		// float error; the lower bound rejects an offset of zero.
		Assert.InRange(p.x * p.x + p.y * p.y + p.z * p.z, 1e-12f, .0025f + 1e-6f);
	}

	[Fact]
	public void CameraShakesAroundThePlayerThenRestsOnIt()
	{
		GameObject player = Load("test1");
		CameraShake shake = Get<CameraShake>("Camera");
		float before = shake.shake;
		Engine.Step(0.1f);
		// A 0.1 s step lowers shake by .05, and the camera lands within .7 (.49 squared) of the
		// player at the origin.
		Assert.Equal(before - .05f, shake.shake, 5);
		Vector3 p = shake.transform.position;
		Assert.InRange(p.x * p.x + p.y * p.y + p.z * p.z, 1e-12f, .49f + 1e-5f);
		player.transform.position = new Vector3(3f, 1f, 0f);
		Scenes.Wait(1.1f);
		Assert.Equal(0f, shake.shake);
		Assert.Equal("(3, 1, 0)", shake.transform.position.ToString());
	}

	[Fact]
	public void FootstepPlaysAtThePlayerQuietly()
	{
		GameObject player = Load("test1");
		player.transform.position = new Vector3(2f, 0f, 0f);
		Assert.Equal("Play footstep at (2, 0, 0) volume 0.1", Output(() => player.SendMessage("PlayFootstep")).Trim());
	}
}
