// Stand-in for the Unity 4 engine (UnityEngine.dll), not Unity itself: objects, components and
// scripts with only the members the game's scripts use. Callbacks, coroutines and SendMessage
// work by name as in Unity; there is no rendering, physics or sound.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		public string name;
		bool destroyed;

		public override string ToString() { return name; }
		public static implicit operator bool(Object o) { return o != null; }

		/// <summary>A destroyed object equals null, as in Unity.</summary>
		public static bool operator ==(Object a, Object b)
		{
			if (ReferenceEquals(a, null) || ReferenceEquals(b, null))
				return (ReferenceEquals(a, null) || a.destroyed) && (ReferenceEquals(b, null) || b.destroyed);
			return ReferenceEquals(a, b);
		}
		public static bool operator !=(Object a, Object b) { return !(a == b); }
		public override bool Equals(object o) { return ReferenceEquals(this, o); }
		public override int GetHashCode() { return base.GetHashCode(); }

		/// <summary>
		/// Destruction here is immediate, where Unity waits until the end of the current update
		/// loop; no OnDestroy is sent, and a destroyed component gets no call at all, while Unity
		/// sends it OnDisable and OnDestroy.
		/// </summary>
		public static void Destroy(Object o)
		{
			o.destroyed = true;
			GameObject go = o as GameObject;
			if (ReferenceEquals(go, null))
			{
				((Component)o).gameObject.components.Remove((Component)o);
				return;
			}
			foreach (GameObject child in GameObject.all.ToArray())
			{
				if (child.transform.IsUnder(go.transform))
				{
					foreach (MonoBehaviour script in child.Scripts())
						if (script.enabled && child.activeInHierarchy)
							script.Call("OnDisable");
					GameObject.all.Remove(child);
					child.destroyed = true;
				}
			}
		}

		/// <summary>Copies a GameObject and its components (not its children) into the scene.</summary>
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			GameObject source = (GameObject)original;
			GameObject copy = new GameObject(source.name + "(Clone)");
			copy.tag = source.tag;
			foreach (Component c in source.components)
			{
				if (c is Transform)
					continue;
				Component clone = (Component)c.MemberwiseClone();
				clone.gameObject = copy;
				copy.components.Add(clone);
			}
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			return copy;
		}
	}

	public sealed class GameObject : Object
	{
		internal static List<GameObject> all = new List<GameObject>();
		internal List<Component> components = new List<Component>();
		public string tag = "Untagged";
		bool activeSelf = true;
		public readonly Transform transform;

		public GameObject(string name)
		{
			this.name = name;
			transform = AddComponent<Transform>();
			all.Add(this);
		}

		public GameObject gameObject { get { return this; } }
		public Rigidbody rigidbody { get { return GetComponent<Rigidbody>(); } }
		public AudioSource audio { get { return GetComponent<AudioSource>(); } }
		public GUITexture guiTexture { get { return GetComponent<GUITexture>(); } }
		public bool active { get { return activeInHierarchy; } set { activeSelf = value; } }
		public bool activeInHierarchy
		{
			get { return activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}

		public void SetActive(bool value) { activeSelf = value; }

		public void SetActiveRecursively(bool value)
		{
			foreach (GameObject o in all)
				if (o.transform.IsUnder(transform))
					o.activeSelf = value;
		}

		public Component GetComponent(Type type) { return components.Find(type.IsInstanceOfType); }
		public T GetComponent<T>() where T : Component { return (T)GetComponent(typeof(T)); }
		public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }
		public Component[] GetComponents(Type type) { return components.FindAll(type.IsInstanceOfType).ToArray(); }

		/// <summary>
		/// Nothing is called here, whereas Unity calls Awake and OnEnable inside AddComponent; here
		/// a script's first call is Start in the next frame.
		/// </summary>
		public Component AddComponent(Type type)
		{
			Component c = (Component)Activator.CreateInstance(type);
			c.gameObject = this;
			components.Add(c);
			return c;
		}

		internal List<MonoBehaviour> Scripts() { return components.FindAll(c => c is MonoBehaviour).ConvertAll(c => (MonoBehaviour)c); }

		/// <summary>Calls the method of that name, whatever its access, on each script of this object.</summary>
		public void SendMessage(string methodName, object value = null)
		{
			bool received = false;
			foreach (MonoBehaviour script in Scripts())
				received |= script.Call(methodName, value);
			if (!received)
				Debug.Log("SendMessage " + methodName + " has no receiver!");
		}

		public static GameObject Find(string name) { return all.Find(o => o.name == name && o.activeInHierarchy); }
		public static GameObject FindWithTag(string tag) { return all.Find(o => o.tag == tag && o.activeInHierarchy); }
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
		public Rigidbody rigidbody { get { return gameObject.rigidbody; } }
		public AudioSource audio { get { return gameObject.audio; } }
		public GUITexture guiTexture { get { return gameObject.guiTexture; } }
		public bool active { get { return gameObject.active; } }
		public Component GetComponent(Type type) { return gameObject.GetComponent(type); }
		public T GetComponent<T>() where T : Component { return gameObject.GetComponent<T>(); }
		public override string ToString() { return gameObject.name + " (" + GetType().Name + ")"; }
	}

	/// <summary>Positions and angles add up along the parents; rotation does not turn the children.</summary>
	public class Transform : Component
	{
		Transform parentTransform;
		public Vector3 localPosition;
		public Vector3 localEulerAngles;
		public Vector3 localScale = new Vector3(1, 1, 1);

		public Transform parent
		{
			get { return parentTransform; }
			set { Vector3 p = position; parentTransform = value; position = p; }
		}

		public Vector3 position
		{
			// The local position is added unscaled, while Unity also scales it by the parent's
			// scale.
			get { return parent == null ? localPosition : parent.position + localPosition; }
			set { localPosition = parent == null ? value : value - parent.position; }
		}

		public Vector3 eulerAngles
		{
			get { return parent == null ? localEulerAngles : parent.eulerAngles + localEulerAngles; }
			set { localEulerAngles = parent == null ? value : value - parent.eulerAngles; }
		}

		public Quaternion localRotation
		{
			get { return Quaternion.Euler(localEulerAngles.x, localEulerAngles.y, localEulerAngles.z); }
			set { localEulerAngles = value.euler; }
		}

		public Quaternion rotation
		{
			get { return Quaternion.Euler(eulerAngles.x, eulerAngles.y, eulerAngles.z); }
			set { eulerAngles = value.euler; }
		}

		public Vector3 lossyScale
		{
			get
			{
				Vector3 s = parent == null ? new Vector3(1, 1, 1) : parent.lossyScale;
				return new Vector3(s.x * localScale.x, s.y * localScale.y, s.z * localScale.z);
			}
		}

		public void Translate(float x, float y, float z) { position = position + new Vector3(x, y, z); }

		internal bool IsUnder(Transform root) { return this == root || (parent != null && parent.IsUnder(root)); }
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		class Routine
		{
			public string method;
			public IEnumerator steps;
			public float wake;
			public int frame;
		}

		List<Routine> routines = new List<Routine>();
		internal bool started;

		public static void print(object message) { Debug.Log(message); }

		public void StartCoroutine(string methodName) { Call(methodName); }
		public void StopCoroutine(string methodName) { routines.RemoveAll(r => r.method == methodName); }

		/// <summary>
		/// Calls a method by name; an IEnumerator it returns runs as a coroutine. An exception is
		/// logged and the frame goes on, as in Unity.
		/// </summary>
		internal bool Call(string methodName, object value = null)
		{
			MethodInfo method = GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (method == null)
				return false;
			try
			{
				object result = method.Invoke(this, method.GetParameters().Length == 0 ? null : new object[] { value });
				if (result is IEnumerator)
				{
					Routine routine = new Routine { method = methodName, steps = (IEnumerator)result };
					routines.Add(routine);
					Step(routine);
				}
			}
			catch (TargetInvocationException e)
			{
				Debug.LogException(e.InnerException);
			}
			return true;
		}

		void Step(Routine routine)
		{
			bool more = false;
			try
			{
				more = routine.steps.MoveNext();
			}
			catch (Exception e)
			{
				Debug.LogException(e);
			}
			if (!more)
			{
				routines.Remove(routine);
				return;
			}
			WaitForSeconds wait = routine.steps.Current as WaitForSeconds;
			// Only WaitForSeconds delays a coroutine here; any other yielded value resumes it in
			// the next frame, while Unity's other yield instructions keep their own timing.
			routine.wake = wait == null ? 0 : Time.time + wait.seconds;
			routine.frame = Host.frameCount;
		}

		/// <summary>Steps the coroutines whose wait is over; none runs twice in one frame.</summary>
		internal void Resume()
		{
			foreach (Routine routine in routines.ToArray())
				if (routine.frame < Host.frameCount && Time.time >= routine.wake)
					Step(routine);
		}
	}

	public class WaitForSeconds
	{
		internal float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	public class GUITexture : Behaviour
	{
		public Rect pixelInset;
		public Texture texture;

		/// <summary>The rectangle in screen pixels, from the bottom left.</summary>
		public Rect GetScreenRect()
		{
			Vector3 p = transform.position;
			// The transform's scale is ignored here, while Unity adds its x and y, as fractions of
			// the screen, to the inset's size.
			return new Rect(p.x * Screen.width + pixelInset.x, p.y * Screen.height + pixelInset.y, pixelInset.width, pixelInset.height);
		}
	}

	public class Texture : Object
	{
	}

	/// <summary>No physics: velocity is what the host sets.</summary>
	public class Rigidbody : Component
	{
		public Vector3 velocity;
		public Vector3 centerOfMass;
		public float angularDrag;
	}

	/// <summary>No physics: rpm and isGrounded are what the host sets.</summary>
	public class WheelCollider : Component
	{
		public float radius = 0.5f;
		public float suspensionDistance = 0.1f;
		public float mass = 1;
		public float motorTorque;
		public float brakeTorque;
		public float steerAngle;
		public float rpm;
		public bool isGrounded;
		public JointSpring suspensionSpring;
		public WheelFrictionCurve forwardFriction;
		public WheelFrictionCurve sidewaysFriction;

		public bool GetGroundHit(out WheelHit hit)
		{
			hit = new WheelHit();
			// Only the point is filled, one radius below the wheel's centre, while Unity reports
			// the contact its physics found.
			hit.point = transform.position - Vector3.up * radius;
			return isGrounded;
		}
	}

	public struct JointSpring
	{
		public float spring;
		public float damper;
	}

	public struct WheelFrictionCurve
	{
		public float extremumSlip;
		public float asymptoteSlip;
		public float asymptoteValue;
		public float stiffness;
	}

	public struct WheelHit
	{
		public Vector3 point;
	}

	public class Collision
	{
		public GameObject gameObject;
	}

	/// <summary>No sound: Play only sets isPlaying.</summary>
	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public bool isPlaying;
		public float volume = 1;
		public float pitch = 1;
		public void Play() { isPlaying = true; }
	}

	public class AudioClip : Object
	{
	}

	public static class AudioListener
	{
		public static float volume = 1;
	}

	public class Light : Behaviour
	{
		public float intensity = 1;
	}

	public class ParticleEmitter : Component
	{
		public bool emit = true;
	}

	[AttributeUsage(AttributeTargets.Field)]
	public class HideInInspectorAttribute : Attribute
	{
	}

	[AttributeUsage(AttributeTargets.Class)]
	public class RequireComponent : Attribute
	{
		/// <summary>
		/// The attribute does nothing here, while Unity adds the required component whenever the
		/// script is added.
		/// </summary>
		public RequireComponent(Type type) { }
	}

	[AttributeUsage(AttributeTargets.Class)]
	public class AddComponentMenu : Attribute
	{
		public AddComponentMenu(string menuName) { }
	}
}
