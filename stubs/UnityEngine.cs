// Stand-in for the Unity engine (UnityEngine), which is not rebuilt here: only the types and
// members that the game's scripts use, each doing its work in memory. Engine.cs runs the frames.
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
	public class Object
	{
		public string name;

		/// <summary>Puts a copy named "name(Clone)", with copies of its components, into the scene.</summary>
		public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation)
		{
			GameObject copy = new GameObject(original.name + "(Clone)");
			copy.tag = original.tag;
			copy.SetActive(original.activeSelf);
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			foreach (Component component in original.components)
			{
				copy.components.Add(component.CopyFor(copy));
			}
			return copy;
		}
	}

	public class GameObject : Object
	{
		bool active = true;
		internal readonly List<Component> components = new List<Component>();
		public string tag = "Untagged";
		public readonly Transform transform = new Transform();

		/// <summary>A new object goes into the scene that is loaded now.</summary>
		public GameObject(string name)
		{
			this.name = name;
			Engine.objects.Add(this);
		}

		public bool activeSelf { get { return active; } }
		public bool activeInHierarchy { get { return active; } }

		/// <summary>Switching an object off stops the coroutines of its scripts, as in Unity.</summary>
		public void SetActive(bool value)
		{
			if (!value)
			{
				Engine.routines.RemoveAll(r => r.owner.gameObject == this);
			}
			active = value;
		}

		public T AddComponent<T>() where T : Component, new()
		{
			T component = new T();
			component.gameObject = this;
			components.Add(component);
			return component;
		}

		public T GetComponent<T>()
		{
			foreach (Component component in components)
			{
				if (component is T found)
				{
					return found;
				}
			}
			return default(T);
		}

		public static GameObject FindGameObjectWithTag(string tag)
		{
			return Engine.objects.Find(o => o.active && o.tag == tag);
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }

		internal virtual Component CopyFor(GameObject owner)
		{
			Component copy = (Component)MemberwiseClone();
			copy.gameObject = owner;
			return copy;
		}
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	/// <summary>Engine.RunFrame calls Start once and Update every frame, found by name.</summary>
	public class MonoBehaviour : Behaviour
	{
		internal bool started;

		internal override Component CopyFor(GameObject owner)
		{
			MonoBehaviour copy = (MonoBehaviour)base.CopyFor(owner);
			copy.started = false;
			return copy;
		}

		/// <summary>Runs the routine to its first yield now; Engine.RunFrame resumes it.</summary>
		public void StartCoroutine(System.Collections.IEnumerator routine)
		{
			Engine.Step(new Engine.Routine { owner = this, body = routine });
		}
	}

	public class Transform
	{
		public Vector3 position;
		public Quaternion rotation = Quaternion.identity;

		/// <summary>Turns by the given Euler angles in degrees.</summary>
		public void Rotate(Vector3 eulers)
		{
			rotation = rotation * Quaternion.Euler(eulers.x, eulers.y, eulers.z);
		}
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

		public static Vector3 back { get { return new Vector3(0, 0, -1); } }

		public static Vector3 operator *(Vector3 v, float d)
		{
			return new Vector3(v.x * d, v.y * d, v.z * d);
		}
	}

	public struct Quaternion
	{
		public float x, y, z, w;

		public Quaternion(float x, float y, float z, float w)
		{
			this.x = x;
			this.y = y;
			this.z = z;
			this.w = w;
		}

		public static Quaternion identity { get { return new Quaternion(0, 0, 0, 1); } }

		/// <summary>Rotation about z, then x, then y, as Unity applies Euler angles.</summary>
		public static Quaternion Euler(float x, float y, float z)
		{
			return Axis(0, 1, 0, y) * Axis(1, 0, 0, x) * Axis(0, 0, 1, z);
		}

		static Quaternion Axis(float ax, float ay, float az, float degrees)
		{
			double half = degrees * Math.PI / 360;
			float s = (float)Math.Sin(half);
			return new Quaternion(ax * s, ay * s, az * s, (float)Math.Cos(half));
		}

		public static Quaternion operator *(Quaternion a, Quaternion b)
		{
			return new Quaternion(
				a.w * b.x + a.x * b.w + a.y * b.z - a.z * b.y,
				a.w * b.y + a.y * b.w + a.z * b.x - a.x * b.z,
				a.w * b.z + a.z * b.w + a.x * b.y - a.y * b.x,
				a.w * b.w - a.x * b.x - a.y * b.y - a.z * b.z);
		}
	}

	public struct Color
	{
	}

	public class Material : Object
	{
	}

	public class AudioClip : Object
	{
	}

	public class AudioSource : Behaviour
	{
		/// <summary>There is no sound device, so nothing is heard.</summary>
		public void PlayOneShot(AudioClip clip)
		{
		}
	}

	public static class AudioListener
	{
		public static float volume = 1;
	}

	public enum AudioSpeakerMode
	{
		Stereo,
		Surround
	}

	public struct AudioConfiguration
	{
		public AudioSpeakerMode speakerMode;
	}

	public static class AudioSettings
	{
		static AudioConfiguration configuration;

		public static AudioConfiguration GetConfiguration()
		{
			return configuration;
		}

		public static bool Reset(AudioConfiguration config)
		{
			configuration = config;
			return true;
		}
	}

	[AttributeUsage(AttributeTargets.Field)]
	public class SerializeField : Attribute
	{
	}

	public static class Time
	{
		/// <summary>The frame's length times timeScale, set by Engine.RunFrame.</summary>
		public static float deltaTime { get; internal set; }
		public static float timeScale = 1;
	}

	/// <summary>Kept in memory for the run; a key that is missing, or of the other type, reads 0.</summary>
	public static class PlayerPrefs
	{
		internal static readonly Dictionary<string, object> values = new Dictionary<string, object>();

		public static int GetInt(string key)
		{
			return values.TryGetValue(key, out object value) && value is int i ? i : 0;
		}

		public static float GetFloat(string key)
		{
			return values.TryGetValue(key, out object value) && value is float f ? f : 0;
		}

		public static void SetInt(string key, int value)
		{
			values[key] = value;
		}

		public static void SetFloat(string key, float value)
		{
			values[key] = value;
		}

		public static void DeleteAll()
		{
			values.Clear();
		}
	}

	public static class Application
	{
		static string dataPath;

		/// <summary>Loads that build index at the start of the next frame.</summary>
		public static void LoadLevel(int index)
		{
			Engine.pending = index;
		}

		/// <summary>Prints the address; nothing is opened.</summary>
		public static void OpenURL(string url)
		{
			Console.WriteLine("open URL: " + url);
		}

		/// <summary>One new folder for the whole run.</summary>
		public static string persistentDataPath
		{
			get
			{
				if (dataPath == null)
				{
					dataPath = Directory.CreateTempSubdirectory("game-data-").FullName;
				}
				return dataPath;
			}
		}

		public static bool isPlaying { get { return true; } }
		public static bool isEditor { get { return false; } }
		public static string identifier { get { return "com.example.game"; } }
	}

	public class TextAsset : Object
	{
		public string text { get; internal set; }
	}

	public static class Resources
	{
		/// <summary>Reads Resources/name.* beside the build; null when there is no such file.</summary>
		public static Object Load(string path, Type systemTypeInstance)
		{
			string folder = Path.Combine(AppContext.BaseDirectory, "Resources");
			string directory = Path.Combine(folder, Path.GetDirectoryName(path));
			if (systemTypeInstance != typeof(TextAsset) || !Directory.Exists(directory))
			{
				return null;
			}
			foreach (string file in Directory.GetFiles(directory, Path.GetFileName(path) + ".*"))
			{
				return new TextAsset { name = Path.GetFileName(path), text = File.ReadAllText(file) };
			}
			return null;
		}
	}

	public static class Debug
	{
		public static void Log(object message)
		{
			Console.Error.WriteLine(message);
		}

		public static void LogWarning(object message)
		{
			Console.Error.WriteLine("warning: " + message);
		}

		public static void LogException(Exception exception)
		{
			Console.Error.WriteLine(exception);
		}
	}

	public class WaitForEndOfFrame
	{
	}

	public class WaitForSeconds
	{
		internal readonly float seconds;

		public WaitForSeconds(float seconds)
		{
			this.seconds = seconds;
		}
	}
}
