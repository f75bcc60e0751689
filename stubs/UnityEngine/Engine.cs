// Stand-in for the Unity engine's own part: scene loading, frames, coroutines and contacts.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class Engine
	{
		public const float FrameSeconds = 0.02f;
		/// <summary>Scene builders by name, filled in by the start.</summary>
		public static readonly Dictionary<string, Action> Scenes = new Dictionary<string, Action> ();
		public static readonly List<GameObject> Objects = new List<GameObject> ();
		public static string Scene, PendingScene;
		public static bool HasQuit;

		class Routine
		{
			public IEnumerator steps;
			public float wait;
		}

		static readonly List<Routine> routines = new List<Routine> ();

		public static void Load (string name)
		{
			Objects.Clear ();
			routines.Clear ();
			RenderSettings.skybox = null;
			Scene = name;
			Console.WriteLine ("scene " + name);
			Scenes [name] ();
			Wake ();
		}

		/// <summary>Loads the scene that LoadLevel asked for, at the end of a frame or command.</summary>
		public static void EndFrame ()
		{
			var name = PendingScene;
			PendingScene = null;
			if (name != null)
				Load (name);
		}

		public static void Frame ()
		{
			Wake ();
			foreach (var behaviour in ActiveBehaviours ().Where (b => b.started))
				Call (behaviour, "Update");
			foreach (var routine in routines.ToList ()) {
				routine.wait -= Time.deltaTime;
				if (routine.wait <= 0)
					Resume (routine);
			}
			EndFrame ();
		}

		/// <summary>Two objects touch: both sides hear of it, unless either one's collider is disabled.</summary>
		public static void Contact (GameObject a, GameObject b)
		{
			var colliderA = a.GetComponent<Collider> ();
			var colliderB = b.GetComponent<Collider> ();
			// Unity sends contact messages only when both objects have an enabled collider; in
			// this stub, an object that has no collider at all still takes part in the contact.
			if (colliderA?.enabled == false || colliderB?.enabled == false)
				return;
			Touch (a, b, colliderB);
			Touch (b, a, colliderA);
		}

		static void Touch (GameObject self, GameObject other, Collider otherCollider)
		{
			foreach (var behaviour in self.components.OfType<MonoBehaviour> ().ToList ()) {
				// Each behaviour gets OnCollisionEnter and, when the other side has a collider,
				// OnTriggerEnter as well; in Unity, one contact gives either trigger messages or
				// collision messages, never both.
				Call (behaviour, "OnCollisionEnter", new Collision { gameObject = other });
				if (otherCollider != null)
					Call (behaviour, "OnTriggerEnter", otherCollider);
			}
		}

		internal static void StartCoroutine (IEnumerator steps)
		{
			var routine = new Routine { steps = steps };
			routines.Add (routine);
			Resume (routine);
		}

		static void Resume (Routine routine)
		{
			if (routine.steps.MoveNext ())
				routine.wait = (routine.steps.Current as WaitForSeconds)?.seconds ?? 0;
			else
				routines.Remove (routine);
		}

		/// <summary>Awake, then Start, for behaviours of active objects that have not had them.</summary>
		static void Wake ()
		{
			foreach (var behaviour in ActiveBehaviours ().Where (b => !b.awoken)) {
				behaviour.awoken = true;
				Call (behaviour, "Awake");
			}
			foreach (var behaviour in ActiveBehaviours ().Where (b => b.awoken && !b.started)) {
				behaviour.started = true;
				Call (behaviour, "Start");
			}
		}

		static IEnumerable<MonoBehaviour> ActiveBehaviours () =>
			Objects.ToList ().Where (o => o.activeInHierarchy).SelectMany (o => o.components.OfType<MonoBehaviour> ().ToList ());

		internal static bool Call (object target, string methodName, object value = null)
		{
			var method = target.GetType ().GetMethod (methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (method == null)
				return false;
			method.Invoke (target, method.GetParameters ().Length == 0 ? null : new [] { value });
			return true;
		}
	}
}
