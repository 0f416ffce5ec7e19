/*
 * xUnit tests that drive the menu and a level through Engine.Step and Scenes.Frames, calling the
 * buttons and contact handlers directly and checking panel alphas, PlayerPrefs keys, statics and
 * which objects GameObject.Find still sees. Engine.scene, PlayerPrefs (written to
 * PlayerPrefs.txt), MainMenu.leveltoload, Time.timeScale, General.gameover and
 * Missions.missionscounter are all static, so test parallelization is turned off. xUnit builds a
 * new class instance for each test, so each constructor reloads a scene and rebuilds its objects
 * first.
 */
using System;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior (DisableTestParallelization = true)]

public class MenuTests
{
	readonly MainMenu menu;

	/// <summary>
	/// Reloading scene 0 empties the scene and the pending Destroys; zeroing Level2 to Level32
	/// starts every lock closed, and one frame runs each Start.
	/// </summary>
	public MenuTests ()
	{
		Application.LoadLevel (0);
		for (int n = 2; n <= 32; n++)
			PlayerPrefs.SetInt ("Level" + n, 0);
		menu = Scenes.Menu ();
		Scenes.Frames (0.1f);
	}

	/// <summary>
	/// Rounded to three decimals because alphas built from repeated 0.1 s steps carry float error.
	/// </summary>
	static float Alpha (UIPanel panel)
	{
		return (float)Math.Round (panel.alpha, 3);
	}

	[Fact]
	public void StartRestoresTimeAndClearsTheChosenLevel ()
	{
		// A fresh load and menu so Start runs again with the altered timeScale and leveltoload.
		Application.LoadLevel (0);
		Time.timeScale = 0f;
		MainMenu.leveltoload = 5;
		Scenes.Menu ();
		Engine.Step (0.1f);
		Assert.Equal (1f, Time.timeScale);
		Assert.Equal (0, MainMenu.leveltoload);
	}

	[Fact]
	public void BackKeyFadesTheQuitPanelIn ()
	{
		Scenes.Frames (1f);
		Assert.Equal (0f, Alpha (menu.quitgamepanel));
		// The Escape frame and the ten frames after it cover a fade of one second, TweenAlpha's
		// default duration.
		Engine.Step (0.1f, KeyCode.Escape);
		Scenes.Frames (1f);
		Assert.Equal (1f, Alpha (menu.quitgamepanel));
		Assert.Equal (1f, Alpha (menu.mainmenupanel));
	}

	[Fact]
	public void EachLevelKeyOpensItsLockAndTheCargoLocksFollowLevels9_17_25 ()
	{
		for (int n = 2; n <= 32; n++)
		{
			// Each lock is found by the name "lock" plus n, so a missing field fails with a null
			// reference rather than an assertion.
			UISprite lockN = (UISprite)typeof (MainMenu).GetField ("lock" + n).GetValue (menu);
			Assert.Equal (1f, lockN.alpha);
			PlayerPrefs.SetInt ("Level" + n, 1);
			// Keys are never cleared within the loop, so from n = 9 on the soldiers lock must stay
			// open, and likewise at 17 and 25.
			Engine.Step (0.1f);
			Assert.Equal (0f, lockN.alpha);
			Assert.Equal (n >= 9 ? 0f : 1f, menu.lockSoldiers.alpha);
			Assert.Equal (n >= 17 ? 0f : 1f, menu.lockBarrels.alpha);
			Assert.Equal (n >= 25 ? 0f : 1f, menu.lockMissles.alpha);
			Assert.Equal (n < 9, menu.unlock1.enabled);
			Assert.Equal (n < 17, menu.unlock2.enabled);
			Assert.Equal (n < 25, menu.unlock3.enabled);
		}
	}

	[Fact]
	public void PlaySwapsTheMainMenuForTheTruckPanel ()
	{
		menu.PlayGameButton ();
		Scenes.Frames (0.5f);
		// Five 0.1 s frames of a one-second fade from 1 to 0 leave 0.5.
		Assert.Equal (0.5f, Alpha (menu.mainmenupanel));
		Scenes.Frames (0.5f);
		Assert.Equal (0f, Alpha (menu.mainmenupanel));
		Assert.Equal (1f, Alpha (menu.selectleveltruck));
	}

	[Fact]
	public void MoreGamesAndRateUsOpenTheStore ()
	{
		StringWriter output = new StringWriter ();
		TextWriter standard = Console.Out;
		// Output is captured while the two buttons run and restored before asserting.
		Console.SetOut (output);
		menu.MoreGamesButton ();
		menu.RateUSButton ();
		Console.SetOut (standard);
		Assert.Contains ("OpenURL: https://play.google.com/store/apps/developer?id=Example+Studio", output.ToString ());
		Assert.Contains ("OpenURL: https://play.google.com/store/apps/details?id=com.example.army.coach.real.drive", output.ToString ());
	}

