// Not a Unity type: the part of the Unity engine stand-in that the host example and the tests
// drive. It loads the scenes through the builders the host registers and runs one frame a call.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.ExceptionServices;

namespace UnityEngine
{
	public static class Engine
	{
		internal class Routine
		{
			public MonoBehaviour owner;
			public IEnumerator body;
			public object wait;
			public double until;
			public int frame;
		}

		static readonly Dictionary<int, Action> builders = new Dictionary<int, Action>();
		internal static readonly List<GameObject> objects = new List<GameObject>();
		internal static readonly List<Routine> routines = new List<Routine>();
		internal static int pending = -1;
		static double clock;
		static int frameCount;

		/// <summary>The build index of the scene loaded now, -1 before the first load.</summary>
		public static int scene { get; private set; } = -1;
		public static IReadOnlyList<GameObject> Objects { get { return objects; } }
		public static IReadOnlyDictionary<string, object> Prefs { get { return PlayerPrefs.values; } }

		/// <summary>The builder makes the objects of that build index when it loads.</summary>
		public static void RegisterScene(int index, Action builder)
		{
			builders[index] = builder;
		}

		/// <summary>
		/// Runs one frame of that many unscaled seconds: a scene load asked for before it, then
		/// Start of the scripts on active objects that have not started, Update of each, the
		/// coroutines that wait for the next frame or for their seconds of scaled time, and last
		/// those that wait for the end of the frame.
		/// </summary>
		public static void RunFrame(float seconds)
		{
			if (pending >= 0)
			{
				scene = pending;
				pending = -1;
				objects.Clear();
				routines.Clear();
				builders[scene]();
			}
			frameCount++;
			Time.deltaTime = seconds * Time.timeScale;
			clock += Time.deltaTime;
			bool started = true;
			while (started)
			{
				started = false;
				foreach (MonoBehaviour script in Running())
				{
					if (!script.started)
					{
						script.started = started = true;
						Call(script, "Start");
					}
				}
			}
			foreach (MonoBehaviour script in Running())
			{
				if (script.started)
				{
					Call(script, "Update");
				}
			}
			Resume(r => r.wait is WaitForSeconds ? clock >= r.until : r.wait == null && r.frame < frameCount);
			Resume(r => r.wait is WaitForEndOfFrame);
		}

		static List<MonoBehaviour> Running()
		{
			List<MonoBehaviour> scripts = new List<MonoBehaviour>();
			foreach (GameObject o in objects.ToArray())
			{
				foreach (Component c in o.components)
				{
					if (o.activeSelf && c is MonoBehaviour script && script.enabled)
					{
						scripts.Add(script);
					}
				}
			}
			return scripts;
		}

		static void Call(MonoBehaviour script, string method)
		{
			MethodInfo info = script.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, Type.EmptyTypes);
			try
			{
				info?.Invoke(script, null);
			}
			catch (TargetInvocationException e)
			{
				ExceptionDispatchInfo.Capture(e.InnerException).Throw();
			}
		}

		static void Resume(Predicate<Routine> due)
		{
			List<Routine> ready = routines.FindAll(due);
			routines.RemoveAll(due);
			foreach (Routine routine in ready)
			{
				Step(routine);
			}
		}

		internal static void Step(Routine routine)
		{
			if (!routine.body.MoveNext())
			{
				return;
			}
			routine.wait = routine.body.Current;
			routine.frame = frameCount;
			if (routine.wait is WaitForSeconds w)
			{
				routine.until = clock + w.seconds;
			}
			routines.Add(routine);
		}
	}
}
