// The start: plays Unity's part for the game's scripts. It loads a scene and takes the player's
// input as typed commands: tap OBJECT METHOD [NUMBER], hit OBJECT OTHER, wait SECONDS, show.
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public static class Game
{
	public static void Main (string[] args)
	{
		Start (args.Length > 0 ? args [0] : "Home");
		for (string line; !Engine.HasQuit && (line = Console.ReadLine ()) != null;) {
			try {
				Run (line);
			} catch (ArgumentException e) {
				Console.WriteLine (e.Message);
			}
		}
	}

	public static void Start (string scene)
	{
		Scenes.Register ();
		Engine.Load (scene);
	}

	public static void Run (string line)
	{
		var words = line.Split (' ', StringSplitOptions.RemoveEmptyEntries);
		switch (words.FirstOrDefault ()) {
		case "tap":
			Tap (words [1], words [2], words.Length > 3 ? int.Parse (words [3]) : null);
			break;
		case "hit":
			Hit (words [1], words [2]);
			break;
		case "wait":
			Wait (float.Parse (words [1]));
			break;
		case "show":
			Show ();
			break;
		}
	}

	/// <summary>A button press: sends the method, with the number if one is given, to the active object.</summary>
	public static void Tap (string name, string method, object number = null)
	{
		Find (name).SendMessage (method, number);
		Engine.EndFrame ();
	}

	public static void Hit (string name, string other)
	{
		Engine.Contact (Find (name), Find (other));
		Engine.EndFrame ();
	}

	public static void Wait (float seconds)
	{
		for (int frame = 0; frame < Math.Round (seconds / Engine.FrameSeconds); frame++)
			Engine.Frame ();
	}

	public static void Show ()
	{
		Console.WriteLine ("scene " + Engine.Scene + ", skybox " + (RenderSettings.skybox?.name ?? "none"));
		foreach (var o in Engine.Objects.Where (o => o.activeInHierarchy)) {
			var seen = "  " + o.name;
			var text = o.GetComponent<Text> ();
			if (text != null)
				seen += " \"" + text.text + "\"";
			if (o.transform.localScale.x != 1)
				seen += " scale " + o.transform.localScale.x;
			var renderer = o.GetComponent<Renderer> ();
			if (renderer?.materials.Length > 0)
				seen += " textures " + string.Join (", ", renderer.materials.Select (m => m.mainTexture?.name));
			if (renderer?.enabled == false)
				seen += " hidden";
			if (o.GetComponent<Animation> ()?.isPlaying == true)
				seen += " playing";
			Console.WriteLine (seen);
		}
	}

	static GameObject Find (string name) => GameObject.Find (name) ?? throw new ArgumentException ("no active object " + name);
}
