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
		static bool sPendingUp, sPause;

		// Seconds of game time each frame lasts (Time.deltaTime).
		public static float Step = 0.05f;

		// Exceptions thrown by scripts; as in the engine, a throwing script does not stop the frame.
		public static readonly List<string> Errors = new List<string>();

		// Set by Application.Quit.
		public static bool QuitRequested;

		public static void AddScene(string name, params System.Type[] scripts) { sScenes[name] = scripts; }

		public static string Scene { get { return sScene == null ? null : sScene.Name; } }

		public static void Open(string name)
		{
			System.Type[] scripts;
			if (!sScenes.TryGetValue(name, out scripts)) throw new ArgumentException("Scene '" + name + "' is not in the player's scene list");
			Close();
			sScene = new SceneState();
			sScene.Name = name;
			foreach (System.Type t in scripts)
			{
				Component c = new GameObject(t.Name).AddComponent(t);
				// A render target the scene would hand its script (a camera's picture): a blank one named after the field.
				foreach (FieldInfo f in t.GetFields(BindingFlags.Public | BindingFlags.Instance))
					if (f.FieldType == typeof(RenderTexture) && f.GetValue(c) == null)
						f.SetValue(c, new RenderTexture(UnityEngine.Screen.width, UnityEngine.Screen.height, 24) { name = f.Name });
			}
		}

		static void Close()
		{
			if (sScene != null)
			{
				foreach (MonoBehaviour m in sScene.Scripts) if (!m.mDestroyed) Call(m, "OnDestroy");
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
			sPendingUp = sPause = false;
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

			Input.sUp = sPendingUp;
			sPendingUp = false;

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

				sDrawing = new List<DrawItem>();
				Event e = new Event();
				e.mousePosition = Input.sGuiPos;
				Event.current = e;
				// OnGUI runs once per script per frame here, while Unity calls it several times a
				// frame, once for each GUI event.
				foreach (MonoBehaviour m in scripts)
				{
					if (!m.mStarted || !Runs(m)) continue;
					GUI.ResetAll();
					Call(m, "OnGUI");
				}
				sDrawn = sDrawing;

				if (sToDestroy.Count > 0)
				{
					List<Object> gone = new List<Object>(sToDestroy);
					sToDestroy.Clear();
					// Scripts removed this way get no OnDestroy call, unlike Unity; only closing
					// the scene sends OnDestroy.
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
				if (sScenes.ContainsKey(level)) Open(level);
				else
				{
					Errors.Add("Application.LoadLevel: scene '" + level + "' is not in the player's scene list");
					Console.Error.WriteLine(Errors[Errors.Count - 1]);
				}
			}
		}

		public static void Frames(int n) { for (int i = 0; i < n; i++) Frame(); }

		public static void Press(float x, float y)
		{
			Input.sGuiPos = new Vector2(x, y);
			Input.sHeld = true;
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
			return !m.mDestroyed && m.gameObject != null && m.gameObject.activeSelf;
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
		public static float deltaTime;
		public static float time;
		public static int frameCount;

		internal static void ResetAll()
		{
			deltaTime = 0;
			time = 0;
			frameCount = 0;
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

	public static class Application
	{
		/// <summary>
		/// A fixed field here; Unity reads the language from the device.
		/// </summary>
		public static SystemLanguage systemLanguage = SystemLanguage.English;

		public static void LoadLevel(string name) { Player.LoadLevel(name); }

		/// <summary>
		/// No browser opens; the URL is printed and the scripts get OnApplicationPause during the
		/// next Frame.
		/// </summary>
		public static void OpenURL(string url)
		{
			Console.WriteLine("OpenURL " + url);
			Player.PauseApplication();
		}

		/// <summary>
		/// Sets QuitRequested and sends OnApplicationQuit at once; unlike Unity, where Quit ends
		/// the player, frames can still be run afterwards.
		/// </summary>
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
			// Unlike Unity, which gives null for a path with no asset, every path yields an
			// object, cached per kind and path.
			if (t == typeof(GameObject)) o = GameObject.Asset(path);
			else o = (Object)Activator.CreateInstance(t, true);
			o.name = path;
			sLoaded[key] = o;
			return o;
		}

		internal static void ResetAll() { sLoaded.Clear(); }
	}

	public static class PlayerPrefs
	{
		static Dictionary<string, string> sPrefs;
		static string sPath;
		static readonly Encoding sUtf8 = new UTF8Encoding(false);

		static Dictionary<string, string> Prefs
		{
			get
			{
				if (sPrefs == null)
				{
					sPrefs = new Dictionary<string, string>();
					sPath = Environment.GetEnvironmentVariable("GAME_PREFS");
					if (string.IsNullOrEmpty(sPath)) sPath = "playerprefs.txt";
					if (File.Exists(sPath))
						foreach (string line in File.ReadAllLines(sPath, sUtf8))
						{
							int tab = line.IndexOf('\t');
							if (tab >= 0) sPrefs[Unescape(line.Substring(0, tab))] = Unescape(line.Substring(tab + 1));
						}
				}
				return sPrefs;
			}
		}

		// A line per key: "key<TAB>value"; each Set appends a line (the last one read wins), Save rewrites the file.
		static string Line(string key, string value) { return Escape(key) + "\t" + Escape(value) + "\n"; }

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

		/// <summary>
		/// Each set is written to the file at once; Unity keeps changes in memory until Save or
		/// quitting.
		/// </summary>
		public static void SetString(string key, string value)
		{
			Prefs[key] = value ?? "";
			File.AppendAllText(sPath, Line(key, value ?? ""), sUtf8);
		}

		public static string GetString(string key, string defaultValue)
		{
			string v;
			return Prefs.TryGetValue(key, out v) ? v : defaultValue;
		}

		public static void Save()
		{
			StringBuilder sb = new StringBuilder();
			foreach (KeyValuePair<string, string> kv in Prefs) sb.Append(Line(kv.Key, kv.Value));
			string tmp = sPath + ".tmp";
			File.WriteAllText(tmp, sb.ToString(), sUtf8);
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
		/// <summary>
		/// Unlike Unity's per-device value, this is GAME_DEVICE_ID when set, otherwise a SHA-1 hash
		/// of the machine name in lower-case hex.
		/// </summary>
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

		/// <summary>
		/// Always false here, whatever the device.
		/// </summary>
		public static bool supportsGyroscope { get { return false; } }
	}

	public static class Debug
	{
		/// <summary>
		/// Goes to standard error only, unlike Unity, which writes to the console and player log.
		/// </summary>
		public static void Log(object message) { Console.Error.WriteLine(message); }
	}
}
