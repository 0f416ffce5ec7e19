// The start: a console host that does Unity's part for the game's scripts. It builds the menu scene,
// delivers each line of standard input as one event, runs the frames and prints what a player would see.
using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;

public static class Program
{
	/// <summary>
	/// Only one of these is in use: menu until scene 1 is loaded, then level; Status reports on
	/// whichever is set.
	/// </summary>
	static MainMenu menu;
	static Level level;

	/// <summary>
	/// Reads standard input until it ends; each trimmed line picks the first match of Escape, a
	/// MainMenu button name, "wait N", "speed N", "gate", "base" or "hit TAG". A handled line is
	/// followed by one second of frames, so "wait 2.5" runs 25 frames and then 10 more.
	/// </summary>
	public static void Main ()
	{
		menu = Scenes.Menu ();
		// One second of frames lets Start run and any opening fades finish before the first
		// report.
		Scenes.Frames (1f);
		Status ();
		string line;
		while ((line = Console.ReadLine ()) != null)
		{
			string command = line.Trim ();
			string[] words = command.Split (' ', StringSplitOptions.RemoveEmptyEntries);
			// The whole trimmed line must equal a public method MainMenu declares itself, case and
			// all; once menu is null, button names fall through to the other commands.
			MethodInfo button = menu == null ? null : typeof (MainMenu).GetMethod (command, Scenes.Wired);
			float number = 0f;
			// Needs exactly two words and an invariant-culture number, so "wait 1.5" works and
			// "wait 1,5" does not; number stays 0 otherwise.
			bool numbered = words.Length == 2 && float.TryParse (words[1], NumberStyles.Float, CultureInfo.InvariantCulture, out number);
			KeyCode key = KeyCode.None;
			// Escape is not acted on here: it is held in key and pressed during the next
			// Engine.Step, the only frame where Input.GetKeyDown sees it.
			if (command == "Escape")
				key = KeyCode.Escape;
			else if (button != null)
				button.Invoke (menu, null);
			else if (numbered && words[0] == "wait")
				Scenes.Frames (number);
			else if (level != null && numbered && words[0] == "speed")
				level.truck.speed = number;
			else if (level != null && command == "gate")
				level.gate.OnTriggerEnter (level.truck.GetComponent<Collider> ());
			else if (level != null && command == "base")
				level.mainBase.OnTriggerStay (level.truck.GetComponent<Collider> ());
			else if (level != null && words.Length == 2 && words[0] == "hit")
			{
				// A missile that is gone strikes nothing.
				if (GameObject.Find ("Missile") != null)
				{
					// A new object named and tagged with the word, so "hit Ground" gives the tag
					// "Ground"; it stays in the scene.
					GameObject struck = new GameObject (words[1]);
					struck.tag = words[1];
					level.missile.OnCollisionEnter (new Collision { gameObject = struck });
				}
			}
			else
			{
				Console.WriteLine ("unknown: " + line);
				// Skipping the frame and the report means unknown input advances no time.
				continue;
			}
			// Stops before any further frame once the game has asked to quit.
			if (Application.quitRequested)
				return;
			// LoadLevel has already cleared the scene, so the menu objects are gone; the level is
			// built once, on the first command after scene 1 loads.
			if (Application.loadedLevel == 1 && level == null)
			{
				menu = null;
				level = new Level ();
			}
			// The command's own frame takes 0.1 s and the rest 0.9 s, keeping each command at ten
			// frames.
			Engine.Step (0.1f, key);
			Scenes.Frames (0.9f);
			Status ();
		}
	}

	static void Status ()
	{
		// Lists panels with alpha above 0 at two decimals, sprites at alpha 0 as open and disabled
		// labels as hidden; at start this gives "showing: mainmenupanel=1.00".
		if (menu != null)
		{
			string panels = "", locks = "", labels = "";
			foreach (FieldInfo field in typeof (MainMenu).GetFields (Scenes.Wired))
			{
				object widget = field.GetValue (menu);
				if (widget is UIPanel panel && panel.alpha > 0f)
					panels += " " + field.Name + "=" + panel.alpha.ToString ("0.00", CultureInfo.InvariantCulture);
				else if (widget is UISprite sprite && sprite.alpha == 0f)
					locks += " " + field.Name;
				else if (widget is UILabel label && !label.enabled)
					labels += " " + field.Name;
			}
			Console.WriteLine ("menu | showing:" + panels + " | open:" + locks + " | hidden:" + labels + " | leveltoload " + MainMenu.leveltoload);
			return;
		}
		// The level report needs a level, which only exists once menu is null.
		MainBase unloading = level.mainBase;
		GameObject[] cargo = { unloading.suppliestarpaal, unloading.soldierstarpaal, unloading.missilesCrate, unloading.barrels };
		// Counts which of the three clone names Find returns, 0 to 3; clones past their Destroy
		// time have left the scene and inactive ones are not found.
		int effects = new[] { "Explosion(Clone)", "Smoke(Clone)", "ExplosionSound(Clone)" }.Count (name => GameObject.Find (name) != null);
		// The level is printed as leveltoload minus one, so leveltoload 3 prints level 2.
		Console.WriteLine (string.Format (CultureInfo.InvariantCulture,
			"level {0} | speed {1} | gate at x={2:0.00} {3} | cargo shown: {4} | soldiers {5} | mission shown: {6} | gameover {7} | effects live {8}",
			MainMenu.leveltoload - 1, level.truck.speed, level.gate.slidinggate.transform.position.x, level.gate.gateopen ? "open" : "closed",
			string.Join (" ", cargo.Where (go => go.activeSelf).Select (go => go.name)), MainBase.soldiers,
			string.Join (" ", level.missions.missionsArray.Where (go => go.activeSelf).Select (go => go.name)), General.gameover, effects));
	}
}
