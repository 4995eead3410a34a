// Stand-in for the Unity engine: the player loop, scenes, time, application, resources, saved prefs, system info and the log.
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Text;

namespace UnityEngine
{
	public static class Player
	{
		class SceneState
		{
			public string Name;
			public readonly List<GameObject> Objects = new List<GameObject>();
			public readonly List<MonoBehaviour> Scripts = new List<MonoBehaviour>();
			public readonly List<Animation> Animations = new List<Animation>();
			public readonly Dictionary<string, int> HandedOut = new Dictionary<string, int>();
			public readonly Dictionary<GameObject, int> Copies = new Dictionary<GameObject, int>();
			public int LargestModel = 1;
		}

		static readonly Dictionary<string, System.Type[]> sScenes = new Dictionary<string, System.Type[]>();
		static readonly Dictionary<string, MethodInfo> sMethods = new Dictionary<string, MethodInfo>();
		static SceneState sScene;
		static List<DrawItem> sDrawing = new List<DrawItem>();
		static List<DrawItem> sDrawn = new List<DrawItem>();
		static readonly List<Object> sToDestroy = new List<Object>();
		static string sPendingLevel;
		static bool sPendingDown, sPendingUp, sPause;

		// Seconds of game time each frame lasts (Time.deltaTime).
		public static float Step = 0.05f;

		// Exceptions thrown by scripts; as in the engine, a throwing script does not stop the frame.
		public static readonly List<string> Errors = new List<string>();

		// Set by Application.Quit.
		public static bool QuitRequested;

		public static void AddScene(string name, params System.Type[] scripts) { sScenes[name] = scripts; }

		public static string Scene { get { return sScene == null ? null : sScene.Name; } }

		public static List<DrawItem> Drawn { get { return sDrawn; } }

		public static void Open(string name)
		{
			System.Type[] scripts;
			if (!sScenes.TryGetValue(name, out scripts)) throw new ArgumentException("Scene '" + name + "' is not in the player's scene list");
			Close();
			sScene = new SceneState();
			sScene.Name = name;
			foreach (System.Type t in scripts) new GameObject(t.Name).AddComponent(t);
		}

		static void Close()
		{
			if (sScene != null)
			{
				foreach (GameObject g in sScene.Objects) g.DestroyNow();
				foreach (MonoBehaviour m in sScene.Scripts) m.mDestroyed = true;
			}
			sScene = null;
			sToDestroy.Clear();
			sPendingLevel = null;
			TouchScreenKeyboard.sOpen = null;
		}

		public static void Reset()
		{
			Close();
			sDrawing = new List<DrawItem>();
			sDrawn = new List<DrawItem>();
			sPendingDown = sPendingUp = sPause = false;
			Input.ResetAll();
			GUI.ResetAll();
			Event.current = null;
			Errors.Clear();
			QuitRequested = false;
			Time.ResetAll();
			PlayerPrefs.Unload();
			Resources.ResetAll();
		}

