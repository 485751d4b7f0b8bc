// Stand-in for Unity's PlayerPrefs, not Unity: kept in a JSON file whose path is the setting
// PLAYERPREFS_PATH (PlayerPrefs.json in the working folder when unset), so the next start finds the save.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text.Json;

namespace UnityEngine
{
	public static class PlayerPrefs
	{
		static Dictionary<string, string> mPrefs;
		static bool mDirty;

		static string path
		{
			get { return Environment.GetEnvironmentVariable("PLAYERPREFS_PATH") ?? "PlayerPrefs.json"; }
		}

		static Dictionary<string, string> prefs
		{
			get
			{
				if (mPrefs == null)
					Load();
				return mPrefs;
			}
		}

		/// <summary>
		/// Reads the saved file anew, as a new start of the game does.
		/// </summary>
		public static void Load()
		{
			mPrefs = File.Exists(path) ? JsonSerializer.Deserialize<Dictionary<string, string>>(File.ReadAllText(path)) : new Dictionary<string, string>();
			mDirty = false;
		}

		public static void Save()
		{
			if (mDirty)
				File.WriteAllText(path, JsonSerializer.Serialize(mPrefs));
			mDirty = false;
		}

		public static void DeleteAll()
		{
			prefs.Clear();
			mDirty = true;
		}

		public static int GetInt(string key)
		{
			string value = Get(key, "i");
			return value == null ? 0 : int.Parse(value, CultureInfo.InvariantCulture);
		}

		public static void SetInt(string key, int value)
		{
			Set(key, "i" + value.ToString(CultureInfo.InvariantCulture));
		}

		public static float GetFloat(string key)
		{
			string value = Get(key, "f");
			return value == null ? 0f : float.Parse(value, CultureInfo.InvariantCulture);
		}

		public static void SetFloat(string key, float value)
		{
			Set(key, "f" + value.ToString("R", CultureInfo.InvariantCulture));
		}

		public static string GetString(string key)
		{
			return Get(key, "s") ?? "";
		}

		public static void SetString(string key, string value)
		{
			Set(key, "s" + value);
		}

		// Each value is kept behind a letter for its type: a key read as another type is missing, as in Unity.
		static string Get(string key, string type)
		{
			string value;
			return prefs.TryGetValue(key, out value) && value.StartsWith(type) ? value.Substring(1) : null;
		}

		static void Set(string key, string value)
		{
			prefs[key] = value;
			mDirty = true;
		}
	}
}
