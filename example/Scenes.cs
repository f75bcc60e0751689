// The game's scenes, built in code with the objects and field values that the scripts use, as a
// scene file and the Inspector would set them. Art is named blank placeholders.
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

static class Scenes
{
	/// <summary>
	/// The order ties three things together: index 0 is the bike shown first in BikeSelection,
	/// textures 0 to 4 go to Red, Green, blue, orange and yellow in GamePlay, and MotoHelmet
	/// follows the same order.
	/// </summary>
	static readonly string[] Colours = { "red", "green", "blue", "orange", "yellow" };

	/// <summary>
	/// Has to run before any Engine.Load, as Game.Start does, so that each scene name maps to its
	/// builder.
	/// </summary>
	public static void Register ()
	{
		Engine.Scenes ["Home"] = Home;
		// The key keeps the MAinMenu spelling that the tests load, while the builder makes the
		// bike selection screen.
		Engine.Scenes ["MAinMenu"] = BikeSelection;
		Engine.Scenes ["LevelSelection"] = LevelSelection;
		Engine.Scenes ["GamePlay"] = GamePlay;
		Engine.Scenes ["LevelComplete"] = LevelComplete;
	}

	/// <summary>
	/// The parent is set before SetActive. Passing active false keeps the object out of
	/// GameObject.Find and makes activeInHierarchy false for it and for every child under it.
	/// </summary>
	static GameObject Obj (string name, GameObject parent = null, bool active = true, string tag = "Untagged")
	{
		var o = new GameObject (name) { tag = tag };
		// The parent setter reads the new parent's child list, so a null parent is skipped rather
		// than assigned.
		if (parent != null)
			o.transform.parent = parent.transform;
		o.SetActive (active);
		return o;
	}

	static Texture Tex (string name) => new Texture { name = name };

	/// <summary>
	/// The texture takes the material's name, so Mat("bike_body").mainTexture.name reads bike_body
	/// until a script swaps the texture.
	/// </summary>
	static Material Mat (string name) => new Material { name = name, mainTexture = Tex (name) };

	/// <summary>
	/// Puts a Camera and an AudioSource on a Main Camera object and returns a click clip for the
	/// caller's clickSound field.
	/// </summary>
	static AudioClip MainCameraWithClick ()
	{
		var camera = Obj ("Main Camera");
		camera.AddComponent<Camera> ();
		camera.AddComponent<AudioSource> ();
		return new AudioClip { name = "click" };
	}

	static void Home ()
	{
		var menu = Obj ("MainMenu").AddComponent<MainMenu> ();
		menu.clickSound = MainCameraWithClick ();
		// Both start hidden; the tests expect Loading to be found only after Play is tapped.
		menu.exitDialog = Obj ("ExitDialog", active: false);
		menu.loading_ = Obj ("Loading", active: false);
	}

	static void BikeSelection ()
	{
		var selection = Obj ("CarSelection").AddComponent<CarSelectionScript> ();
		// Only index 0, Motorcycle_red, starts active; that is the bike the selection tests see
		// first.
		selection.CarSelectionCamra = Colours.Select ((c, i) => Obj ("Motorcycle_" + c, active: i == 0)).ToArray ();
		selection.Loading_image = Obj ("Loading", active: false);
	}

	static void LevelSelection ()
	{
		var selection = Obj ("LevelSelection").AddComponent<LevelSelectionScript> ();
		// Lock1 to Lock10 all start active; LevelSelectionScript.Start then hides each lock whose
		// number is at or below unlocking_no_pref.
		selection.Locks = Enumerable.Range (1, 10).Select (i => Obj ("Lock" + i)).ToArray ();
		selection.Loading = Obj ("Loading", active: false);
	}

	/// <summary>A target: renderer, collider, LevelObjectives and its marker as child 0.</summary>
	static GameObject Target (string name, GameObject parent = null, bool active = true)
	{
		// The marker is made before any other child and before LevelObjectives is added, which is
		// what puts it at child 0.
		var target = Obj (name, parent, active);
		target.AddComponent<Renderer> ();
		// Only a target named Sphere gets a SphereCollider; every other target gets a BoxCollider.
		if (name == "Sphere")
			target.AddComponent<SphereCollider> ();
		else
			target.AddComponent<BoxCollider> ();
		Obj (name + "Marker", target);
		target.AddComponent<LevelObjectives> ();
		return target;
	}

