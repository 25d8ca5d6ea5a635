// Stand-in for the Unity engine (UnityEngine, UnityEngine.UI, UnityEngine.SceneManagement,
// UnityEngine.Advertisements). It is not the engine: it holds only the members that the game's
// scripts call, plus what the host (example/ and tests/) needs to drive them: the build's scene
// list, one frame step, the platform, the held keys and the audio spectrum.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using N = System.Numerics;

namespace UnityEngine
{
	public class HeaderAttribute : Attribute
	{
		public HeaderAttribute(string header) { }
	}

	public class SerializeField : Attribute { }

	public class GameObject
	{
		// Every object of the loaded scene, for the host.
		public static readonly List<GameObject> all = new List<GameObject>();
		public string name;
		public string tag = "Untagged";
		public readonly Transform transform;
		private readonly List<Component> components = new List<Component>();
		private bool active = true;

		public GameObject(string name)
		{
			this.name = name;
			transform = AddComponent<Transform>();
			all.Add(this);
		}

		public bool activeSelf => active;

		// Active only while its parents are.
		public bool activeInHierarchy => active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

		public void SetActive(bool value) => active = value;

		public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

		public T AddComponent<T>() where T : Component, new()
		{
			T component = new T { gameObject = this };
			components.Add(component);
			return component;
		}

		/// <summary>
		/// A tag that is not defined gives null in this stub, unlike Unity, which throws.
		/// </summary>
		public static GameObject FindGameObjectWithTag(string tag) => all.FirstOrDefault(g => g.tag == tag && g.activeInHierarchy);

		internal List<MonoBehaviour> behaviours => components.OfType<MonoBehaviour>().ToList();
	}