		public static void Frame()
		{
			Time.frameCount++;
			Time.deltaTime = Step;
			Time.time += Step;

			Input.sDown = sPendingDown;
			Input.sUp = sPendingUp;
			sPendingDown = sPendingUp = false;

			if (sScene != null)
			{
				SceneState scene = sScene;
				List<MonoBehaviour> scripts = new List<MonoBehaviour>(scene.Scripts);
				foreach (MonoBehaviour m in scripts)
				{
					if (!Runs(m) || m.mStarted) continue;
					m.mStarted = true;
					Call(m, "Start");
				}
				foreach (MonoBehaviour m in scripts) if (m.mStarted && Runs(m)) Call(m, "Update");
				foreach (Animation a in new List<Animation>(scene.Animations)) a.Tick(Time.deltaTime);
				foreach (MonoBehaviour m in scripts) if (m.mStarted && Runs(m)) Call(m, "LateUpdate");

				sDrawing = new List<DrawItem>();
				Event e = new Event();
				e.mousePosition = Input.sGuiPos;
				e.type = Input.sDown ? EventType.MouseDown : Input.sUp ? EventType.MouseUp : Input.sHeld ? EventType.MouseDrag : EventType.Repaint;
				Event.current = e;
				foreach (MonoBehaviour m in scripts)
				{
					if (!m.mStarted || !Runs(m)) continue;
					GUI.color = Color.white;
					GUI.backgroundColor = Color.white;
					GUI.contentColor = Color.white;
					GUI.matrix = Matrix4x4.identity;
					GUI.enabled = true;
					GUI.ResetFrame();
					Call(m, "OnGUI");
				}
				sDrawn = sDrawing;

				if (sToDestroy.Count > 0)
				{
					List<Object> gone = new List<Object>(sToDestroy);
					sToDestroy.Clear();
					foreach (Object o in gone) o.DestroyNow();
					scene.Objects.RemoveAll(g => g.mDestroyed);
					scene.Scripts.RemoveAll(m => m.mDestroyed);
					scene.Animations.RemoveAll(a => a.mDestroyed);
				}

				if (sPause)
				{
					sPause = false;
					foreach (MonoBehaviour m in new List<MonoBehaviour>(scene.Scripts)) if (!m.mDestroyed) Call(m, "OnApplicationPause");
				}
			}

			TouchScreenKeyboard k = TouchScreenKeyboard.sOpen;
			if (k != null && k.mDoneAfterFrame >= 0 && Time.frameCount > k.mDoneAfterFrame)
			{
				k.done = true;
				k.active = false;
				k.mDoneAfterFrame = -1;
			}

			if (sPendingLevel != null)
			{
				string level = sPendingLevel;
				sPendingLevel = null;
				Open(level);
			}
		}

		public static void Frames(int n) { for (int i = 0; i < n; i++) Frame(); }

		public static void Press(float x, float y)
		{
			Input.sGuiPos = new Vector2(x, y);
			Input.sHeld = true;
			sPendingDown = true;
		}

		public static void Release()
		{
			if (!Input.sHeld) return;
			Input.sHeld = false;
			sPendingUp = true;
		}

		public static void Click(float x, float y)
		{
			Press(x, y);
			Frame();
			Release();
			Frame();
		}

		// The text shows in the open keyboard at once; the keyboard reports done after the next frame,
		// so the script reads the text while the keyboard is still active, as with a player typing.
		public static void Type(string text)
		{
			TouchScreenKeyboard k = TouchScreenKeyboard.sOpen;
			if (k == null || !k.active) throw new InvalidOperationException("No keyboard is open");
			k.text = text ?? "";
			k.mDoneAfterFrame = Time.frameCount + 1;
		}

		public static string Screen()
		{
			StringBuilder sb = new StringBuilder();
			foreach (DrawItem d in sDrawn) sb.Append(d.ToString()).Append('\n');
			return sb.ToString();
		}

		public static T Get<T>() where T : class
		{
			if (sScene == null) return null;
			foreach (MonoBehaviour m in sScene.Scripts)
				if (!m.mDestroyed && m is T) return m as T;
			return null;
		}

		static bool Runs(MonoBehaviour m)
		{
			return !m.mDestroyed && m.enabled && m.gameObject != null && m.gameObject.activeSelf;
		}

		static void Call(MonoBehaviour m, string method)
		{
			MethodInfo mi = Method(m.GetType(), method);
			if (mi == null) return;
			try
			{
				mi.Invoke(m, null);
			}
			catch (TargetInvocationException ex)
			{
				Exception inner = ex.InnerException ?? ex;
				string msg = m.GetType().Name + "." + method + ": " + inner;
				Errors.Add(msg);
				Console.Error.WriteLine(msg);
			}
		}

		static MethodInfo Method(System.Type t, string name)
		{
			string key = t.FullName + "." + name;
			MethodInfo mi;
			if (sMethods.TryGetValue(key, out mi)) return mi;
			for (System.Type k = t; k != null && k != typeof(MonoBehaviour) && mi == null; k = k.BaseType)
				mi = k.GetMethod(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly, null, System.Type.EmptyTypes, null);
			sMethods[key] = mi;
			return mi;
		}

		internal static void Register(GameObject g) { if (sScene != null) sScene.Objects.Add(g); }