	[Fact]
	public void QuitAsksYesQuitsAndNoCloses ()
	{
		menu.QuitGameButton ();
		Scenes.Frames (1f);
		Assert.Equal (1f, Alpha (menu.quitgamepanel));
		menu.QuitGameNoButton ();
		Scenes.Frames (1f);
		Assert.Equal (0f, Alpha (menu.quitgamepanel));
		Assert.Equal (1f, Alpha (menu.mainmenupanel));
		Application.quitRequested = false;
		menu.QuitGameYesButton ();
		Assert.True (Application.quitRequested);
	}

	[Theory]
	[InlineData ("SelectSupplies", null, "selectlevelpanel1", "Supplies")]
	[InlineData ("SelectSoldiers", "Level9", "selectlevelpanel2", "Soldiers")]
	[InlineData ("SelectBarrels", "Level17", "selectlevelpanel3", "Barrels")]
	[InlineData ("SelectMissles", "Level25", "selectlevelpanel4", "Missiles")]
	public void CargoOpensItsLevelPanelOnceUnlocked (string button, string levelKey, string panel, string cargo)
	{
		string[] cargoKeys = { "Supplies", "Soldiers", "Barrels", "Missiles" };
		UIPanel levelPanel = (UIPanel)typeof (MainMenu).GetField (panel).GetValue (menu);
		menu.PlayGameButton ();
		// The cargo keys are zeroed only after the truck panel is showing.
		Scenes.Frames (1f);
		foreach (string key in cargoKeys)
			PlayerPrefs.SetInt (key, 0);
		// Supplies has no level key; for the others, a press while locked must leave both panels
		// and every cargo key unchanged.
		if (levelKey != null)
		{
			typeof (MainMenu).GetMethod (button).Invoke (menu, null);
			Scenes.Frames (1f);
			Assert.Equal (0f, Alpha (levelPanel));
			Assert.Equal (1f, Alpha (menu.selectleveltruck));
			foreach (string key in cargoKeys)
				Assert.Equal (0, PlayerPrefs.GetInt (key));
			PlayerPrefs.SetInt (levelKey, 1);
		}
		typeof (MainMenu).GetMethod (button).Invoke (menu, null);
		Scenes.Frames (1f);
		Assert.Equal (1f, Alpha (levelPanel));
		Assert.Equal (0f, Alpha (menu.selectleveltruck));
		foreach (string key in cargoKeys)
			Assert.Equal (key == cargo ? 1 : 0, PlayerPrefs.GetInt (key));
	}

	[Fact]
	public void EachLevelLoadsSceneOneWithItsNumberPlusOneOnceUnlocked ()
	{
		// Level 1 needs no key and loads with leveltoload 2.
		menu.SelectLevel1 ();
		Assert.Equal (2, MainMenu.leveltoload);
		Assert.Equal (1, Application.loadedLevel);
		for (int n = 2; n <= 32; n++)
		{
			// Loading a level clears the scene, so each attempt starts from scene 0 and a new
			// menu.
			Application.LoadLevel (0);
			MainMenu.leveltoload = 0;
			typeof (MainMenu).GetMethod ("SelectLevel" + n).Invoke (Scenes.Menu (), null);
			Assert.Equal (0, MainMenu.leveltoload);
			Assert.Equal (0, Application.loadedLevel);
			PlayerPrefs.SetInt ("Level" + n, 1);
			typeof (MainMenu).GetMethod ("SelectLevel" + n).Invoke (Scenes.Menu (), null);
			Assert.Equal (n + 1, MainMenu.leveltoload);
			Assert.Equal (1, Application.loadedLevel);
		}
	}
}

public class LevelTests
{
	readonly Level level;
	readonly Collider truck;

	public LevelTests ()
	{
		// A fresh scene 1 and level for each test; the frame runs Start, which the missions test
		// relies on to show the first mission.
		Application.LoadLevel (1);
		level = new Level ();
		truck = level.truck.GetComponent<Collider> ();
		Engine.Step (0.1f);
	}