	public class Component
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform => gameObject.transform;
	}

	public class MonoBehaviour : Component
	{
		internal bool started;

		/// <summary>
		/// Returns nothing, unlike Unity's StartCoroutine, which returns the Coroutine so that it
		/// can be stopped.
		/// </summary>
		public void StartCoroutine(IEnumerator routine)
		{
			Coroutine coroutine = new Coroutine(this, routine);
			if (coroutine.Step())
			{
				Application.routines.Add(coroutine);
			}
		}
	}

	public class Coroutine
	{
		internal readonly MonoBehaviour owner;
		private readonly IEnumerator routine;
		private Func<bool> ready = () => true;

		internal Coroutine(MonoBehaviour owner, IEnumerator routine)
		{
			this.owner = owner;
			this.routine = routine;
		}

		// Runs the routine on to its next yield once the last wait is over; false once it has ended.
		internal bool Step()
		{
			if (!ready())
			{
				return true;
			}
			if (!routine.MoveNext())
			{
				return false;
			}
			ready = routine.Current switch
			{
				WaitForSeconds wait => Until(Time.time + wait.seconds),
				AsyncOperation operation => () => operation.isDone,
				_ => () => true,
			};
			return true;
		}

		private static Func<bool> Until(float end) => () => Time.time >= end;
	}

	public class WaitForSeconds
	{
		internal readonly float seconds;

		public WaitForSeconds(float seconds)
		{
			this.seconds = seconds;
		}
	}

	public class AsyncOperation
	{
		public float progress;
		public bool isDone;
		internal int scene;
	}

	public class Transform : Component
	{
		public Vector3 position;
		public Quaternion rotation = Quaternion.identity;
		public Transform parent;

		public void Rotate(Vector3 eulers) => rotation = rotation * Quaternion.Euler(eulers.x, eulers.y, eulers.z);

		public void LookAt(Vector3 target)
		{
			N.Vector3 forward = N.Vector3.Normalize((target - position).n);
			N.Vector3 right = N.Vector3.Normalize(N.Vector3.Cross(N.Vector3.UnitY, forward));
			N.Vector3 up = N.Vector3.Cross(forward, right);
			rotation.q = N.Quaternion.CreateFromRotationMatrix(new N.Matrix4x4(
				right.X, right.Y, right.Z, 0, up.X, up.Y, up.Z, 0, forward.X, forward.Y, forward.Z, 0, 0, 0, 0, 1));
		}
	}

	public class Light : Component
	{
		public float intensity = 1f;
		public Color color = new Color(1f, 1f, 1f);
	}

	public struct Vector3
	{
		public float x, y, z;

		public Vector3(float x, float y, float z)
		{
			this.x = x;
			this.y = y;
			this.z = z;
		}

		internal Vector3(N.Vector3 v) : this(v.X, v.Y, v.Z) { }

		internal N.Vector3 n => new N.Vector3(x, y, z);

		public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.n + b.n);

		public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.n - b.n);

		public static float Distance(Vector3 a, Vector3 b) => N.Vector3.Distance(a.n, b.n);

		public override string ToString() => $"({x:F2}, {y:F2}, {z:F2})";
	}

	public struct Quaternion
	{
		internal N.Quaternion q;

		public static Quaternion identity => new Quaternion { q = N.Quaternion.Identity };

		// Degrees, turned about Z, then X, then Y.
		public static Quaternion Euler(float x, float y, float z) =>
			new Quaternion { q = N.Quaternion.CreateFromYawPitchRoll(y * Mathf.Deg2Rad, x * Mathf.Deg2Rad, z * Mathf.Deg2Rad) };

		public static Quaternion operator *(Quaternion a, Quaternion b) => new Quaternion { q = a.q * b.q };

		public static Vector3 operator *(Quaternion rotation, Vector3 point) => new Vector3(N.Vector3.Transform(point.n, rotation.q));
	}

	public struct Color
	{
		public float r, g, b, a;

		public Color(float r, float g, float b, float a = 1f)
		{
			this.r = r;
			this.g = g;
			this.b = b;
			this.a = a;
		}

		public override string ToString() => $"RGBA({r:F3}, {g:F3}, {b:F3}, {a:F3})";
	}

	public static class Mathf
	{
		public const float PI = MathF.PI;
		public const float Deg2Rad = PI / 180f;

		public static float Clamp(float value, float min, float max) => value < min ? min : value > max ? max : value;

		public static int FloorToInt(float f) => (int)MathF.Floor(f);

		public static float Cos(float f) => MathF.Cos(f);
	}

	public static class Random
	{
		private static readonly System.Random random = new System.Random();

		// From min up to, not including, max.
		public static float Range(float min, float max) => min + (float)random.NextDouble() * (max - min);
	}

	public static class Time
	{
		public static float deltaTime;
		public static float time;
		public static float timeScale = 1f;
	}

	public static class Debug
	{
		public static void Log(object message) => Console.WriteLine(message);
	}

	public enum RuntimePlatform { LinuxPlayer, Android }

	public static class Application
	{
		public static int targetFrameRate;
		// Set by the host.
		public static RuntimePlatform platform;
		// The build's scenes: the host adds, for each index, what builds that scene.
		public static readonly List<Action> buildScenes = new List<Action>();
		internal static readonly List<Coroutine> routines = new List<Coroutine>();
		private static int pendingScene = -1;
		private static AsyncOperation loading;

		// The scene is built at the start of the next frame.
		public static void LoadLevel(int index) => pendingScene = index;

		public static AsyncOperation LoadLevelAsync(int index) => loading = new AsyncOperation { scene = index };

		/// <summary>
		/// Only prints, unlike Unity's Quit, which closes the player.
		/// </summary>
		public static void Quit() => Debug.Log("Application.Quit");

		/// <summary>
		/// Only prints, unlike Unity's OpenURL, which opens the address.
		/// </summary>
		public static void OpenURL(string url) => Debug.Log("Application.OpenURL " + url);

		// One frame of the player loop, run by the host.
		public static void Frame(float deltaTime)
		{
			// Progress rises by 0.3 each frame: 0.3, 0.6, 0.9, then capped at 1. The load finishes
			// on the fourth frame, and the scene is built later in that same frame. Unity's
			// progress follows the real load.
			if (loading != null && (loading.progress = Math.Min(1f, loading.progress + 0.3f)) >= 1f)
			{
				loading.isDone = true;
				LoadLevel(loading.scene);
				loading = null;
			}
			if (pendingScene >= 0)
			{
				int scene = pendingScene;
				pendingScene = -1;
				GameObject.all.Clear();
				routines.Clear();
				Debug.Log("Application.LoadLevel " + scene);
				buildScenes[scene]();
			}
			Time.deltaTime = deltaTime * Time.timeScale;
			Time.time += Time.deltaTime;
			List<Coroutine> due = routines.ToList();
			foreach (GameObject g in GameObject.all.ToList())
			{
				foreach (MonoBehaviour behaviour in g.behaviours.Where(b => g.activeInHierarchy))
				{
					if (!behaviour.started)
					{
						behaviour.started = true;
						Call(behaviour, "Start");
					}
					Call(behaviour, "Update");
				}
			}
			foreach (Coroutine coroutine in due)
			{
				if (!coroutine.owner.gameObject.activeInHierarchy || !coroutine.Step())
				{
					routines.Remove(coroutine);
				}
			}
		}

		private static void Call(MonoBehaviour behaviour, string method) =>
			behaviour.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(behaviour, null);
	}

	public enum KeyCode { None, Escape }

	public static class Input
	{
		// Set by the host.
		public static readonly HashSet<KeyCode> held = new HashSet<KeyCode>();

		public static bool GetKey(KeyCode key) => held.Contains(key);
	}

	public enum FFTWindow { BlackmanHarris }

	public static class AudioSettings
	{
		public static int outputSampleRate = 48000;
	}

	public static class AudioListener
	{
		public static bool pause;
		// What is playing, set by the host: 512 bins from 0 Hz to half the output sample rate.
		public static readonly float[] spectrum = new float[512];

		/// <summary>
		/// Ignores channel and window and copies the spectrum the host set. Unity analyses the
		/// playing audio using both.
		/// </summary>
		public static void GetSpectrumData(float[] samples, int channel, FFTWindow window) => Array.Copy(spectrum, samples, samples.Length);
	}

	public static class PlayerPrefs
	{
		private static readonly Dictionary<string, object> values = new Dictionary<string, object>();

		/// <summary>
		/// Values live only in memory for this process, unlike Unity's PlayerPrefs, which keeps
		/// them on the device.
		/// </summary>
		public static int GetInt(string key, int defaultValue = 0) => (int)values.GetValueOrDefault(key, defaultValue);

		public static void SetInt(string key, int value) => values[key] = value;

		public static string GetString(string key) => (string)values.GetValueOrDefault(key, "");

		public static void SetString(string key, string value) => values[key] = value;

		public static void DeleteAll() => values.Clear();
	}

	public class WWW
	{
		public static string EscapeURL(string s) => Uri.EscapeDataString(s).Replace("%20", "+");
	}
}

namespace UnityEngine.UI
{
	public class Button : Component
	{
		public bool interactable = true;
		// What a tap calls, wired by the host as Unity's inspector would.
		public Action onClick;
	}

	public class Slider : Component
	{
		public float value;
	}

	public class Text : Component
	{
		public string text = "";
	}
}

namespace UnityEngine.SceneManagement
{
	// Only so that the scripts' using directive resolves.
	public static class SceneManager { }
}

namespace UnityEngine.Advertisements
{
	// Only so that the scripts' using directive resolves.
	public static class Advertisement { }
}