		internal static void RegisterScript(MonoBehaviour m)
		{
			m.mStarted = false;
			if (sScene != null) sScene.Scripts.Add(m);
			Call(m, "Awake");
		}

		internal static void RegisterAnimation(Animation a) { if (sScene != null) sScene.Animations.Add(a); }

		internal static void QueueDestroy(Object o) { if (!sToDestroy.Contains(o)) sToDestroy.Add(o); }

		internal static void Record(DrawItem d) { sDrawing.Add(d); }

		internal static void LoadLevel(string name) { sPendingLevel = name; }

		internal static void PauseApplication() { sPause = true; }

		internal static void QuitApplication()
		{
			QuitRequested = true;
			if (sScene != null)
				foreach (MonoBehaviour m in new List<MonoBehaviour>(sScene.Scripts)) if (!m.mDestroyed) Call(m, "OnApplicationQuit");
		}

		static string Last(string path)
		{
			int i = path.LastIndexOf('/');
			return i < 0 ? path : path.Substring(i + 1);
		}

		internal static void Copied(GameObject model)
		{
			if (sScene == null) return;
			int n;
			sScene.Copies.TryGetValue(model, out n);
			n = n == 0 ? 2 : n + 1;
			sScene.Copies[model] = n;
			if (n > sScene.LargestModel) sScene.LargestModel = n;
		}

		// The scene itself is absent: a name asked for is given as a new object; after it is renamed,
		// destroyed or switched off, the name finds nothing, as in the engine. A plain name (no path)
		// may stand for a part of a model the scripts copy with Instantiate, so it is given as many
		// times as the most copied model has instances.
		internal static GameObject FindObject(string name)
		{
			if (sScene == null || name == null) return null;
			string last = Last(name);
			foreach (GameObject g in sScene.Objects)
			{
				if (g.mDestroyed || !g.activeSelf) continue;
				if (g.name == name || (g.mFindKey == name && g.name == last)) return g;
			}
			if (name.Length == 0) return null;
			int given;
			sScene.HandedOut.TryGetValue(name, out given);
			if (given >= (name.IndexOf('/') >= 0 ? 1 : sScene.LargestModel)) return null;
			sScene.HandedOut[name] = given + 1;
			GameObject n = new GameObject(last);
			n.mFindKey = name;
			return n;
		}
	}

	public static class Time
	{
		static readonly System.Diagnostics.Stopwatch sClock = System.Diagnostics.Stopwatch.StartNew();

		public static float deltaTime;
		public static float time;
		public static int frameCount;
		public static float timeScale = 1f;
		public static float realtimeSinceStartup { get { return (float)sClock.Elapsed.TotalSeconds; } }

		internal static void ResetAll()
		{
			deltaTime = 0;
			time = 0;
			frameCount = 0;
			timeScale = 1f;
		}
	}

	public enum SystemLanguage
	{
		Afrikaans = 0, Arabic = 1, Basque = 2, Belarusian = 3, Bulgarian = 4, Catalan = 5, Chinese = 6, Czech = 7, Danish = 8,
		Dutch = 9, English = 10, Estonian = 11, Faroese = 12, Finnish = 13, French = 14, German = 15, Greek = 16, Hebrew = 17, Hungarian = 18,
		Icelandic = 19, Indonesian = 20, Italian = 21, Japanese = 22, Korean = 23, Latvian = 24, Lithuanian = 25,
		Norwegian = 26, Polish = 27, Portuguese = 28, Romanian = 29, Russian = 30, SerboCroatian = 31, Slovak = 32, Slovenian = 33,
		Spanish = 34, Swedish = 35, Thai = 36, Turkish = 37, Ukrainian = 38, Vietnamese = 39, ChineseSimplified = 40,
		ChineseTraditional = 41, Unknown = 42
	}

	public enum RuntimePlatform
	{
		OSXEditor = 0, OSXPlayer = 1, WindowsPlayer = 2, WindowsEditor = 7, IPhonePlayer = 8, Android = 11, LinuxPlayer = 13
	}

