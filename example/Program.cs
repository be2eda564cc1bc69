// Console host in place of the Unity player: builds each level's objects and turns typed commands into frames.
using System;
using System.Globalization;
using System.Reflection;
using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// Two-letter names in level 4 take a spot from their digit: p3 sits at (3, 1), i2 at (2, -1).
/// </summary>
public static class Program
{
	const float frame = 0.02f;
	static readonly string[] objects =
	{
		"music",
		"face1 face2 sb1 home restart",
		"char water1 shower towel next home restart sound",
		"char mask mask1 brush shower water1 towel fruits cream p w a l next home restart sound",
		"char inj p1 p2 p3 p4 plaster pl1 pl2 pl3 pl4 ppl1 ppl2 ppl3 ppl4 i1 i2 i3 next",
	};
	static readonly Type[] scripts = { typeof (BgSoundScript), typeof (SceneOne), typeof (SceneTwo), typeof (SceneThree), typeof (SceneThree1) };
	static MonoBehaviour script;

	public static void Main ()
	{
		Start ();
		string line;
		while ((line = Console.ReadLine ()) != null)
			Run (line);
	}

	public static void Start ()
	{
		// Keeps float parsing and printed vectors on a dot whatever the machine's locale.
		CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
		GameObject.all.Clear ();
		Application.levels = new[] { "MainMenu", "Scene1", "Scene2", "Scene3", "Scene4" };
		Application.build = Build;
		// This only marks level 0 pending; the frame after it builds the level.
		Application.LoadLevel (0);
		Application.Frame (frame);
	}

	static void Build (int level)
	{
		GameObject g = null;
		foreach (string name in objects [level].Split (' '))
		{
			g = new GameObject (name);
			// The pl names have three letters, so only p1 to p4 and i1 to i3 are placed here.
			if (level == 4 && name.Length == 2)
				g.transform.position = new Vector3 (name [1] - '0', name [0] == 'p' ? 1 : -1, 0);
			switch (name)
			{
			case "music":
			case "sb1":
				g.AddComponent<AudioSource> ();
				break;
			case "char":
				g.AddComponent<tk2dSprite> ();
				break;
			case "water1":
			case "mask1":
				g.AddComponent<tk2dSprite> ().color.a = 0;
				break;
			case "shower":
			case "towel":
				g.AddComponent<BoxCollider> ().enabled = false;
				break;
			case "pl1":
			case "pl2":
			case "pl3":
			case "pl4":
				g.AddComponent<BoxCollider> ();
				break;
			case "inj":
				g.AddComponent<Drag2> ();
				break;
			}
		}
		// Level 0 puts its script on the last object, music; other levels put it on a holder named
		// after the level.
		if (level > 0)
			g = new GameObject (Application.levels [level]);
		script = (MonoBehaviour)g.AddComponent (scripts [level]);
	}

	static GameObject Find (string name)
	{
		return GameObject.Find (name) ?? throw new ArgumentException ("no object " + name);
	}

	public static void Run (string line)
	{
		string[] a = line.Split (' ', StringSplitOptions.RemoveEmptyEntries);
		try
		{
			switch (a.Length == 0 ? "" : a [0])
			{
			case "load":
				SceneManager.LoadScene (a [1]);
				break;
			case "tap":
				BoxCollider c = GameObject.Find (a [1])?.GetComponent<BoxCollider> ();
				// An object with no collider, or none found, still has its name sent to the script
				// as a message.
				if (c != null && !c.enabled)
					Console.WriteLine (a [1] + " does not answer");
				else
					script.gameObject.SendMessage (a [1]);
				break;
			case "key":
				Input.held = Enum.Parse<KeyCode> (a [1]);
				break;
			case "wait":
				// Starting at one frame counts the frame every command runs, so wait 0 adds none.
				for (float t = frame; t < float.Parse (a [1]); t += frame)
					Application.Frame (frame);
				break;
			case "fade":
				Find (a [1]).GetComponent<tk2dSprite> ().color.a = float.Parse (a [2]);
				break;
			case "drag":
				GameObject g = Find (a [1]);
				Input.mousePosition = new Vector3 (float.Parse (a [2]), float.Parse (a [3]), 0);
				g.SendMessage ("OnMouseDrag");
				g.SendMessage ("OnMouseUp");
				break;
			case "set":
				FieldInfo f = script.GetType ().GetField (a [1]) ?? throw new ArgumentException ("no field " + a [1]);
				f.SetValue (script, Convert.ChangeType (a [2], f.FieldType));
				break;
			case "show":
				break;
			default:
				Console.WriteLine ("unknown command: " + line);
				return;
			}
			Application.Frame (frame);
			// Clearing both makes a key last one frame and the next key command a fresh press.
			Input.held = Input.heldBefore = KeyCode.None;
			if (a [0] == "show")
				Show ();
		}
		catch (Exception e)
		{
			Console.WriteLine (line + ": " + e.Message);
		}
	}

	static void Show ()
	{
		Console.WriteLine ($"{Application.levels [Application.loadedLevel]}, charName {GameManager.Instance.charName}, interstitials {AdsHandler.Instance.interstitials}, sound {(AudioListener.pause ? "off" : "on")}");
		foreach (GameObject g in GameObject.all)
		{
			tk2dSprite s = g.GetComponent<tk2dSprite> ();
			BoxCollider c = g.GetComponent<BoxCollider> ();
			Console.WriteLine ($"{g.name} {g.transform.position} scale {g.transform.localScale}" + (s == null ? "" : $" sprite {s.spriteName} alpha {s.color.a}") + (c == null ? "" : c.enabled ? " collider on" : " collider off"));
		}
	}
}
