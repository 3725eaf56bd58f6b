// Stand-in for the Unity player that runs the scripts: the loaded scene's objects, the frame loop
// (Awake, OnEnable, Start, Update, coroutines, LateUpdate), scene loads, and each frame's input,
// time and ad answers. The example and the tests drive it; the scripts never call it.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using ChartboostSDK;
using GoogleMobileAds.Api;
using UnityEngine.Advertisements;

namespace UnityEngine
{
	public static class Engine
	{
		/// <summary>
		/// One frame's unscaled time, in seconds.
		/// </summary>
		public const float step = 0.02f;

		/// <summary>
		/// Scene names by build index, and what builds a scene when it loads.
		/// </summary>
		public static string[] sceneNames;
		public static Action<int> setUpScene;

		/// <summary>
		/// The input of the next frame; the touches and the key last that frame only.
		/// </summary>
		public static readonly List<Touch> touches = new List<Touch>();
		public static string keyUp;
		public static Vector3 acceleration;

		/// <summary>
		/// Set by Application.Quit.
		/// </summary>
		public static bool quit;

		internal static readonly List<GameObject> objects = new List<GameObject>();
		internal static int pendingLevel = -1;
		static readonly List<Coroutine> coroutines = new List<Coroutine>();
		static readonly Dictionary<string, MethodInfo> methods = new Dictionary<string, MethodInfo>();
		static List<Action> answers = new List<Action>();
		static bool loading;
		static int frameCount;
		static double clock;

		/// <summary>
		/// Forgets every object, the input, the time scale, PlayerPrefs and the ad networks' state.
		/// </summary>
		public static void Reset()
		{
			objects.Clear();
			coroutines.Clear();
			answers.Clear();
			touches.Clear();
			keyUp = null;
			acceleration = new Vector3();
			quit = false;
			pendingLevel = -1;
			Time.timeScale = 1;
			PlayerPrefs.values.Clear();
			AdRequest.empty = Chartboost.empty = Advertisement.empty = false;
			Chartboost.cached.Clear();
			Advertisement.initialised = false;
		}

		/// <summary>
		/// Loads the scene now: every object not kept by DontDestroyOnLoad goes, the scene's
		/// set-up builds it, then its active behaviours get Awake and OnEnable.
		/// </summary>
		public static void Load(int index)
		{
			pendingLevel = -1;
			objects.RemoveAll(o => !Kept(o));
			coroutines.RemoveAll(c => !objects.Contains(c.owner.gameObject));
			Application.loadedLevel = index;
			Application.loadedLevelName = sceneNames[index];
			Time.timeSinceLevelLoad = 0;
			loading = true;
			setUpScene(index);
			loading = false;
			foreach (MonoBehaviour behaviour in Running().Where(b => !b.awoken).ToList())
			{
				Wake(behaviour);
			}
		}

		/// <summary>
		/// Runs one frame: the ad answers of the last frame, Start where it is due, Update,
		/// coroutines, LateUpdate, then a level load that a script asked for.
		/// </summary>
		public static void Frame()
		{
			frameCount++;
			Time.deltaTime = step * Time.timeScale;
			Time.timeSinceLevelLoad += Time.deltaTime;
			clock += Time.deltaTime;
			List<Action> due = answers;
			answers = new List<Action>();
			due.ForEach(answer => answer());
			foreach (MonoBehaviour behaviour in Running().Where(b => !b.started).ToList())
			{
				behaviour.started = true;
				Call(behaviour, "Start");
			}
			Each("Update");
			foreach (Coroutine coroutine in coroutines.ToList())
			{
				if (!coroutine.owner.gameObject.activeInHierarchy)
				{
					coroutines.Remove(coroutine);
				}
				else if (coroutines.Contains(coroutine) && frameCount >= coroutine.resumeFrame && clock >= coroutine.resumeAt)
				{
					Resume(coroutine);
				}
			}
			Each("LateUpdate");
			touches.Clear();
			keyUp = null;
			if (pendingLevel >= 0)
			{
				Load(pendingLevel);
			}
		}

		/// <summary>
		/// What a network answers comes on the next frame, never inside the call.
		/// </summary>
		internal static void Later(Action answer)
		{
			answers.Add(answer);
		}

		internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine)
		{
			Coroutine coroutine = new Coroutine { owner = owner, routine = routine };
			coroutines.Add(coroutine);
			Resume(coroutine);
			return coroutine;
		}

		/// <summary>
		/// An object that became active: its behaviours get Awake the first time, and OnEnable.
		/// </summary>
		internal static void Activated(GameObject root)
		{
			if (loading)
			{
				return;
			}
			foreach (MonoBehaviour behaviour in Running().Where(b => Under(b.gameObject, root)).ToList())
			{
				if (!behaviour.awoken)
				{
					Wake(behaviour);
				}
				else
				{
					Call(behaviour, "OnEnable");
				}
			}
		}

		/// <summary>
		/// Calls the method of that name with no parameters, public or not; an exception is
		/// printed, as Unity logs it, and the frame goes on.
		/// </summary>
		internal static bool Call(MonoBehaviour behaviour, string name)
		{
			Type type = behaviour.GetType();
			MethodInfo method;
			if (!methods.TryGetValue(type.FullName + "." + name, out method))
			{
				method = type.GetMethod(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null);
				methods[type.FullName + "." + name] = method;
			}
			if (method == null)
			{
				return false;
			}
			try
			{
				method.Invoke(behaviour, BindingFlags.DoNotWrapExceptions, null, null, null);
			}
			catch (Exception e)
			{
				Console.Error.WriteLine(e);
			}
			return true;
		}

		static void Wake(MonoBehaviour behaviour)
		{
			behaviour.awoken = true;
			Call(behaviour, "Awake");
			if (behaviour.enabled)
			{
				Call(behaviour, "OnEnable");
			}
		}

		static void Each(string name)
		{
			foreach (MonoBehaviour behaviour in Running().Where(b => b.started).ToList())
			{
				if (behaviour.enabled && behaviour.gameObject.activeInHierarchy)
				{
					Call(behaviour, name);
				}
			}
		}

		static IEnumerable<MonoBehaviour> Running()
		{
			return Object.FindObjectsOfType<MonoBehaviour>().Where(b => b.enabled);
		}

		static void Resume(Coroutine coroutine)
		{
			if (!coroutine.routine.MoveNext())
			{
				coroutines.Remove(coroutine);
				return;
			}
			WaitForSeconds wait = coroutine.routine.Current as WaitForSeconds;
			coroutine.resumeAt = clock + (wait == null ? 0 : wait.seconds);
			coroutine.resumeFrame = frameCount + 1;
		}

		static bool Kept(GameObject o)
		{
			return o.keep || (o.transform.parent != null && Kept(o.transform.parent.gameObject));
		}

		static bool Under(GameObject o, GameObject root)
		{
			return o == root || (o.transform.parent != null && Under(o.transform.parent.gameObject, root));
		}
	}
}