	public static class Application
	{
		public static SystemLanguage systemLanguage = SystemLanguage.English;
		public static RuntimePlatform platform { get { return RuntimePlatform.Android; } }
		public static bool isPlaying { get { return true; } }
		public static bool isEditor { get { return false; } }
		public static int targetFrameRate = -1;
		public static bool runInBackground;
		public static string loadedLevelName { get { return Player.Scene; } }

		public static void LoadLevel(string name) { Player.LoadLevel(name); }

		public static void OpenURL(string url)
		{
			Console.WriteLine("OpenURL " + url);
			Player.PauseApplication();
		}

		public static void Quit()
		{
			Console.WriteLine("Quit");
			Player.QuitApplication();
		}
	}

	public static class Resources
	{
		static readonly Dictionary<string, Object> sLoaded = new Dictionary<string, Object>();

		// A blank placeholder named after the resource, of the kind asked for; a texture when no kind is given.
		public static Object Load(string path) { return Load(path, typeof(Texture2D)); }

		public static Object Load(string path, System.Type systemTypeInstance)
		{
			if (path == null) return null;
			System.Type t = systemTypeInstance;
			if (t == null || t == typeof(Object) || t == typeof(Texture)) t = typeof(Texture2D);
			if (!typeof(Object).IsAssignableFrom(t) || t.IsAbstract) return null;
			string key = t.FullName + ":" + path;
			Object o;
			if (sLoaded.TryGetValue(key, out o)) return o;
			if (t == typeof(GameObject)) o = GameObject.Asset(path);
			else o = (Object)Activator.CreateInstance(t);
			o.name = path;
			sLoaded[key] = o;
			return o;
		}

		public static T Load<T>(string path) where T : Object { return (T)Load(path, typeof(T)); }

		public static void UnloadUnusedAssets() { }

		internal static void ResetAll() { sLoaded.Clear(); }
	}

	public static class PlayerPrefs
	{
		// Each value with its kind: 'i' int, 'f' float, 's' string.
		static Dictionary<string, KeyValuePair<char, string>> sPrefs;
		static string sPath;

		static string PrefsPath()
		{
			string p = Environment.GetEnvironmentVariable("GAME_PREFS");
			return string.IsNullOrEmpty(p) ? "playerprefs.txt" : p;
		}

		static Dictionary<string, KeyValuePair<char, string>> Prefs
		{
			get
			{
				if (sPrefs == null)
				{
					sPrefs = new Dictionary<string, KeyValuePair<char, string>>();
					sPath = PrefsPath();
					if (File.Exists(sPath))
						foreach (string line in File.ReadAllLines(sPath, Encoding.UTF8)) Replay(line);
				}
				return sPrefs;
			}
		}

		// The file is a journal: a line per change ("i\tkey\tvalue", "d\tkey" for a delete); Save compacts it.
		static void Replay(string line)
		{
			if (line.Length == 0) return;
			string[] f = line.Split('\t');
			char kind = f[0].Length > 0 ? f[0][0] : ' ';
			if (kind == 'd' && f.Length >= 2) sPrefs.Remove(Unescape(f[1]));
			else if ((kind == 'i' || kind == 'f' || kind == 's') && f.Length >= 3)
				sPrefs[Unescape(f[1])] = new KeyValuePair<char, string>(kind, Unescape(f[2]));
		}

		static string Escape(string s)
		{
			return s.Replace("\\", "\\\\").Replace("\t", "\\t").Replace("\n", "\\n").Replace("\r", "\\r");
		}

		static string Unescape(string s)
		{
			if (s.IndexOf('\\') < 0) return s;
			StringBuilder sb = new StringBuilder();
			for (int i = 0; i < s.Length; i++)
			{
				char c = s[i];
				if (c == '\\' && i + 1 < s.Length)
				{
					char n = s[++i];
					sb.Append(n == 't' ? '\t' : n == 'n' ? '\n' : n == 'r' ? '\r' : n);
				}
				else sb.Append(c);
			}
			return sb.ToString();
		}

		static string Line(char kind, string key, string value)
		{
			return kind + "\t" + Escape(key) + (kind == 'd' ? "" : "\t" + Escape(value)) + "\n";
		}

