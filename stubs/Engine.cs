// Stand-in for the rest of the Unity engine that the game calls: values, time and the frame loop,
// random numbers, logging, saved preferences, levels, resources and sound.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public struct Vector3
	{
		public float x;
		public float y;
		public float z;

		public Vector3(float x, float y, float z)
		{
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public static Vector3 one
		{
			get { return new Vector3(1f, 1f, 1f); }
		}

		public static Vector3 zero
		{
			get { return new Vector3(0f, 0f, 0f); }
		}

		public static Vector3 operator +(Vector3 a, Vector3 b)
		{
			return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
		}

		public static Vector3 operator -(Vector3 a, Vector3 b)
		{
			return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
		}

		internal static Vector3 Lerp(Vector3 from, Vector3 to, float factor)
		{
			return new Vector3(from.x + (to.x - from.x) * factor, from.y + (to.y - from.y) * factor, from.z + (to.z - from.z) * factor);
		}
	}

	public struct Color
	{
		public float r;
		public float g;
		public float b;
		public float a;

		public Color(float r, float g, float b, float a = 1f)
		{
			this.r = r;
			this.g = g;
			this.b = b;
			this.a = a;
		}

		public static Color red
		{
			get { return new Color(1f, 0f, 0f); }
		}

		public static Color green
		{
			get { return new Color(0f, 1f, 0f); }
		}

		public static Color white
		{
			get { return new Color(1f, 1f, 1f); }
		}

		public override string ToString()
		{
			return string.Format("RGBA({0}, {1}, {2}, {3})", r, g, b, a);
		}
	}

	public class WaitForSeconds
	{
		internal readonly float Seconds;

		public WaitForSeconds(float seconds)
		{
			Seconds = seconds;
		}
	}

	public static class Time
	{
		public static float time { get; internal set; }

		public static float deltaTime { get; internal set; }
	}

	/// <summary>
	/// The host's clock: each frame of 0.1 s starts behaviours that have not started, updates them
	/// and resumes coroutines whose wait is over.
	/// </summary>
	public static class PlayerLoop
	{
		private static int _frames;

		public static void Run(float seconds)
		{
			for (int frame = (int)Math.Round(seconds / 0.1f); frame > 0; frame--)
			{
				Time.deltaTime = 0.1f;
				Time.time = ++_frames * 0.1f;
				foreach (MonoBehaviour behaviour in Object.FindObjectsOfType<MonoBehaviour>())
				{
					if (behaviour == null || !behaviour.gameObject.activeInHierarchy)
					{
						continue;
					}
					if (behaviour.enabled)
					{
						if (!behaviour._started)
						{
							behaviour._started = true;
							behaviour.Call("Start");
						}
						behaviour.Call("Update");
					}
					behaviour.RunCoroutines();
				}
			}
		}
	}

	public static class Random
	{
		private static readonly System.Random _random = new System.Random();

		/// <summary>
		/// A whole number from min up to, not including, max.
		/// </summary>
		public static int Range(int min, int max)
		{
			return _random.Next(min, max);
		}
	}

	public static class Debug
	{
		public static void Log(object message)
		{
			Console.WriteLine(message);
		}
	}

	/// <summary>
	/// Saved values, kept in memory; one store, so a value set as int reads back as float too.
	/// </summary>
	public static class PlayerPrefs
	{
		private static readonly Dictionary<string, object> _values = new Dictionary<string, object>();

		private static object Get(string key, object defaultValue)
		{
			object value;
			return _values.TryGetValue(key, out value) ? value : defaultValue;
		}

		public static int GetInt(string key, int defaultValue = 0)
		{
			return Convert.ToInt32(Get(key, defaultValue));
		}

		public static float GetFloat(string key, float defaultValue = 0f)
		{
			return Convert.ToSingle(Get(key, defaultValue));
		}

		public static string GetString(string key, string defaultValue = "")
		{
			return Get(key, defaultValue).ToString();
		}

		public static void SetInt(string key, int value)
		{
			_values[key] = value;
		}

		public static void SetFloat(string key, float value)
		{
			_values[key] = value;
		}

		public static void SetString(string key, string value)
		{
			_values[key] = value;
		}

		public static void DeleteAll()
		{
			_values.Clear();
		}
	}

	public static class Application
	{
		/// <summary>
		/// Builds a level once it is loaded: scenes are not written, the host builds each one.
		/// </summary>
		public static Action<string> levelBuilder;

		public static string loadedLevelName { get; private set; }

		/// <summary>
		/// Destroys every root object not kept by DontDestroyOnLoad, then builds the level.
		/// </summary>
		public static void LoadLevel(string name)
		{
			loadedLevelName = name;
			foreach (GameObject go in GameObject._scene.ToArray())
			{
				if (go.transform.parent == null && !go._keep)
				{
					Object.Destroy(go);
				}
			}
			if (levelBuilder != null)
			{
				levelBuilder(name);
			}
		}
	}

	public class TextAsset : Object
	{
		public string text;
	}

	/// <summary>
	/// A sound; the game ships no sound art, so every clip is blank.
	/// </summary>
	public class AudioClip : Object
	{
	}

	public class AudioSource : Behaviour
	{
		public void PlayOneShot(AudioClip clip, float volume)
		{
			Debug.Log("Sound: " + clip.name);
		}
	}
}
