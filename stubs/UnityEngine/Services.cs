// Stand-in for Unity's services (UnityEngine, UnityEngine.SceneManagement): Time, PlayerPrefs kept
// in a plain text file, Resources over the assets the host registers, and scene loading.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;

namespace UnityEngine
{
	public static class Time
	{
		public static float time { get { return (float)Engine.now; } }
		public static float deltaTime { get { return Engine.Step; } }
	}

	/// <summary>Integer prefs, one KEY=VALUE a line in the file the host names (in memory without one).</summary>
	public static class PlayerPrefs
	{
		static Dictionary<string, int> values = new Dictionary<string, int>();
		static string file;

		/// <summary>Reads the prefs from a file (kept there from now on), or starts empty in memory when null.</summary>
		public static void Open(string path)
		{
			file = path;
			values = new Dictionary<string, int>();
			if (path == null || !File.Exists(path)) return;
			foreach (string line in File.ReadAllLines(path))
			{
				int eq = line.IndexOf('=');
				if (eq > 0 && int.TryParse(line.Substring(eq + 1).Trim(), NumberStyles.Integer, CultureInfo.InvariantCulture, out int value))
					values[line.Substring(0, eq).Trim()] = value;
			}
		}

		public static int GetInt(string key) { return GetInt(key, 0); }
		public static int GetInt(string key, int defaultValue) { return values.TryGetValue(key, out int v) ? v : defaultValue; }
		public static bool HasKey(string key) { return values.ContainsKey(key); }

		public static void SetInt(string key, int value)
		{
			values[key] = value;
			Engine.Print("pref " + key + " = " + value);
			Save();
		}

		public static void DeleteAll()
		{
			values.Clear();
			Save();
		}

		static void Save()
		{
			if (file != null) File.WriteAllLines(file, values.Select(p => p.Key + "=" + p.Value.ToString(CultureInfo.InvariantCulture)));
		}
	}

	public static class Resources
	{
		static readonly List<KeyValuePair<string, Object>> assets = new List<KeyValuePair<string, Object>>();
		static readonly Dictionary<string, Func<string, Object>> folders = new Dictionary<string, Func<string, Object>>();

		internal static void Clear()
		{
			assets.Clear();
			folders.Clear();
		}

		/// <summary>Registers one asset under its path (a GameObject is taken out of the scene as a prefab).</summary>
		public static void Add(string path, Object asset)
		{
			if (asset is GameObject g) Engine.Prefab(g);
			assets.Add(new KeyValuePair<string, Object>(path, asset));
		}

		/// <summary>Registers a folder whose assets are made, once each, from the file name asked for.</summary>
		public static void AddFolder(string folder, Func<string, Object> make) { folders[folder] = make; }

		public static Object Load(string path)
		{
			foreach (var pair in assets) if (pair.Key == path) return pair.Value;
			int slash = path.LastIndexOf('/');
			if (slash < 0 || !folders.TryGetValue(path.Substring(0, slash), out Func<string, Object> make)) return null;
			Object made = Engine.Build(() => make(path.Substring(slash + 1)));
			if (made == null) return null;
			Add(path, made);
			return made;
		}

		public static T Load<T>(string path) where T : Object { return Load(path) as T; }

		public static T[] LoadAll<T>(string folder) where T : Object
		{
			return assets.Where(p => p.Key.StartsWith(folder + "/", StringComparison.Ordinal)).Select(p => p.Value).OfType<T>().ToArray();
		}

		public static void UnloadUnusedAssets() { }
	}

	public static class Application
	{
		/// <summary>Loads the named scene at the end of the frame.</summary>
		public static void LoadLevel(string name) { Engine.RequestScene(name); }
	}

	public class AsyncOperation : YieldInstruction
	{
		/// <summary>How long a scene takes to load, in seconds.</summary>
		const float LoadTime = 0.5f;
		readonly string scene;
		float elapsed;

		internal AsyncOperation(string scene) { this.scene = scene; }

		public float progress { get; private set; }
		public bool isDone { get; private set; }

		internal void Advance()
		{
			elapsed += Time.deltaTime;
			// As in Unity, progress stops at 0.9 until the scene is switched in.
			progress = Math.Min(0.9f, 0.9f * elapsed / LoadTime);
			if (elapsed < LoadTime - 1e-4f) return;
			Engine.RequestScene(scene);
			progress = 1;
			isDone = true;
		}
	}
}

namespace UnityEngine.SceneManagement
{
	public static class SceneManager
	{
		/// <summary>Loads the scene with that build index over a few frames.</summary>
		public static AsyncOperation LoadSceneAsync(int sceneBuildIndex)
		{
			string name = Engine.SceneName(sceneBuildIndex);
			if (name == null) { Engine.Error("Scene with build index " + sceneBuildIndex + " couldn't be loaded"); return null; }
			AsyncOperation op = new AsyncOperation(name);
			Engine.loading = op;
			return op;
		}
	}
}

// Namespaces that the game's scripts name in using lines; nothing in them is used.
namespace UnityEngine.UI { internal static class Unused { } }
namespace UnityEngine.U2D { internal static class Unused { } }
namespace UnityEngine.UIElements { internal static class Unused { } }