		static void Set(string key, char kind, string value)
		{
			if (key == null) throw new ArgumentNullException("key");
			Prefs[key] = new KeyValuePair<char, string>(kind, value ?? "");
			File.AppendAllText(sPath, Line(kind, key, value ?? ""), Encoding.UTF8);
		}

		public static void SetInt(string key, int value) { Set(key, 'i', value.ToString(System.Globalization.CultureInfo.InvariantCulture)); }
		public static void SetFloat(string key, float value) { Set(key, 'f', value.ToString("R", System.Globalization.CultureInfo.InvariantCulture)); }
		public static void SetString(string key, string value) { Set(key, 's', value); }

		public static int GetInt(string key) { return GetInt(key, 0); }
		public static int GetInt(string key, int defaultValue)
		{
			KeyValuePair<char, string> v;
			int r;
			if (key != null && Prefs.TryGetValue(key, out v) && v.Key == 'i' && int.TryParse(v.Value, System.Globalization.NumberStyles.Integer, System.Globalization.CultureInfo.InvariantCulture, out r)) return r;
			return defaultValue;
		}

		public static float GetFloat(string key) { return GetFloat(key, 0f); }
		public static float GetFloat(string key, float defaultValue)
		{
			KeyValuePair<char, string> v;
			float r;
			if (key != null && Prefs.TryGetValue(key, out v) && v.Key == 'f' && float.TryParse(v.Value, System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out r)) return r;
			return defaultValue;
		}

		public static string GetString(string key) { return GetString(key, ""); }
		public static string GetString(string key, string defaultValue)
		{
			KeyValuePair<char, string> v;
			if (key != null && Prefs.TryGetValue(key, out v) && v.Key == 's') return v.Value;
			return defaultValue;
		}

		public static bool HasKey(string key) { return key != null && Prefs.ContainsKey(key); }

		public static void DeleteKey(string key)
		{
			if (key == null || !Prefs.Remove(key)) return;
			File.AppendAllText(sPath, Line('d', key, null), Encoding.UTF8);
		}

		public static void DeleteAll()
		{
			Prefs.Clear();
			Save();
		}

		public static void Save()
		{
			StringBuilder sb = new StringBuilder();
			foreach (KeyValuePair<string, KeyValuePair<char, string>> kv in Prefs) sb.Append(Line(kv.Value.Key, kv.Key, kv.Value.Value));
			string dir = Path.GetDirectoryName(Path.GetFullPath(sPath));
			if (!string.IsNullOrEmpty(dir)) Directory.CreateDirectory(dir);
			string tmp = sPath + ".tmp";
			File.WriteAllText(tmp, sb.ToString(), Encoding.UTF8);
			File.Move(tmp, sPath, true);
		}

		// Forgets what was read, so the next use reads the file (named by GAME_PREFS then) again.
		internal static void Unload()
		{
			sPrefs = null;
			sPath = null;
		}
	}

	public static class SystemInfo
	{
		public static string deviceUniqueIdentifier
		{
			get
			{
				string id = Environment.GetEnvironmentVariable("GAME_DEVICE_ID");
				if (!string.IsNullOrEmpty(id)) return id;
				byte[] h = System.Security.Cryptography.SHA1.HashData(Encoding.UTF8.GetBytes("device:" + Environment.MachineName));
				return Convert.ToHexString(h).ToLowerInvariant();
			}
		}

		public static bool supportsGyroscope { get { return false; } }
		public static string deviceModel { get { return "Stand-in"; } }
		public static string deviceName { get { return Environment.MachineName; } }
		public static string operatingSystem { get { return "Android OS (stand-in)"; } }
	}

	public static class Debug
	{
		static bool On { get { return Environment.GetEnvironmentVariable("GAME_LOG") == "1"; } }

		public static void Log(object message) { if (On) Console.WriteLine(message); }
		public static void Log(object message, Object context) { Log(message); }
		public static void LogWarning(object message) { if (On) Console.WriteLine("Warning: " + message); }
		public static void LogError(object message) { if (On) Console.WriteLine("Error: " + message); }
		public static void LogException(Exception exception) { if (On) Console.WriteLine(exception); }
	}
}
