// A plain stand-in for the Unity engine's objects and components: only the members the game's scripts call, doing plainly what they expect. Not the engine.
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Object
	{
		internal bool destroyed;

		// False when null or destroyed.
		public static implicit operator bool(Object o) => o != null && !o.destroyed;

		// A GameObject leaves the scene with its children, a Component leaves its GameObject; no OnTriggerExit is sent.
		public static void Destroy(Object o)
		{
			o.destroyed = true;
			if (o is Component c)
				c.gameObject.components.Remove(c);
			else if (o is GameObject g)
			{
				Engine.objects.Remove(g);
				g.components.ForEach(k => k.destroyed = true);
				g.transform.children.ForEach(t => Destroy(t.gameObject));
			}
		}

		// Clones a GameObject with its components and children into the scene at that place.
		public static Object Instantiate(Object o, Vector3 position, Quaternion rotation)
		{
			var g = Clone((GameObject)o, null);
			g.name += "(Clone)";
			g.transform.position = position;
			g.transform.rotation = rotation;
			Engine.Add(g);
			return g;
		}

		static GameObject Clone(GameObject o, Transform parent)
		{
			var g = new GameObject(o.name) { tag = o.tag };
			g.transform.parent = parent;
			g.transform.local = o.transform.local;
			g.transform.rotation = o.transform.rotation;
			foreach (var c in o.components.Where(c => c != o.transform))
				g.components.Add(c.Copy(g));
			o.transform.children.ForEach(t => Clone(t.gameObject, g.transform));
			return g;
		}
	}

	public class GameObject : Object
	{
		public string name, tag = "Untagged";
		public readonly Transform transform;
		internal List<Component> components = new List<Component>();

		public GameObject(string name)
		{
			this.name = name;
			transform = AddComponent<Transform>();
		}

		public T AddComponent<T>() where T : Component, new()
		{
			var c = new T { gameObject = this };
			components.Add(c);
			return c;
		}

		public T GetComponent<T>() where T : Component => components.OfType<T>().FirstOrDefault();
	}

	public class Component : Object
	{
		public GameObject gameObject;
		public Transform transform => gameObject.transform;
		public string name => gameObject.name;
		public string tag => gameObject.tag;
		public AudioSource audio => GetComponent<AudioSource>();
		public Light light => GetComponent<Light>();

		public T GetComponent<T>() where T : Component => gameObject.GetComponent<T>();

		// Itself first, then its children.
		public T GetComponentInChildren<T>() where T : Component =>
			GetComponent<T>() ?? transform.children.Select(t => t.GetComponentInChildren<T>()).FirstOrDefault(c => c != null);

		// Calls the method on the MonoBehaviours of its object and of each parent.
		public void SendMessageUpwards(string methodName)
		{
			for (var t = transform; t != null; t = t.parent)
				Engine.Send(t.gameObject, methodName);
		}

		internal Component Copy(GameObject g)
		{
			var c = (Component)MemberwiseClone();
			c.gameObject = g;
			return c;
		}
	}

	public class MonoBehaviour : Component
	{
		internal bool started;

		// Runs at once to the first yield.
		public void StartCoroutine(IEnumerator routine) => Engine.Resume(this, routine);
	}

	public class Transform : Component
	{
		internal Vector3 local;
		internal List<Transform> children = new List<Transform>();
		Transform parentTransform;
		public Quaternion rotation;

		// The parent's position plus a local offset, so a child moves with its parent.
		public Vector3 position
		{
			get => parentTransform == null ? local : parentTransform.position + local;
			set => local = parentTransform == null ? value : value - parentTransform.position;
		}

		public Transform parent
		{
			get => parentTransform;
			set
			{
				parentTransform?.children.Remove(this);
				parentTransform = value;
				value?.children.Add(this);
			}
		}

		public void Rotate(Vector3 eulers) => rotation = Quaternion.Euler(rotation.eulerAngles + eulers);
	}

	// Each collider is a 1-unit box centred on its position; the frame loop sends the triggers.
	public class Collider : Component { }

	public class BoxCollider : Collider { }

	public class CharacterController : Collider
	{
		public Vector3 velocity;

		public void Move(Vector3 motion)
		{
			transform.position += motion;
			velocity = motion / Time.deltaTime;
		}
	}

	public class AnimationEvent
	{
		public string functionName;
		public float time;
	}

	public class AnimationClip : Object
	{
		public float length;
		internal List<AnimationEvent> events = new List<AnimationEvent>();
		public void AddEvent(AnimationEvent evt) => events.Add(evt);
	}

	public class AnimationState
	{
		public AnimationClip clip;
		public float length => clip.length;
	}

	public class Animation : Component
	{
		Dictionary<string, AnimationState> states = new Dictionary<string, AnimationState>();
		string queued;
		float time;

		// The clip that plays now, for the host to show.
		public string playing { get; private set; }

		public AnimationState this[string name] => states[name];
		public void AddClip(AnimationClip clip, string newName) => states[newName] = new AnimationState { clip = clip };
		public bool IsPlaying(string name) => playing == name;
		public void PlayQueued(string name) => queued = name;

		public void Play(string name)
		{
			playing = name;
			queued = null;
			time = 0;
		}

		// The clip already playing is not restarted.
		public void CrossFade(string name)
		{
			if (playing != name)
				Play(name);
		}

		// Sends the events whose time is passed; at its end a clip moves on to the queued one, else loops.
		internal void Advance(float deltaTime)
		{
			if (playing == null)
				return;
			var clip = states[playing].clip;
			foreach (var e in clip.events.Where(e => e.time >= time && e.time < time + deltaTime).ToList())
				Engine.Send(gameObject, e.functionName, e);
			time += deltaTime;
			if (time < clip.length)
				return;
			time -= clip.length;
			if (queued != null)
				Play(queued);
		}
	}

	public class Light : Component
	{
		public float intensity;
	}

	// There are no clips to hear: once played, a source stays playing.
	public class AudioSource : Component
	{
		public bool isPlaying { get; private set; }
		public void Play() => isPlaying = true;
	}
}
