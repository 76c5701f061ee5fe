// A plain stand-in for the Unity engine's frame loop, time, input, GUI and level loading. The host builds
// the scenes, sets the input and calls Frame once a frame. Not the engine.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class Engine
	{
		// The objects in the scene, children included.
		public static readonly List<GameObject> objects = new List<GameObject>();
		// The host's builder for each level name.
		public static readonly Dictionary<string, Action> levels = new Dictionary<string, Action>();
		static List<(MonoBehaviour owner, IEnumerator routine, float due)> routines = new List<(MonoBehaviour, IEnumerator, float)>();
		static HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)>();

		public static void Add(GameObject g)
		{
			objects.Add(g);
			g.transform.children.ForEach(t => Add(t.gameObject));
		}

		// Clears the scene and runs the host's builder for that level.
		public static void Load(string level)
		{
			objects.Clear();
			routines.Clear();
			touching.Clear();
			Application.next = null;
			Application.loadedLevelName = level;
			levels[level]();
		}

		public static void Reset()
		{
			Time.time = 0;
			Input.held.Clear();
		}

		public static void Frame(float deltaTime)
		{
			Time.deltaTime = deltaTime;
			Time.time += deltaTime;
			foreach (var b in Live<MonoBehaviour>().Where(b => !b.started))
			{
				b.started = true;
				Send(b, "Start");
			}
			Broadcast("Update");
			Live<Animation>().ForEach(a => a.Advance(deltaTime));
			Triggers();
			foreach (var r in routines.Where(r => r.due <= Time.time).ToList())
			{
				routines.Remove(r);
				if (r.owner)
					Resume(r.owner, r.routine);
			}
			Broadcast("LateUpdate");
			GUI.labels.Clear();
			Broadcast("OnGUI");
			if (Application.next != null)
				Load(Application.next);
		}

		static List<T> Live<T>() => objects.SelectMany(g => g.components.OfType<T>()).ToList();

		static void Broadcast(string methodName) => Live<MonoBehaviour>().ForEach(b => Send(b, methodName));

		internal static void Send(GameObject g, string methodName, params object[] args) =>
			g.components.OfType<MonoBehaviour>().ToList().ForEach(b => Send(b, methodName, args));

		// Message methods are found by name, private ones included; an error is printed and the game goes on.
		static void Send(MonoBehaviour b, string methodName, params object[] args)
		{
			var m = b.GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (!b || m == null)
				return;
			try
			{
				m.Invoke(b, m.GetParameters().Length == 0 ? null : args);
			}
			catch (TargetInvocationException e)
			{
				Console.Error.WriteLine(e.InnerException);
			}
		}

		internal static void Resume(MonoBehaviour owner, IEnumerator routine)
		{
			if (routine.MoveNext())
				routines.Add((owner, routine, Time.time + ((routine.Current as WaitForSeconds)?.seconds ?? 0)));
		}

		// Sends OnTriggerEnter to both objects when two colliders begin to overlap, OnTriggerExit when they part.
		static void Triggers()
		{
			var all = Live<Collider>();
			var now = new HashSet<(Collider, Collider)>();
			for (int i = 0; i < all.Count; i++)
				for (int j = i + 1; j < all.Count; j++)
				{
					var d = all[i].transform.position - all[j].transform.position;
					if (Mathf.Abs(d.x) < 1 && Mathf.Abs(d.y) < 1 && Mathf.Abs(d.z) < 1)
						now.Add((all[i], all[j]));
				}
			foreach (var (a, b) in now.Where(p => !touching.Contains(p)))
			{
				Send(a.gameObject, "OnTriggerEnter", b);
				Send(b.gameObject, "OnTriggerEnter", a);
			}
			foreach (var (a, b) in touching.Where(p => !now.Contains(p) && p.Item1 && p.Item2))
			{
				Send(a.gameObject, "OnTriggerExit", b);
				Send(b.gameObject, "OnTriggerExit", a);
			}
			touching = now;
		}
	}

	public class WaitForSeconds
	{
		internal float seconds;
		public WaitForSeconds(float seconds) => this.seconds = seconds;
	}

	public static class Time
	{
		public static float time { get; internal set; }
		public static float deltaTime { get; internal set; }
	}

	public static class Input
	{
		// What the host holds now, by axis, button or key name.
		public static readonly Dictionary<string, float> held = new Dictionary<string, float>();
		public static float GetAxis(string axisName) => held.GetValueOrDefault(axisName);
		public static bool GetButton(string buttonName) => GetAxis(buttonName) != 0;
		public static bool GetKey(string name) => GetAxis(name) != 0;
		public static bool anyKey => held.Values.Any(v => v != 0);
	}

	public class Texture : Object { }

	public class Texture2D : Texture { }

	public class GUISkin : Object { }

	public static class GUI
	{
		public static GUISkin skin;
		// What this frame's OnGUI drew, for the host to print.
		public static readonly List<(Rect place, string text)> labels = new List<(Rect, string)>();
		public static void Label(Rect position, string text) => labels.Add((position, text));

		public static void Label(Rect position, Texture image)
		{
			if (image)
				labels.Add((position, "[" + image.GetType().Name + "]"));
		}
	}

	public static class Screen
	{
		public static int width = 800, height = 600;
	}

	public static class Application
	{
		internal static string next;
		public static string loadedLevelName { get; internal set; }

		// The level loads at the end of the frame.
		public static void LoadLevel(string name) => next = name;
	}
}
