// Stand-in for the Unity engine: objects, game objects, components, scripts, renderers, materials, animation, camera and audio.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Object
	{
		string mName = "";
		internal bool mDestroyed;

		public virtual string name { get { return mName; } set { mName = value ?? ""; } }

		public static void Destroy(Object obj) { if (obj != null) Player.QueueDestroy(obj); }
		public static void Destroy(Object obj, float t) { Destroy(obj); }
		public static void DestroyImmediate(Object obj) { if (obj != null) obj.DestroyNow(); }

		internal virtual void DestroyNow() { mDestroyed = true; }

		public static Object Instantiate(Object original) { return original == null ? null : original.Clone(); }

		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			if (original == null) return null;
			Object copy = original.Clone();
			Transform t = null;
			if (copy is GameObject) t = ((GameObject)copy).transform;
			else if (copy is Component) t = ((Component)copy).transform;
			if (t != null) { t.position = position; t.rotation = rotation; }
			return copy;
		}

		public static T Instantiate<T>(T original) where T : Object { return (T)Instantiate((Object)original); }

		internal virtual Object Clone()
		{
			Object o = (Object)MemberwiseClone();
			o.name = name + "(Clone)";
			return o;
		}

		public static implicit operator bool(Object o) { return !ReferenceEquals(o, null) && !o.mDestroyed; }

		public static bool operator ==(Object a, Object b)
		{
			bool an = ReferenceEquals(a, null) || a.mDestroyed;
			bool bn = ReferenceEquals(b, null) || b.mDestroyed;
			if (an || bn) return an && bn;
			return ReferenceEquals(a, b);
		}

		public static bool operator !=(Object a, Object b) { return !(a == b); }
		public override bool Equals(object o) { return o is Object ? this == (Object)o : (o == null && mDestroyed); }
		public override int GetHashCode() { return System.Runtime.CompilerServices.RuntimeHelpers.GetHashCode(this); }
		public override string ToString() { return name + " (" + GetType().Name + ")"; }
	}

	public class GameObject : Object
	{
		internal readonly List<Component> mComponents = new List<Component>();
		internal string mFindKey;
		internal GameObject mModel;
		bool mActive = true;
		Transform mTransform;

		public GameObject() : this("New Game Object") { }

		public GameObject(string name) : this(name, true) { }

		GameObject(string name, bool inScene)
		{
			this.name = name;
			mTransform = new Transform();
			Attach(mTransform);
			if (inScene) Player.Register(this);
		}

		// A prefab as Resources.Load gives it: outside the scene until instantiated.
		internal static GameObject Asset(string name) { return new GameObject(name, false); }

		public Transform transform { get { return mTransform; } }
		public GameObject gameObject { get { return this; } }
		public bool activeSelf { get { return mActive; } }
		public bool activeInHierarchy { get { return mActive; } }
		public bool active { get { return mActive; } set { mActive = value; } }
		public void SetActive(bool value) { mActive = value; }

		public string tag { get; set; } = "Untagged";

		internal void Attach(Component c)
		{
			c.mGameObject = this;
			mComponents.Add(c);
		}

		// Objects of the absent scene carry whatever engine part is asked of them; scripts only once added.
		public Component GetComponent(Type type)
		{
			foreach (Component c in mComponents)
				if (!c.mDestroyed && type.IsInstanceOfType(c)) return c;
			if (type.IsAbstract || typeof(MonoBehaviour).IsAssignableFrom(type) || !typeof(Component).IsAssignableFrom(type)) return null;
			if (type == typeof(Component) || type == typeof(Behaviour)) return null;
			return AddComponent(type);
		}

		public T GetComponent<T>() where T : Component { return (T)GetComponent(typeof(T)); }

		public Component GetComponent(string type)
		{
			foreach (Component c in mComponents)
				if (!c.mDestroyed && c.GetType().Name == type) return c;
			return null;
		}

		public Component AddComponent(Type type)
		{
			Component c = (Component)Activator.CreateInstance(type);
			Attach(c);
			if (c is MonoBehaviour) Player.RegisterScript((MonoBehaviour)c);
			return c;
		}

		public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }

		public Renderer renderer { get { return GetComponent<Renderer>(); } }
		public Animation animation { get { return GetComponent<Animation>(); } }
		public Camera camera { get { return GetComponent<Camera>(); } }
		public AudioSource audio { get { return GetComponent<AudioSource>(); } }

		public static GameObject Find(string name) { return Player.FindObject(name); }

		internal override void DestroyNow()
		{
			mDestroyed = true;
			foreach (Component c in mComponents) c.mDestroyed = true;
		}

		internal override Object Clone()
		{
			GameObject g = new GameObject(name + "(Clone)");
			g.mModel = mModel ?? this;
			Player.Copied(g.mModel);
			g.mActive = mActive;
			g.mTransform.CopyFrom(mTransform);
			foreach (Component c in mComponents)
			{
				if (c is Transform || c.mDestroyed) continue;
				Component k = c.CloneComponent();
				g.Attach(k);
				if (k is MonoBehaviour) Player.RegisterScript((MonoBehaviour)k);
			}
			return g;
		}
	}

	public class Component : Object
	{
		internal GameObject mGameObject;

		public GameObject gameObject { get { return mGameObject; } }
		public Transform transform { get { return mGameObject == null ? null : mGameObject.transform; } }
		public override string name
		{
			get { return mGameObject == null ? base.name : mGameObject.name; }
			set { if (mGameObject == null) base.name = value; else mGameObject.name = value; }
		}

		public Component GetComponent(Type type) { return mGameObject == null ? null : mGameObject.GetComponent(type); }
		public T GetComponent<T>() where T : Component { return mGameObject == null ? null : mGameObject.GetComponent<T>(); }
		public Renderer renderer { get { return GetComponent<Renderer>(); } }
		public Animation animation { get { return GetComponent<Animation>(); } }
		public Camera camera { get { return GetComponent<Camera>(); } }
		public AudioSource audio { get { return GetComponent<AudioSource>(); } }

		internal virtual Component CloneComponent()
		{
			Component c = (Component)MemberwiseClone();
			c.mGameObject = null;
			return c;
		}

		internal override Object Clone()
		{
			if (mGameObject == null) return CloneComponent();
			GameObject g = (GameObject)mGameObject.Clone();
			return g.GetComponent(GetType());
		}
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool mStarted;

		public static void print(object message) { Debug.Log(message); }
	}

	public class Transform : Component
	{
		Vector3 mPosition;
		Quaternion mRotation = Quaternion.identity;
		Vector3 mScale = Vector3.one;

		public Vector3 position { get { return mPosition; } set { mPosition = value; } }
		public Vector3 localPosition { get { return mPosition; } set { mPosition = value; } }
		public Quaternion rotation { get { return mRotation; } set { mRotation = value; } }
		public Quaternion localRotation { get { return mRotation; } set { mRotation = value; } }
		public Vector3 eulerAngles { get { return mRotation.eulerAngles; } set { mRotation = Quaternion.Euler(value); } }
		public Vector3 localEulerAngles { get { return mRotation.eulerAngles; } set { mRotation = Quaternion.Euler(value); } }
		public Vector3 localScale { get { return mScale; } set { mScale = value; } }
		public Vector3 forward { get { return mRotation * Vector3.forward; } }
		public Vector3 right { get { return mRotation * Vector3.right; } }
		public Vector3 up { get { return mRotation * Vector3.up; } }

		public void Translate(Vector3 v) { mPosition = mPosition + mRotation * v; }
		public void Translate(float x, float y, float z) { Translate(new Vector3(x, y, z)); }
		public void Rotate(Vector3 e) { mRotation = mRotation * Quaternion.Euler(e); }
		public void Rotate(float x, float y, float z) { Rotate(new Vector3(x, y, z)); }

		internal void CopyFrom(Transform t)
		{
			mPosition = t.mPosition;
			mRotation = t.mRotation;
			mScale = t.mScale;
		}
	}

	public class Shader : Object
	{
		static readonly Dictionary<string, Shader> sShaders = new Dictionary<string, Shader>();

		public static Shader Find(string name)
		{
			Shader s;
			if (!sShaders.TryGetValue(name, out s))
			{
				s = new Shader();
				s.name = name;
				sShaders[name] = s;
			}
			return s;
		}
	}

	public class Material : Object
	{
		readonly Dictionary<string, Texture> mTextures = new Dictionary<string, Texture>();

		public Shader shader;
		public Color color = Color.white;

		public Material() { }
		public Material(Shader shader) { this.shader = shader; name = shader == null ? "" : shader.name; }
		public Material(Material source)
		{
			shader = source.shader;
			color = source.color;
			name = source.name;
			foreach (KeyValuePair<string, Texture> kv in source.mTextures) mTextures[kv.Key] = kv.Value;
		}

		public Texture mainTexture { get { return GetTexture("_MainTex"); } set { SetTexture("_MainTex", value); } }

		public void SetTexture(string propertyName, Texture texture) { mTextures[propertyName] = texture; }

		public Texture GetTexture(string propertyName)
		{
			Texture t;
			return mTextures.TryGetValue(propertyName, out t) ? t : null;
		}

		internal override Object Clone() { return new Material(this); }
	}

	public class Renderer : Component
	{
		// Objects of the absent scene carry this many blank materials (the scripts index up to 4).
		internal const int BlankMaterials = 5;

		Material[] mMaterials;

		public bool enabled = true;

		Material[] Mats
		{
			get
			{
				if (mMaterials == null)
				{
					mMaterials = new Material[BlankMaterials];
					for (int i = 0; i < mMaterials.Length; i++)
					{
						mMaterials[i] = new Material();
						mMaterials[i].name = name + " (" + i + ")";
					}
				}
				return mMaterials;
			}
		}

		public Material[] materials { get { return Mats; } set { mMaterials = value; } }
		public Material[] sharedMaterials { get { return Mats; } set { mMaterials = value; } }
		public Material material
		{
			get { return Mats.Length > 0 ? Mats[0] : null; }
			set { if (Mats.Length == 0) mMaterials = new Material[1]; Mats[0] = value; }
		}
		public Material sharedMaterial { get { return material; } set { material = value; } }

		internal override Component CloneComponent()
		{
			Renderer r = (Renderer)base.CloneComponent();
			if (mMaterials != null) r.mMaterials = (Material[])mMaterials.Clone();
			return r;
		}
	}

	public class MeshRenderer : Renderer { }
	public class SkinnedMeshRenderer : Renderer { }

	public enum WrapMode { Once = 1, Loop = 2, PingPong = 4, Default = 0, ClampForever = 8, Clamp = 1 }

	public class AnimationState
	{
		internal bool mPlaying;

		// Clips of the absent scene have no length of their own; each lasts this long at speed 1.
		public const float BlankLength = 1f;

		public string name;
		public WrapMode wrapMode = WrapMode.Default;
		public float speed = 1f;
		public float time;
		public float weight;
		public int layer;
		public bool enabled { get { return mPlaying; } set { mPlaying = value; } }
		public float length { get { return BlankLength; } }
		public float normalizedTime { get { return time / length; } set { time = value * length; } }

		internal AnimationState Copy() { return (AnimationState)MemberwiseClone(); }
	}

	public class Animation : Behaviour
	{
		Dictionary<string, AnimationState> mStates = new Dictionary<string, AnimationState>();

		public WrapMode wrapMode = WrapMode.Default;
		public bool playAutomatically = true;
		public string clip;

		public Animation() { Player.RegisterAnimation(this); }

		public AnimationState this[string name]
		{
			get
			{
				AnimationState s;
				if (!mStates.TryGetValue(name, out s))
				{
					s = new AnimationState();
					s.name = name;
					mStates[name] = s;
				}
				return s;
			}
		}

		public bool isPlaying
		{
			get { foreach (AnimationState s in mStates.Values) if (s.mPlaying) return true; return false; }
		}

		public bool IsPlaying(string name)
		{
			AnimationState s;
			return mStates.TryGetValue(name, out s) && s.mPlaying;
		}

		public bool Play() { return clip != null && Play(clip); }

		public bool Play(string name)
		{
			foreach (AnimationState o in mStates.Values) if (o.layer == this[name].layer) o.mPlaying = false;
			AnimationState s = this[name];
			s.mPlaying = true;
			s.time = 0;
			s.weight = 1f;
			clip = name;
			return true;
		}

		public void CrossFade(string name) { CrossFade(name, 0.3f); }

		public void CrossFade(string name, float fadeLength)
		{
			AnimationState s = this[name];
			if (!s.mPlaying) s.time = 0;
			foreach (AnimationState o in mStates.Values) if (o != s && o.layer == s.layer) o.mPlaying = false;
			s.mPlaying = true;
			s.weight = 1f;
			clip = name;
		}

		public void Stop() { foreach (AnimationState s in mStates.Values) { s.mPlaying = false; s.time = 0; } }

		public void Stop(string name)
		{
			AnimationState s;
			if (mStates.TryGetValue(name, out s)) { s.mPlaying = false; s.time = 0; }
		}

		public void SyncLayer(int layer)
		{
			float t = -1;
			foreach (AnimationState s in mStates.Values)
				if (s.layer == layer && s.mPlaying) { if (t < 0) t = s.normalizedTime; else s.normalizedTime = t; }
		}

		internal void Tick(float dt)
		{
			if (mDestroyed || !enabled) return;
			foreach (AnimationState s in mStates.Values)
			{
				if (!s.mPlaying) continue;
				s.time += dt * s.speed;
				WrapMode w = s.wrapMode == WrapMode.Default ? wrapMode : s.wrapMode;
				if ((w == WrapMode.Once || w == WrapMode.Default) && s.time >= s.length)
				{
					s.mPlaying = false;
					s.time = 0;
				}
			}
		}

		internal override Component CloneComponent()
		{
			Animation a = (Animation)base.CloneComponent();
			a.mStates = new Dictionary<string, AnimationState>();
			foreach (KeyValuePair<string, AnimationState> kv in mStates) a.mStates[kv.Key] = kv.Value.Copy();
			Player.RegisterAnimation(a);
			return a;
		}
	}

	public class Camera : Behaviour
	{
		public float fieldOfView = 60f;
		public RenderTexture targetTexture;
		public float depth;
		public Color backgroundColor = Color.black;

		public static Camera main
		{
			get
			{
				GameObject g = GameObject.Find("Main Camera");
				return g == null ? null : g.GetComponent<Camera>();
			}
		}

		public void Render() { }
	}

	public class AudioClip : Object
	{
		// Sounds of the absent project have no length of their own; each lasts this long.
		public float length = 1f;
	}

	public class AudioSource : Behaviour
	{
		float mStart = -1;

		public AudioClip clip;
		public float volume = 1f;
		public float pitch = 1f;
		public bool loop;
		public bool mute;
		public List<AudioClip> oneShots = new List<AudioClip>();

		public bool isPlaying
		{
			get
			{
				if (mStart < 0 || clip == null) return false;
				if (loop) return true;
				return Time.time < mStart + clip.length / Math.Max(pitch, 0.01f);
			}
		}

		public void Play() { mStart = Time.time; }
		public void Stop() { mStart = -1; }
		public void Pause() { mStart = -1; }
		public void PlayOneShot(AudioClip clip) { PlayOneShot(clip, 1f); }
		public void PlayOneShot(AudioClip clip, float volumeScale) { oneShots.Add(clip); }
	}
}
