// The start: does the engine's part on the stand-in in stubs/, builds the scene that
// Application.LoadLevel names and feeds it the commands read from standard input.
using System;
using System.Collections;
using System.Linq;
using System.Reflection;
using UnityEngine;

public static class Scenes
{
	// Makes an object with its components, under parent when one is given.
	public static GameObject Make(string name, GameObject parent, params Type[] types)
	{
		GameObject o = new GameObject(name);
		if (parent != null)
			o.transform.parent = parent.transform;
		foreach (Type type in types)
			o.AddComponent(type);
		return o;
	}

	/// <summary>
	/// Puts the named level's objects straight into Engine.objects: "titles" gets the menu, and any
	/// other name gets the one playable scene. Call it right after Application.LoadLevel has
	/// cleared the old objects.
	/// </summary>
	public static void Build(string level)
	{
		if (level == "titles")
		{
			GameObject title = Make("titleScreen", null), credits = Make("creditsScreen", null);
			// Hiding the credits screen also hides its child ReturnToMenu from GameObject.Find,
			// which only returns objects active in the hierarchy, until Credits shows the screen.
			credits.SetActive(false);
			Make("NewGame", title, typeof(NewGame));
			Make("Exit", title, typeof(Exit));
			Credits c = Make("Credits", title, typeof(Credits)).GetComponent<Credits>();
			c.titleScreen = title;
			c.creditsScreen = credits;
			ReturnToMenu r = Make("ReturnToMenu", credits, typeof(ReturnToMenu)).GetComponent<ReturnToMenu>();
			r.titleScreen = title;
			r.creditsScreen = credits;
			Make("Camera", null, typeof(MenuPan));
			return;
		}
		Make("commentary", null, typeof(UILabel), typeof(Hint));
		GameObject player = Make("Player", null, typeof(Player), typeof(PlayerMovement), typeof(Resurrect), typeof(Footsteps), typeof(BoxCollider2D));
		player.tag = "Player";
		// Movement starts disabled, so Engine.Step skips its Update; the tests expect it enabled
		// again about a second after Fire1 is held.
		player.GetComponent<PlayerMovement>().enabled = false;
		player.GetComponent<Footsteps>().footstep = new AudioClip { name = "footstep" };
		Make("Human", player, typeof(Animator));
		Make("Camera", null, typeof(CameraShake));
		Make("body", Make("Bed", null, typeof(Bed)), typeof(SpriteRenderer)).GetComponent<SpriteRenderer>().enabled = false;
		GameObject door = Make("Door", null, typeof(Door), typeof(Animator), typeof(BoxCollider2D));
		door.GetComponent<Door>().doorOpen = new AudioClip { name = "door" };
		Make("light", door, typeof(Light));
		GameObject lamp = Make("Lamp", null, typeof(PoweredLight), typeof(Light));
		DoorSwitch s = Make("Switch", null, typeof(DoorSwitch), typeof(Animator)).GetComponent<DoorSwitch>();
		s.enabled = true;
		// One switch drives both the door and the lamp, so a single use opens the door and turns
		// the lamp off.
		s.doors = new[] { door, lamp };
		Make("light", Make("FlickerLight", null, typeof(FlickerLight)), typeof(Light));
		Make("Hologram", null, typeof(HologramFlicker)).GetComponent<HologramFlicker>().level = 5f;
		ProximityHint h = Make("ProximityHint", null, typeof(ProximityHint), typeof(BoxCollider2D)).GetComponent<ProximityHint>();
		h.HintText = "Use the switch";
		h.HintLife = 2f;
		h = Make("GhostHint", null, typeof(ProximityHint), typeof(BoxCollider2D)).GetComponent<ProximityHint>();
		h.HintText = "Find your bed";
		h.HintLife = 2f;
		h.ghostOnly = true;
		Make("LevelExit", null, typeof(LoadLevel), typeof(BoxCollider2D)).GetComponent<LoadLevel>().SceneName = "titles";
		Make("Menu", null, typeof(BackToMenu));
	}

	// Runs frames at 60 a second.
	public static void Wait(float seconds)
	{
		// The bound is a float, so a part frame counts as a whole one: 2 seconds runs 120 steps,
		// and 0.025 runs 2.
		for (int i = 0; i < seconds * 60; i++)
			Engine.Step(1f / 60);
	}

	public static void Main()
	{
		Application.LoadLevel("titles");
		string line;
		while (!Application.quit && (line = Console.ReadLine()) != null)
		{
			// LoadLevel only clears the scene, so a level change made by one command is built when
			// the next line is read, before that line runs.
			if (Engine.objects.Count == 0)
				Build(Application.loadedLevelName);
			string[] w = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
			// A blank line gives no words and falls through to the help text.
			switch (w.Length > 0 ? w[0] : "")
			{
				case "send":
					GameObject.Find(w[1]).SendMessage(w[2]);
					break;
				case "use":
					((Interactive)GameObject.Find(w[1]).GetComponent(typeof(Interactive))).Interact(GameObject.Find("Player"));
					break;
				case "enter":
					// Fakes a trigger entry: the named object gets OnTriggerEnter2D with the
					// collider of WHO, or of Player when WHO is left out.
					GameObject.Find(w[1]).SendMessage("OnTriggerEnter2D", GameObject.Find(w.Length > 2 ? w[2] : "Player").GetComponent<Collider2D>());
					break;
				case "hold":
					// Held names are what Input.GetButton and GetAxis read, so "hold Horizontal"
					// moves the player right while its movement script is on.
					Input.held.Add(w[1]);
					break;
				case "release":
					Input.held.Remove(w[1]);
					break;
				case "wait":
					Wait(float.Parse(w[1]));
					break;
				case "show":
					// Lists active objects with their world positions. Skip(1) drops the Transform
					// that every GameObject adds first, and fields declared on Component, such as
					// gameObject, are left out, while Behaviour's enabled still shows.
					foreach (GameObject o in Engine.objects.Where(o => o.activeInHierarchy))
					{
						Console.WriteLine(o.name + " " + o.transform.position);
						foreach (Component c in o.components.Skip(1))
							Console.WriteLine("  " + c.GetType().Name + ": " + string.Join(", ", c.GetType().GetFields(BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance)
								.Where(f => f.DeclaringType != typeof(Component)).Select(f => f.Name + "=" + Show(f.GetValue(c)))));
					}
					break;
				default:
					Console.WriteLine("commands: send OBJECT MESSAGE, use OBJECT, enter OBJECT [WHO], hold BUTTON, release BUTTON, wait SECONDS, show");
					break;
			}
		}
	}

	static object Show(object value)
	{
		// Prints collections as bracketed, space-separated items, so the switch's doors show as
		// [Door Lamp] through GameObject.ToString; strings are left as they are because they are
		// also IEnumerable.
		return value is IEnumerable && !(value is string) ? "[" + string.Join(" ", ((IEnumerable)value).Cast<object>()) + "]" : value;
	}
}
