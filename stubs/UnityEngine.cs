// A plain stand-in for the part of Unity that the game's scripts call.
global using Vector3 = System.Numerics.Vector3;
global using Quaternion = System.Numerics.Quaternion;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine {
	// Unity's members that System.Numerics, which does the sums, names otherwise
	public static class Extensions {
		extension(Vector3 v) {
			public Vector3 normalized => Vector3.Normalize(v);
		}
		extension(Quaternion) {
			// a turn about the vertical axis only
			public static Quaternion LookRotation(Vector3 forward) => Quaternion.CreateFromYawPitchRoll(MathF.Atan2(forward.X, forward.Z), 0, 0);
		}
	}

	public struct Color { public static Color red; }

	public static class Time {
		/// <summary>
		/// A fixed 0.02 everywhere in this stub, unlike Unity, where deltaTime outside FixedUpdate
		/// is the last frame's length.
		/// </summary>
		public const float deltaTime = 0.02f;
		public static float time;
	}

	public static class Random {
		public static int Range(int min, int max) => new System.Random().Next(min, max);
	}

	// no renderer
	public static class Debug {
		public static void DrawLine(Vector3 start, Vector3 end, Color color){}
		public static void Log(object message) => Console.WriteLine(message);
	}

	public class WaitForSeconds(float seconds) {
		internal float seconds = seconds;
	}

	public class Object {
		public static void Destroy(Object obj, float t) => Engine.Later(t, () => Engine.objects.Remove(obj as GameObject));
	}

	public class GameObject : Object {
		public string name, tag;
		public Transform transform;
		public bool activeSelf = true;
		internal List<Component> components = new();
		public GameObject(string name){
			this.name = name;
			transform = new() { gameObject = this };
			Engine.objects.Add(this);
		}
		public void SetActive(bool value){ activeSelf = value; }
		/// <summary>
		/// Finds inactive objects too in this stub, unlike Unity, which returns only active ones.
		/// </summary>
		public static GameObject Find(string name) => Engine.objects.Find(o => o.name == name);
		public static GameObject FindGameObjectWithTag(string tag) => Engine.objects.Find(o => o.tag == tag);
		public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();
		public T AddComponent<T>() where T : Component, new(){
			T component = new T { gameObject = this };
			components.Add(component);
			Engine.Call(component, "Awake");
			return component;
		}
		public AudioSource audio => GetComponent<AudioSource>();
		public void SendMessage(string methodName, object value) => components.ForEach(c => Engine.Call(c, methodName, value));
	}

	public class Component : Object {
		public GameObject gameObject;
		public Transform transform => gameObject.transform;
	}

	public class Transform : Component {
		public Vector3 position;
		public Quaternion rotation = Quaternion.Identity;
		public Vector3 forward => Vector3.Transform(Vector3.UnitZ, rotation);
		public void LookAt(Transform target){ rotation = Quaternion.LookRotation(target.position - position); }
	}

	public class CapsuleCollider : Component { public bool enabled = true; }

	// no sound device
	public class AudioSource : Component {
		public bool isPlaying;
		/// <summary>
		/// isPlaying never goes back to false in this stub, unlike Unity, where it clears when a
		/// non-looping clip ends.
		/// </summary>
		public void Play(){ isPlaying = true; }
	}

	// no renderer: Play keeps the state's name
	public class Animator : Component {
		public float speed = 1;
		public string state;
		public void Play(string stateName){ state = stateName; }
	}

	public class MonoBehaviour : Component {
		public void StartCoroutine(IEnumerator routine) => Engine.Run(routine);
	}

	// Unity's own loop
	public static class Engine {
		internal static List<GameObject> objects = new();
		static List<(float time, Action action)> waits = new();
		static HashSet<MonoBehaviour> started = new();

		public static void Clear(){ objects.Clear(); waits.Clear(); }

		// one fixed step, in Unity's order
		public static void Step(){
			// No Update is ever called in this stub, unlike Unity's frame loop.
			var behaviours = objects.SelectMany(o => o.components).OfType<MonoBehaviour>().ToList();
			// Start once each
			foreach (var behaviour in behaviours.Where(started.Add))
				Call(behaviour, "Start");
			behaviours.ForEach(b => Call(b, "FixedUpdate"));
			behaviours.ForEach(b => Call(b, "LateUpdate"));
			Time.time += Time.deltaTime;
			foreach (var wait in waits.Where(w => w.time <= Time.time).ToList()){
				waits.Remove(wait);
				wait.action();
			}
		}

		internal static void Later(float seconds, Action action) => waits.Add((Time.time + seconds, action));

		internal static void Run(IEnumerator routine){
			if (routine.MoveNext())
				Later((routine.Current as WaitForSeconds)?.seconds ?? 0, () => Run(routine));
		}

		// by name, private or not, as Unity does
		internal static void Call(object target, string method, params object[] args) =>
			target.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(target, args);
	}
}

namespace UnityEngine.UI {
	/// <summary>
	/// The value is not clamped to a range in this stub, unlike Unity's Slider.
	/// </summary>
	public class Slider : Component { public float maxValue, value; }
}
