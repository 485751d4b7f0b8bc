// Stand-in for the Unity engine, not a rebuild of it: the frame loop that the engine runs, the levels
// that the start program registers, and Time, Application and Debug as the game's scripts call them.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public static class Engine
	{
		public static Dictionary<string, Action> mLevels = new Dictionary<string, Action>();
		public static List<GameObject> mObjects = new List<GameObject>();
		internal static List<Coroutine> mCoroutines = new List<Coroutine>();
		internal static string mNextLevel;
		static double mTime;
		static Dictionary<(Type, string), MethodInfo> mMessages = new Dictionary<(Type, string), MethodInfo>();

		/// <summary>
		/// A new start of the game: the saved PlayerPrefs are read anew and the level is built.
		/// </summary>
		public static void Boot(string level)
		{
			PlayerPrefs.Load();
			Application.LoadLevel(level);
			Frame();
		}

		public static void Wait(float seconds)
		{
			double end = mTime + seconds;
			while (mTime + 1e-6 < end)
				Frame();
		}

		public static void Frame()
		{
			mTime += Time.deltaTime;
			if (mNextLevel != null)
			{
				string level = mNextLevel;
				mNextLevel = null;
				mObjects.Clear();
				mCoroutines.Clear();
				mLevels[level]();
			}
			Send("Start");
			Send("Update");
			foreach (Coroutine coroutine in mCoroutines.FindAll(c => mTime + 1e-6 >= c.mResumeAt))
			{
				mCoroutines.Remove(coroutine);
				if (coroutine.mOwner.gameObject == null || coroutine.mOwner.gameObject.activeInHierarchy)
					Step(coroutine);
			}
			Send("LateUpdate");
			PlayerPrefs.Save();
		}

		/// <summary>
		/// Runs a coroutine to its next yield: null and WWW resume next frame, WaitForSeconds after that
		/// much game time.
		/// </summary>
		internal static void Step(Coroutine coroutine)
		{
			if (!coroutine.mRoutine.MoveNext())
				return;
			WaitForSeconds wait = coroutine.mRoutine.Current as WaitForSeconds;
			coroutine.mResumeAt = mTime + (wait != null ? wait.mSeconds : 1e-5);
			mCoroutines.Add(coroutine);
		}

		static void Send(string message)
		{
			foreach (GameObject gameObject in mObjects.ToArray())
				foreach (Component component in gameObject.mComponents.ToArray())
				{
					MonoBehaviour behaviour = component as MonoBehaviour;
					if (behaviour == null || !gameObject.activeInHierarchy || behaviour.mStarted == (message == "Start"))
						continue;
					behaviour.mStarted = true;
					(Type, string) key = (behaviour.GetType(), message);
					MethodInfo method;
					if (!mMessages.TryGetValue(key, out method))
						mMessages[key] = method = behaviour.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, Type.EmptyTypes);
					if (method != null)
						method.Invoke(behaviour, null);
				}
		}
	}

	public static class Time
	{
		public static float deltaTime
		{
			get { return 0.1f; }
		}
	}

	public enum RuntimePlatform
	{
		OSXWebPlayer,
		WindowsWebPlayer,
		LinuxPlayer
	}

	public static class Application
	{
		public static RuntimePlatform platform = RuntimePlatform.LinuxPlayer;
		public static string absoluteURL = "";

		public static bool isWebPlayer
		{
			get { return platform == RuntimePlatform.WindowsWebPlayer || platform == RuntimePlatform.OSXWebPlayer; }
		}

		public static void OpenURL(string url)
		{
			Console.WriteLine("[OpenURL] " + url);
		}

		public static void ExternalCall(string functionName, params object[] args)
		{
			Console.WriteLine("[ExternalCall] " + functionName + "(" + string.Join(", ", args) + ")");
		}

		public static void ExternalEval(string script)
		{
			Console.WriteLine("[ExternalEval] " + script);
		}

		public static void LoadLevel(string name)
		{
			Engine.mNextLevel = name;
		}
	}

	public static class Debug
	{
		public static bool isDebugBuild = true;

		public static void Log(object message)
		{
			Console.WriteLine(message);
		}

		public static void LogWarning(object message)
		{
			Console.WriteLine("Warning: " + message);
		}

		public static void LogError(object message)
		{
			Console.WriteLine("Error: " + message);
		}
	}
}
