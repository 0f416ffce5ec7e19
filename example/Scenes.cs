using System;
using System.Reflection;
using UnityEngine;

/// <summary>
/// The game's two scenes built in code, wired as the scene files would wire them.
/// </summary>
public static class Scenes
{
	/// <summary>MainMenu's own public fields and methods: what the scene wires and its buttons call.</summary>
	public const BindingFlags Wired = BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly;

	/// <summary>Runs the given seconds of frames, 0.1 s each.</summary>
	public static void Frames (float seconds)
	{
		for (int i = 0; i < Math.Round (seconds * 10); i++)
			Engine.Step (0.1f);
	}

	/// <summary>
	/// The menu: every panel, sprite and label field of MainMenu gets an object of its own, every panel
	/// a TweenAlpha; the main menu panel is shown and the others hidden.
	/// </summary>
	public static MainMenu Menu ()
	{
		MainMenu menu = new GameObject ("MainMenu").AddComponent<MainMenu> ();
		foreach (FieldInfo field in typeof (MainMenu).GetFields (Wired))
		{
			GameObject widget = new GameObject (field.Name);
			field.SetValue (menu, widget.AddComponent (field.FieldType));
			if (field.FieldType == typeof (UIPanel))
			{
				widget.AddComponent<TweenAlpha> ();
				widget.GetComponent<UIPanel> ().alpha = field.Name == "mainmenupanel" ? 1f : 0f;
			}
		}
		return menu;
	}
}

/// <summary>
/// A level scene, the same layout for every level: the truck, the base, the missions, the gate and a
/// missile.
/// </summary>
public class Level
{
	public RCCCarControllerV2 truck;
	public MainBase mainBase;
	public Missions missions;
	public OpenGate gate;
	public MissileCollision missile;

	public Level ()
	{
		truck = new GameObject ("Truck").AddComponent<RCCCarControllerV2> ();
		truck.gameObject.tag = "ARMYTRUCK";
		truck.gameObject.AddComponent<Collider> ();

		mainBase = new GameObject ("Base").AddComponent<MainBase> ();
		mainBase.suppliestarpaal = Inactive ("suppliestarpaal");
		mainBase.soldierstarpaal = Inactive ("soldierstarpaal");
		mainBase.missilesCrate = Inactive ("missilesCrate");
		mainBase.barrels = Inactive ("barrels");

		missions = new GameObject ("Missions").AddComponent<Missions> ();
		missions.missionsArray = new GameObject[] { Inactive ("Mission1"), Inactive ("Mission2"), Inactive ("Mission3") };

		gate = new GameObject ("Gate").AddComponent<OpenGate> ();
		gate.point = new GameObject ("GateOpen").transform;
		gate.point.position = new Vector3 (5f, 0f, 0f);
		gate.point2 = new GameObject ("GateClosed").transform;
		gate.slidinggate = new GameObject ("SlidingGate");
		gate.slidinggate.transform.position = gate.point2.position;

		missile = new GameObject ("Missile").AddComponent<MissileCollision> ();
		missile.transform.position = new Vector3 (0f, 20f, 0f);
		missile.particle = new GameObject ("Explosion");
		missile.particle2 = new GameObject ("Smoke");
		missile.soundexplode = new GameObject ("ExplosionSound");
	}

	static GameObject Inactive (string name)
	{
		GameObject go = new GameObject (name);
		go.SetActive (false);
		return go;
	}
}
