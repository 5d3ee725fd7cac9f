// Stand-in for the Unity engine's player loop and object model (UnityEngine): the engine can't be
// had here. Engine.Frame is the host's part that Unity's player does: it plays one frame.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
	/// <summary>
	/// The host's part of Unity's player: holds the world's objects and plays frames over them.
	/// </summary>
	public static class Engine
	{
		internal static readonly List<GameObject> objects = new List<GameObject>();
		internal static readonly List<Coroutine> coroutines = new List<Coroutine>();
		internal static readonly List<Object> destroyed = new List<Object>();

		internal static int frameCount { get; private set; }

		/// <summary>
		/// Plays one frame of the given length: Awake and Start where due, FixedUpdate, Update,
		/// coroutines, then the destroyed objects go and a requested scene loads.
		/// </summary>
		public static void Frame(float seconds)
		{
			frameCount++;
			Input.NextFrame();
			Time.deltaTime = seconds * Time.timeScale;
			Time.time += Time.deltaTime;

			var components = objects.Where(o => o.activeSelf).SelectMany(o => o.components).ToArray();
			foreach (var c in components)
				if (!c.awoken && c.gameObject.activeSelf) { c.awoken = true; c.Call("Awake"); }
			foreach (var c in components)
				if (!c.started && c.isEnabled && c.gameObject.activeSelf) { c.started = true; c.Call("Start"); }
			foreach (var message in new[] { "FixedUpdate", "Update" })
				foreach (var c in components)
					if (c.started && c.isEnabled && c.gameObject.activeSelf) c.Call(message);

			foreach (var routine in coroutines.ToArray()) routine.Resume();
			coroutines.RemoveAll(r => r.done);

			foreach (var o in destroyed.ToArray()) o.Vanish();
			destroyed.Clear();
			if (SceneManager.requested is Scene next)
			{
				SceneManager.requested = null;
				Clear();
				SceneManager.Loaded(next);
			}
		}

		/// <summary>Clears the world, the saved settings, time, input and the ad networks.</summary>
		public static void Reset()
		{
			Clear();
			frameCount = 0;
			Time.time = Time.deltaTime = 0;
			Time.timeScale = 1;
			AudioListener.volume = 1;
			PlayerPrefs.DeleteAll();
			Input.Clear();
			SceneManager.Reset();
			Application.logMessageReceived = null;
			Ads.Reset();
		}

		static void Clear()
		{
			foreach (var o in objects.ToArray()) o.Vanish();
			coroutines.Clear();
			destroyed.Clear();
		}
	}

	/// <summary>Base of everything the engine holds; a destroyed one equals null.</summary>
	public class Object
	{
		string objectName;
		internal bool isDestroyed;

		public virtual string name { get { return objectName; } set { objectName = value; } }

		public static implicit operator bool(Object o) { return !(o is null) && !o.isDestroyed; }

		public static bool operator ==(Object a, Object b)
		{
			if (!a || !b) return !a && !b;
			return ReferenceEquals(a, b);
		}

		public static bool operator !=(Object a, Object b) { return !(a == b); }

		public override bool Equals(object other) { return base.Equals(other); }

		public override int GetHashCode() { return base.GetHashCode(); }

		/// <summary>Copies a GameObject and its components at a place.</summary>
		public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation)
		{
			var copy = new GameObject(original.name + "(Clone)") { tag = original.tag };
			copy.SetActive(original.activeSelf);
			foreach (var c in original.components.Skip(1))
			{
				var clone = (Component)c.MemberwiseClone();
				clone.gameObject = copy;
				clone.awoken = clone.started = false;
				copy.components.Add(clone);
			}
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			return copy;
		}

		/// <summary>The object goes at the end of the frame.</summary>
		public static void Destroy(Object obj) { Engine.destroyed.Add(obj); }

		internal virtual void Vanish() { isDestroyed = true; }
	}

	public class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();

		public string tag = "Untagged";

		public bool activeSelf { get; private set; } = true;

		public Transform transform { get; }

		public GameObject(string name)
		{
			this.name = name;
			transform = AddComponent<Transform>();
			Engine.objects.Add(this);
		}

		public void SetActive(bool value) { activeSelf = value; }

		public T AddComponent<T>() where T : Component, new()
		{
			var c = new T { gameObject = this };
			components.Add(c);
			return c;
		}

		public T GetComponent<T>()
		{
			foreach (var c in components) if (c is T found) return found;
			return default(T);
		}

		/// <summary>Calls the method on each MonoBehaviour of the object, public or not.</summary>
		public void SendMessage(string methodName, object value = null)
		{
			foreach (var b in components.OfType<MonoBehaviour>().ToArray()) b.Call(methodName, value);
		}

		public static GameObject Find(string name) { return Engine.objects.Find(o => o.activeSelf && o.name == name); }

		public static GameObject FindWithTag(string tag) { return Engine.objects.Find(o => o.activeSelf && o.tag == tag); }

		public static GameObject[] FindGameObjectsWithTag(string tag)
		{
			return Engine.objects.FindAll(o => o.activeSelf && o.tag == tag).ToArray();
		}

		internal override void Vanish()
		{
			base.Vanish();
			foreach (var c in components) c.isDestroyed = true;
			Engine.objects.Remove(this);
		}
	}

	public class Component : Object
	{
		internal bool awoken, started;

		public GameObject gameObject { get; internal set; }

		public Transform transform { get { return gameObject.transform; } }

		public string tag { get { return gameObject.tag; } set { gameObject.tag = value; } }

		public override string name { get { return gameObject.name; } set { gameObject.name = value; } }

		internal virtual bool isEnabled { get { return true; } }

		public T GetComponent<T>() { return gameObject.GetComponent<T>(); }

		public void SendMessage(string methodName, object value = null) { gameObject.SendMessage(methodName, value); }

		/// <summary>A message of the player loop: Awake, Start, FixedUpdate or Update.</summary>
		internal virtual void Call(string message, object value = null) { }
	}

	public class Behaviour : Component
	{
		public bool enabled { get; set; } = true;

		internal override bool isEnabled { get { return enabled; } }
	}

	public class MonoBehaviour : Behaviour
	{
		public Coroutine StartCoroutine(IEnumerator routine)
		{
			var coroutine = new Coroutine(this, routine);
			coroutine.Resume();
			if (!coroutine.done) Engine.coroutines.Add(coroutine);
			return coroutine;
		}

		public static void print(object message) { Debug.Log(message); }

		/// <summary>Calls the script's method of that name, public or not; an IEnumerator it
		/// returns runs as a coroutine.</summary>
		internal override void Call(string message, object value = null)
		{
			for (var type = GetType(); type != typeof(MonoBehaviour); type = type.BaseType)
			{
				var method = type.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
					.FirstOrDefault(m => m.Name == message && m.GetParameters().Length <= 1);
				if (method == null) continue;
				var args = method.GetParameters().Length == 0 ? null : new[] { value };
				if (method.Invoke(this, BindingFlags.DoNotWrapExceptions, null, args, null) is IEnumerator routine)
					StartCoroutine(routine);
				return;
			}
		}
	}

	public class YieldInstruction { }

	public sealed class WaitForSeconds : YieldInstruction
	{
		internal readonly float seconds;

		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	/// <summary>
	/// Runs to its first yield at once; after null it resumes next frame, after WaitForSeconds
	/// once that much scaled time has passed. It ends with its object.
	/// </summary>
	public sealed class Coroutine : YieldInstruction
	{
		readonly MonoBehaviour owner;
		readonly IEnumerator routine;
		float resumeAt;
		int yieldedIn;
		internal bool done;

		internal Coroutine(MonoBehaviour owner, IEnumerator routine)
		{
			this.owner = owner;
			this.routine = routine;
			yieldedIn = -1;
		}

		internal void Resume()
		{
			if (!owner || !owner.gameObject.activeSelf) { done = true; return; }
			if (yieldedIn == Engine.frameCount || Time.time < resumeAt) return;
			if (!routine.MoveNext()) { done = true; return; }
			var wait = routine.Current as WaitForSeconds;
			resumeAt = wait == null ? 0 : Time.time + wait.seconds;
			yieldedIn = Engine.frameCount;
		}
	}

	[AttributeUsage(AttributeTargets.Field)]
	public sealed class SerializeField : Attribute { }
}
