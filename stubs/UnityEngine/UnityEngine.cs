// Stand-in for the Unity engine: only the members that the game's scripts, the start and the tests call.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Object
	{
		public string name;

		public override string ToString () => name;
	}

	public class GameObject : Object
	{
		public string tag = "Untagged";
		public Transform transform;
		internal readonly List<Component> components = new List<Component> ();
		bool active = true;

		public GameObject (string name)
		{
			this.name = name;
			transform = AddComponent<Transform> ();
			Engine.Objects.Add (this);
		}

		public GameObject gameObject => this;
		public bool activeSelf => active;
		public bool activeInHierarchy => active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

		/// <summary>
		/// Only sets the flag, unlike Unity, whose SetActive also runs OnEnable or OnDisable on the
		/// object's scripts.
		/// </summary>
		public void SetActive (bool value) => active = value;

		public T GetComponent<T> () => components.OfType<T> ().FirstOrDefault ();

		public T AddComponent<T> () where T : Component, new()
		{
			var component = new T { gameObject = this };
			components.Add (component);
			return component;
		}

		public static GameObject Find (string name) => Engine.Objects.FirstOrDefault (o => o.name == name && o.activeInHierarchy);

		public void SendMessage (string methodName, object value = null)
		{
			bool received = false;
			foreach (var behaviour in components.OfType<MonoBehaviour> ().ToList ())
				received |= Engine.Call (behaviour, methodName, value);
			if (!received)
				Console.WriteLine ("SendMessage " + methodName + " has no receiver!");
		}
	}

	public class Component : Object
	{
		public GameObject gameObject;
		public Transform transform => gameObject.transform;

		public T GetComponent<T> () => gameObject.GetComponent<T> ();

		public T GetComponentInParent<T> ()
		{
			for (var t = transform; t != null; t = t.parent) {
				var component = t.GetComponent<T> ();
				if (component != null)
					return component;
			}
			return default;
		}

		public void SendMessage (string methodName) => gameObject.SendMessage (methodName);
	}

	public class Transform : Component
	{
		public Vector3 localScale = new Vector3 (1, 1, 1);
		readonly List<Transform> children = new List<Transform> ();
		Transform parentTransform;

		public Transform parent {
			get => parentTransform;
			// Unlike Unity, the old parent keeps this transform in its child list, and a null
			// parent throws instead of detaching the transform.
			set {
				parentTransform = value;
				value.children.Add (this);
			}
		}

		public Transform GetChild (int index) => children [index];
	}

	public struct Vector3
	{
		public float x, y, z;

		public Vector3 (float x, float y, float z)
		{
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public static Vector3 operator + (Vector3 a, Vector3 b) => new Vector3 (a.x + b.x, a.y + b.y, a.z + b.z);
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool awoken, started;

		public void StartCoroutine (IEnumerator routine) => Engine.StartCoroutine (routine);
	}

	public class Texture : Object { }
	public class AudioClip : Object { }

	public class Material : Object
	{
		public Texture mainTexture;
	}

	public class Renderer : Behaviour
	{
		public Material[] materials = new Material[0];
	}

	public class AudioSource : Behaviour
	{
		/// <summary>
		/// Empty body: nothing is played, unlike Unity.
		/// </summary>
		public void PlayOneShot (AudioClip clip) { }
	}

	public class Camera : Behaviour
	{
		/// <summary>
		/// Returns the first active object with any Camera, while Unity returns an enabled camera
		/// tagged MainCamera.
		/// </summary>
		public static Camera main => Engine.Objects.Where (o => o.activeInHierarchy).Select (o => o.GetComponent<Camera> ()).FirstOrDefault (c => c != null);
	}

	public class Collider : Behaviour { }
	public class BoxCollider : Collider { }
	public class SphereCollider : Collider { }

	public class Collision
	{
		public GameObject gameObject;
	}

	public class Rigidbody : Component
	{
		public bool isKinematic;
	}

	public class Animation : Behaviour
	{
		public bool isPlaying;

		public void Play () => isPlaying = true;

		public void Stop () => isPlaying = false;
	}

	public class WaitForSeconds
	{
		public readonly float seconds;

		public WaitForSeconds (float seconds) => this.seconds = seconds;
	}

	public static class Time
	{
		public static float timeScale = 1;
		public static float deltaTime => Engine.FrameSeconds * timeScale;
	}

	public static class Debug
	{
		public static void Log (object message) => Console.WriteLine (message);
	}

	public static class RenderSettings
	{
		public static Material skybox;
	}

	public enum RuntimePlatform { LinuxPlayer, Android, IPhonePlayer }

	public static class Application
	{
		/// <summary>
		/// A fixed value, while Unity reports the platform that is actually running.
		/// </summary>
		public static RuntimePlatform platform => RuntimePlatform.LinuxPlayer;

		public static void LoadLevel (string name) => Engine.PendingScene = name;

		public static void Quit ()
		{
			Console.WriteLine ("quit");
			Engine.HasQuit = true;
		}

		public static void OpenURL (string url) => Console.WriteLine ("open " + url);
	}

	public static class PlayerPrefs
	{
		const string FileName = "PlayerPrefs.txt";
		static readonly Dictionary<string, string> prefs = System.IO.File.Exists (FileName)
			? System.IO.File.ReadAllLines (FileName).Select (l => l.Split ('\t', 2)).ToDictionary (p => p [0], p => p [1])
			: new Dictionary<string, string> ();

		public static string GetString (string key) => prefs.GetValueOrDefault (key, "");

		public static void SetString (string key, string value) => prefs [key] = value;

		public static int GetInt (string key) => int.TryParse (GetString (key), out var value) ? value : 0;

		public static void SetInt (string key, int value) => prefs [key] = value.ToString ();

		public static void Save () => System.IO.File.WriteAllLines (FileName, prefs.Select (p => p.Key + "\t" + p.Value));

		public static void DeleteAll () => prefs.Clear ();
	}
}

namespace UnityEngine.UI
{
	public class Text : Behaviour
	{
		public string text = "";
	}
}