	static void GamePlay ()
	{
		// sky_day is the skybox a level keeps unless one of the four Levels_Cargo materials
		// replaces it; the tests expect it on levels 1, 7 and 9.
		RenderSettings.skybox = new Material { name = "sky_day" };
		var game = Obj ("GameController").AddComponent<GameController> ();
		game.Tutorial = Obj ("Tutorial", active: false);
		game.ObjectiveDialogue = Obj ("ObjectiveDialogue", active: false);
		game.PauseDialogue = Obj ("PauseDialogue", active: false);
		game.FailDialogue = Obj ("FailDialogue", active: false);
		Obj ("FailTitle", game.FailDialogue);
		// The tests read this Text as the fail message, and it can be found only while
		// FailDialogue is active.
		Obj ("FailMessage", game.FailDialogue).AddComponent<Text> ();
		game.MAinCanvas = Obj ("MAinCanvas", active: false);
		// The Timer sits under the hidden MAinCanvas and carries both the Timer script and the
		// Text that the tests read as minutes : seconds.
		var timer = Obj ("Timer", game.MAinCanvas);
		timer.AddComponent<Text> ();
		timer.AddComponent<Timer> ();
		// Life's x scale is the remaining life. The same object is handed to both RoadCollision
		// components below, and the tests read it through Road.
		var life = Obj ("Life", game.MAinCanvas);
		game.BikeCanvas = Obj ("BikeCanvas", active: false);
		game.BikeCanvas.AddComponent<Steer> ();
		game.BikeCanvas.AddComponent<Brake> ();
		game.MapCam = Obj ("MapCam", active: false);
		game.HudCam = Obj ("HudCam");

		// The bike is tagged car and carries the collider, the Rigidbody and the TrafficCollision
		// that the hit tests act on.
		var bike = Obj ("Bike", tag: "car");
		bike.AddComponent<BoxCollider> ();
		bike.AddComponent<Rigidbody> ();
		bike.AddComponent<TrafficCollision> ();
		game.Moto_Body_Mat = Obj ("MotoBody", bike);
		// The body comes first with two materials, then the rider with one, which is the order the
		// colour test reads them in.
		game.Moto_Body_Mat.AddComponent<Renderer> ().materials = new [] { Mat ("bike_body"), Mat ("bike_tank") };
		game.Skinmesh_Moto = Obj ("Rider", bike);
		game.Skinmesh_Moto.AddComponent<Renderer> ().materials = new [] { Mat ("helmet") };
		// Each texture is named after its colour, so textures[1] is green.
		var textures = Colours.Select (Tex).ToArray ();
		game.Red = textures [0];
		game.Green = textures [1];
		game.blue = textures [2];
		game.orange = textures [3];
		game.yellow = textures [4];
		game.MotoHelmet = Colours.Select (c => Tex ("helmet_" + c)).ToArray ();

		var cargo = Obj ("Levels_Cargo").AddComponent<Levels_Cargo> ();
		cargo.sk1 = new Material { name = "sk1" };
		cargo.sk2_cloud = new Material { name = "sk2_cloud" };
		cargo.sk3_blue = new Material { name = "sk3_blue" };
		cargo.sk3 = new Material { name = "sk3" };
		cargo.Rain = Obj ("Rain", active: false);

		var objectives = Obj ("LevelObjectivesManager").AddComponent<LevelObjectivesManager> ();
		// Target1 to Target10 all start active; the tests expect only the chosen level's target to
		// be left active after one frame.
		objectives.Level_Objectives = Enumerable.Range (1, 10).Select (i => Target ("Target" + i)).ToArray ();
		objectives.Barrior = Obj ("Barrier");
		// Enumerable.Range(5, 6) yields the six numbers 5 to 10 and is used only for its count:
		// six hidden targets, all named Sphere, which the gate test indexes as level minus 5.
		Target ("BarriorInside", objectives.Barrior).GetComponent<LevelObjectives> ().NextLevels_BArrior =
			Enumerable.Range (5, 6).Select (i => Target ("Sphere", active: false)).ToArray ();
		// gate1, gate2 and barrior all sit under Barrier, so hiding Barrier hides them together
		// with BarriorInside.
		Obj ("gate1", objectives.Barrior).AddComponent<Animation> ();
		Obj ("gate2", objectives.Barrior).AddComponent<Animation> ();
		Obj ("barrior", objectives.Barrior).AddComponent<BoxCollider> ();

		// Road and WaterOcean differ only in name and share one Life object.
		foreach (var name in new [] { "Road", "WaterOcean" }) {
			var ground = Obj (name);
			ground.AddComponent<BoxCollider> ();
			ground.AddComponent<RoadCollision> ().LifeObject = life;
		}
		// Seven Cargo pieces, enough for the highest per-level count the cargo test uses.
		for (int i = 1; i <= 7; i++) {
			var piece = Obj ("Cargo" + i, tag: "Cargo");
			piece.AddComponent<Renderer> ().materials = new [] { Mat ("crate") };
			piece.AddComponent<BoxCollider> ();
		}
		// Each mover starts with its Animation playing and its hoMove moving, the state a crash is
		// expected to stop.
		foreach (var (name, tag) in new [] { ("Truck", "traffic"), ("Cow", "Animals") }) {
			var mover = Obj (name, tag: tag);
			mover.AddComponent<BoxCollider> ();
			mover.AddComponent<hoMove> ();
			mover.AddComponent<Animation> ().Play ();
		}
	}

	static void LevelComplete ()
	{
		var result = Obj ("LevelCompleteScript").AddComponent<LevelCompleteScript> ();
		result.clickSound = MainCameraWithClick ();
		result.dialogue = Obj ("Dialogue");
		result.homeButton = Obj ("HomeButton", result.dialogue);
		result.RefreshButton = Obj ("RetryButton", result.dialogue);
		result.NextButton = Obj ("NextButton", result.dialogue);
		result.overText = Obj ("GameOverText", result.dialogue);
		result.CompleteText = Obj ("CompleteText", result.dialogue);
		// The third positional argument is active, so TimesUpText starts hidden while the other
		// result texts start shown.
		result.TimesUptext = Obj ("TimesUpText", result.dialogue, false);
		// RateDialog and Dialogue both start active; the tests expect the script to hide Dialogue
		// while the rate prompt is open.
		result.RateDialog = Obj ("RateDialog");
		result.RateDialogYesButton = Obj ("RateYesButton", result.RateDialog);
		result.RateDialogNoButton = Obj ("RateNoButton", result.RateDialog);
		result.Loading = Obj ("Loading", active: false);
	}
}
