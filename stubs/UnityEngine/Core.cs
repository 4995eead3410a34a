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

		internal virtual void DestroyNow() { mDestroyed = true; }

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
		public bool activeSelf { get { return mActive; } }
		public void SetActive(bool value) { mActive = value; }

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
			if (type.IsAbstract || type == typeof(Component) || typeof(MonoBehaviour).IsAssignableFrom(type) || !typeof(Component).IsAssignableFrom(type)) return null;
			// Unity returns null when an object lacks the component; this stub adds the engine
			// component instead, so the call gives a component for any concrete non-script
			// component type.
			return AddComponent(type);
		}

		public T GetComponent<T>() where T : Component { return (T)GetComponent(typeof(T)); }

		public Component AddComponent(Type type)
		{
			Component c = (Component)Activator.CreateInstance(type);
			Attach(c);
			if (c is MonoBehaviour) Player.RegisterScript((MonoBehaviour)c);
			return c;
		}

		public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }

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

		public T GetComponent<T>() where T : Component { return mGameObject == null ? null : mGameObject.GetComponent<T>(); }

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

	public class MonoBehaviour : Component
	{
		internal bool mStarted;
	}

	public class Transform : Component
	{
		Vector3 mPosition;
		Quaternion mRotation = Quaternion.identity;
		Vector3 mScale = Vector3.one;

		public Vector3 position { get { return mPosition; } set { mPosition = value; } }
		public Quaternion rotation { get { return mRotation; } set { mRotation = value; } }
		public Vector3 eulerAngles { get { return mRotation.eulerAngles; } set { mRotation = Quaternion.Euler(value); } }
		public Vector3 localScale { get { return mScale; } set { mScale = value; } }

		internal void CopyFrom(Transform t)
		{
			mPosition = t.mPosition;
			mRotation = t.mRotation;
			mScale = t.mScale;
		}
	}

	public class Shader : Object
	{
		/// <summary>
		/// Every name gives a new shader here, unlike Unity, which returns null for a shader it
		/// cannot find.
		/// </summary>
		public static Shader Find(string name)
		{
			Shader s = new Shader();
			s.name = name;
			return s;
		}
	}

	public class Material : Object
	{
		public Shader shader;
		public Texture mainTexture;

		internal Material() { }

		/// <summary>
		/// Only the main texture property is kept; Unity's SetTexture also stores textures under
		/// any other property name.
		/// </summary>
		public void SetTexture(string propertyName, Texture texture) { if (propertyName == "_MainTex") mainTexture = texture; }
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

		/// <summary>
		/// Both getters hand back the renderer's own array, so writing an element changes the
		/// renderer; Unity's materials getter returns a new array of per-renderer copies.
		/// </summary>
		public Material[] materials { get { return Mats; } set { mMaterials = value; } }
		public Material[] sharedMaterials { get { return Mats; } set { mMaterials = value; } }
		/// <summary>
		/// Unity's material getter makes a per-renderer copy of the first shared material; here
		/// material and sharedMaterial are the same object.
		/// </summary>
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

	public enum WrapMode { Default = 0, Once = 1, Loop = 2 }

	public class AnimationState
	{
		internal bool mPlaying;

		// Clips of the absent scene have no length of their own; each lasts this long at speed 1.
		public const float BlankLength = 1f;

		public string name;
		public WrapMode wrapMode = WrapMode.Default;
		public float speed = 1f;
		internal float mTime;

		internal AnimationState Copy() { return (AnimationState)MemberwiseClone(); }
	}

	public class Animation : Component
	{
		Dictionary<string, AnimationState> mStates = new Dictionary<string, AnimationState>();

		public Animation() { Player.RegisterAnimation(this); }

		/// <summary>
		/// An unknown clip name creates a state here, unlike Unity, which returns null for a clip
		/// the component does not have.
		/// </summary>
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

		public bool IsPlaying(string name)
		{
			AnimationState s;
			return mStates.TryGetValue(name, out s) && s.mPlaying;
		}

		public void Play(string name)
		{
			foreach (AnimationState o in mStates.Values) o.mPlaying = false;
			AnimationState s = this[name];
			s.mPlaying = true;
			s.mTime = 0;
		}

		// Blending is not shown; the clip faded to plays from where it was, the others stop.
		public void CrossFade(string name, float fadeLength)
		{
			AnimationState s = this[name];
			if (!s.mPlaying) s.mTime = 0;
			foreach (AnimationState o in mStates.Values) if (o != s) o.mPlaying = false;
			s.mPlaying = true;
		}

		public void Stop() { foreach (AnimationState s in mStates.Values) { s.mPlaying = false; s.mTime = 0; } }

		// All clips play on one layer, so they are in step already.
		public void SyncLayer(int layer) { }

		internal void Tick(float dt)
		{
			if (mDestroyed) return;
			foreach (AnimationState s in mStates.Values)
			{
				if (!s.mPlaying) continue;
				s.mTime += dt * s.speed;
				if ((s.wrapMode == WrapMode.Once || s.wrapMode == WrapMode.Default) && s.mTime >= AnimationState.BlankLength)
				{
					s.mPlaying = false;
					s.mTime = 0;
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

	public class Camera : Component
	{
		public float fieldOfView = 60f;

		/// <summary>
		/// Found by the object name Main Camera; Unity instead looks for an enabled camera tagged
		/// MainCamera.
		/// </summary>
		public static Camera main
		{
			get
			{
				GameObject g = GameObject.Find("Main Camera");
				return g == null ? null : g.GetComponent<Camera>();
			}
		}
	}

	public class AudioClip : Object
	{
		// Sounds of the absent project have no length of their own; each lasts this long.
		public float length = 1f;
	}

	public class AudioSource : Component
	{
		float mStart = -1;

		public AudioClip clip;
		public float volume = 1f;
		public bool loop;

		public bool isPlaying
		{
			get
			{
				if (mStart < 0 || clip == null) return false;
				return loop || Time.time < mStart + clip.length;
			}
		}

		public void Play() { mStart = Time.time; }
		public void Stop() { mStart = -1; }
		/// <summary>
		/// Empty here: nothing plays and isPlaying is unchanged, whereas Unity plays the clip once
		/// at the scaled volume.
		/// </summary>
		public void PlayOneShot(AudioClip clip, float volumeScale) { }
	}
}