	[Theory]
	[InlineData ("Supplies")]
	[InlineData ("Soldiers")]
	[InlineData ("Missiles")]
	[InlineData ("Barrels")]
	public void StoppingAtTheBaseUnloadsTheChosenCargoOnce (string cargo)
	{
		foreach (string key in new[] { "Supplies", "Soldiers", "Missiles", "Barrels" })
			PlayerPrefs.SetInt (key, key == cargo ? 1 : 0);
		// At speed 2.5 the truck must not unload, nor may a collider on another object; at speed 2
		// it must.
		level.truck.speed = 2.5f;
		level.mainBase.OnTriggerStay (truck);
		level.mainBase.OnTriggerStay (new GameObject ("Wheel").AddComponent<Collider> ());
		Assert.Equal (0, Missions.missionscounter);
		Assert.False (level.mainBase.suppliestarpaal.activeSelf || MainBase.soldiers || level.mainBase.missilesCrate.activeSelf || level.mainBase.barrels.activeSelf);
		level.truck.speed = 2f;
		level.mainBase.OnTriggerStay (truck);
		// A second stay must not count again: the counter ends at 1.
		level.mainBase.OnTriggerStay (truck);
		Assert.Equal (1, Missions.missionscounter);
		Assert.Equal (cargo == "Supplies", level.mainBase.suppliestarpaal.activeSelf);
		Assert.Equal (cargo == "Soldiers", MainBase.soldiers);
		Assert.Equal (cargo == "Missiles", level.mainBase.missilesCrate.activeSelf);
		Assert.Equal (cargo == "Barrels", level.mainBase.barrels.activeSelf);
	}

	[Fact]
	public void MissionsShowTheCurrentMissionAndHideThePreviousOne ()
	{
		Assert.True (level.missions.missionsArray[0].activeSelf);
		level.truck.speed = 0f;
		level.mainBase.OnTriggerStay (truck);
		Engine.Step (0.1f);
		Assert.False (level.missions.missionsArray[0].activeSelf);
		Assert.True (level.missions.missionsArray[1].activeSelf);
	}

	[Fact]
	public void TheTruckOpensTheGateForEightSeconds ()
	{
		// Only the truck's collider may open the gate; the missile's does not.
		level.gate.OnTriggerEnter (level.missile.gameObject.AddComponent<Collider> ());
		Scenes.Frames (1f);
		Assert.False (level.gate.gateopen);
		level.gate.OnTriggerEnter (truck);
		Scenes.Frames (1f);
		Assert.True (level.gate.gateopen);
		// After one second the gate has slid from x = 0 to x = 2 on its way to 5.
		Assert.Equal (2f, level.gate.slidinggate.transform.position.x, 3);
		Scenes.Frames (3f);
		// Vector3 equality allows a gap below 1e-5, so the gate only needs to reach the open point
		// within that.
		Assert.True (level.gate.slidinggate.transform.position == level.gate.point.position);
		// A second entry restarts the eight seconds: the gate is still open 7.9 s later and closed
		// by 8.1 s.
		level.gate.OnTriggerEnter (truck);
		Scenes.Frames (7.9f);
		Assert.True (level.gate.gateopen);
		Scenes.Frames (0.2f);
		Assert.False (level.gate.gateopen);
		Assert.True (level.gate.slidinggate.transform.position == level.gate.point2.position);
	}

	[Fact]
	public void AMissileOnTheGroundEndsTheGameWithItsEffects ()
	{
		// General.gameover is static and survives earlier tests, so it is reset first.
		General.gameover = false;
		GameObject truckObject = level.truck.gameObject;
		level.missile.OnCollisionEnter (new Collision { gameObject = truckObject });
		Scenes.Frames (1f);
		Assert.False (General.gameover);
		Assert.Null (GameObject.Find ("Explosion(Clone)"));
		Assert.NotNull (GameObject.Find ("Missile"));

		GameObject ground = new GameObject ("Ground");
		ground.tag = "Ground";
		level.missile.OnCollisionEnter (new Collision { gameObject = ground });
		Assert.True (General.gameover);
		// The clones are made at the missile's position, whose height is 20.
		Assert.Equal (20f, GameObject.Find ("Smoke(Clone)").transform.position.y);
		// Times below are cumulative from the hit: missile gone by 0.2 s, explosion and smoke
		// alive at 1.9 s and gone by 2.1 s, the sound gone by 6.1 s.
		Scenes.Frames (0.2f);
		Assert.Null (GameObject.Find ("Missile"));
		Scenes.Frames (1.7f);
		Assert.NotNull (GameObject.Find ("Explosion(Clone)"));
		Assert.NotNull (GameObject.Find ("Smoke(Clone)"));
		Scenes.Frames (0.2f);
		Assert.Null (GameObject.Find ("Explosion(Clone)"));
		Assert.Null (GameObject.Find ("Smoke(Clone)"));
		Assert.NotNull (GameObject.Find ("ExplosionSound(Clone)"));
		Scenes.Frames (4f);
		Assert.Null (GameObject.Find ("ExplosionSound(Clone)"));
	}
}
