// Stand-in of the game engine (UnityEngine), not the engine: the objects, components and messages that
// the scripts use, and Host, which plays the engine's part for the example and the tests.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		string m_Name;
		public virtual string name { get { return m_Name; } set { m_Name = value; } }

		/// <summary>A copy of the object itself (not its components) named "name(Clone)".</summary>
		public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation)
		{
			GameObject copy = new GameObject(original.name + "(Clone)");
			copy.tag = original.tag;
			copy.layer = original.layer;
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			return copy;
		}
	}

	public class GameObject : Object
	{
		readonly List<Component> m_Components = new List<Component>();
		bool m_Active = true;
		public string tag = "Untagged";
		public int layer;
		public readonly Transform transform;

		public GameObject(string name)
		{
			this.name = name;
			transform = AddComponent<Transform>();
		}

		public bool activeInHierarchy
		{
			get { return m_Active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}

		public void SetActive(bool value) { m_Active = value; }

		public bool CompareTag(string value) { return tag == value; }

		/// <summary>
		/// Unlike Unity, which calls Awake at once on an active object, here Awake and Start wait
		/// for the host's next frame.
		/// </summary>
		public T AddComponent<T>() where T : Component, new()
		{
			T component = new T();
			component.gameObject = this;
			m_Components.Add(component);
			Host.s_Components.Add(component);
			return component;
		}

		public T GetComponent<T>()
		{
			foreach (Component component in m_Components)
				if (component is T found)
					return found;
			return default(T);
		}

		/// <summary>This object first, then up its parents.</summary>
		public T GetComponentInParent<T>()
		{
			for (Transform t = transform; t != null; t = t.parent) {
				T found = t.gameObject.GetComponent<T>();
				if (found != null)
					return found;
			}
			return default(T);
		}

		/// <summary>Calls the named method, private ones too, on each script of the object.</summary>
		public void SendMessage(string methodName, object value)
		{
			// A script without the method is skipped silently, unlike Unity's default, which logs
			// an error when nothing receives the message.
			foreach (Component component in m_Components.ToArray())
				Host.Call(component, methodName, value);
		}

		/// <summary>The first active object of that name.</summary>
		public static GameObject Find(string name)
		{
			foreach (Component component in Host.s_Components)
				if (component is Transform && component.name == name && component.gameObject.activeInHierarchy)
					return component.gameObject;
			return null;
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
		public override string name { get { return gameObject.name; } set { gameObject.name = value; } }
		public T GetComponent<T>() { return gameObject.GetComponent<T>(); }
		public T GetComponentInParent<T>() { return gameObject.GetComponentInParent<T>(); }
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool m_Awoken, m_Started;

		/// <summary>Runs the routine to its first yield; the host resumes it after each wait.</summary>
		public Coroutine StartCoroutine(IEnumerator routine)
		{
			Coroutine coroutine = new Coroutine(routine);
			if (coroutine.Step())
				Host.s_Coroutines.Add(coroutine);
			return coroutine;
		}

		public void StopCoroutine(Coroutine routine) { Host.s_Coroutines.Remove(routine); }

		public static void print(object message) { Console.WriteLine(message); }
	}

	public class Coroutine
	{
		readonly IEnumerator m_Routine;
		double m_ResumeAt;
		int m_Frame;

		internal Coroutine(IEnumerator routine) { m_Routine = routine; }

		/// <summary>Resumes on a later frame once the scaled time of its wait has passed (give or take the
		/// rounding of the summed float frame lengths).</summary>
		internal bool Due { get { return m_Frame < Host.s_Frame && Host.s_Time + 0.0001 >= m_ResumeAt; } }

		internal bool Step()
		{
			if (!m_Routine.MoveNext())
				return false;
			WaitForSeconds wait = m_Routine.Current as WaitForSeconds;
			m_ResumeAt = Host.s_Time + (wait != null ? wait.m_Seconds : 0);
			m_Frame = Host.s_Frame;
			return true;
		}
	}

	public class WaitForSeconds
	{
		internal readonly float m_Seconds;
		public WaitForSeconds(float seconds) { m_Seconds = seconds; }
	}

	public class Transform : Component
	{
		Transform m_Parent;
		readonly List<Transform> m_Children = new List<Transform>();
		/// <summary>
		/// Unlike Unity, this is a plain world position: moving a parent does not move its
		/// children, and reparenting does not change it.
		/// </summary>
		public Vector3 position;
		public Quaternion rotation = Quaternion.identity;

		public Transform parent { get { return m_Parent; } }

		public void SetParent(Transform value)
		{
			if (m_Parent != null)
				m_Parent.m_Children.Remove(this);
			m_Parent = value;
			if (value != null)
				value.m_Children.Add(this);
		}

		public Transform GetChild(int index) { return m_Children[index]; }

		public Transform FindChild(string name) { return m_Children.Find(child => child.name == name); }

		public void LookAt(Vector3 worldPosition) { rotation = Quaternion.LookRotation(worldPosition - position); }

		/// <summary>Euler angles in degrees about the object's own axes.</summary>
		public void Rotate(float xAngle, float yAngle, float zAngle)
		{
			rotation = rotation * Quaternion.AngleAxis(yAngle, Vector3.up) * Quaternion.AngleAxis(xAngle, Vector3.right)
				* Quaternion.AngleAxis(zAngle, Vector3.forward);
		}

		public void RotateAround(Vector3 point, Vector3 axis, float angle)
		{
			Quaternion turn = Quaternion.AngleAxis(angle, axis);
			position = point + turn * (position - point);
			rotation = turn * rotation;
		}
	}

	/// <summary>
	/// Stand-in only: the engine's part. A new scene, and frames: each wakes the objects activated since
	/// the last (all Awake, then Start), runs FixedUpdate, Update and LateUpdate, moves bodies and
	/// animations, then resumes the coroutines that are due.
	/// </summary>
	public static class Host
	{
		internal static readonly List<Component> s_Components = new List<Component>();
		internal static readonly List<Coroutine> s_Coroutines = new List<Coroutine>();
		internal static double s_Time;
		internal static int s_Frame;

		public static void NewScene()
		{
			s_Components.Clear();
			s_Coroutines.Clear();
			Time.timeScale = 1.0f;
		}

		public static void Run(int frames, float frameLength)
		{
			for (int i = 0; i < frames; i++) {
				Time.deltaTime = frameLength * Time.timeScale;
				s_Time += Time.deltaTime;
				s_Frame++;
				foreach (MonoBehaviour script in Scripts(script => !script.m_Awoken)) {
					script.m_Awoken = true;
					Call(script, "Awake", null);
				}
				foreach (MonoBehaviour script in Scripts(script => script.m_Awoken && !script.m_Started && script.enabled)) {
					script.m_Started = true;
					Call(script, "Start", null);
				}
				// Unlike Unity, which runs FixedUpdate on its own fixed step (none, one or several
				// times a frame), here it runs once per frame with the frame's deltaTime.
				foreach (string message in new[] { "FixedUpdate", "Update", "LateUpdate" })
					foreach (MonoBehaviour script in Scripts(script => script.m_Started && script.enabled))
						Call(script, message, null);
				foreach (Component component in s_Components.ToArray()) {
					Rigidbody body = component as Rigidbody;
					if (body != null && body.constraints != RigidbodyConstraints.FreezeAll && body.gameObject.activeInHierarchy)
						body.transform.position = body.transform.position + body.velocity * Time.deltaTime;
					Animator animator = component as Animator;
					if (animator != null && animator.enabled && animator.gameObject.activeInHierarchy)
						animator.m_State.normalizedTime += Time.deltaTime;
				}
				foreach (Coroutine coroutine in s_Coroutines.ToArray())
					if (s_Coroutines.Contains(coroutine) && coroutine.Due && !coroutine.Step())
						s_Coroutines.Remove(coroutine);
			}
		}

		static List<MonoBehaviour> Scripts(Predicate<MonoBehaviour> match)
		{
			List<MonoBehaviour> scripts = new List<MonoBehaviour>();
			foreach (Component component in s_Components.ToArray()) {
				MonoBehaviour script = component as MonoBehaviour;
				if (script != null && script.gameObject.activeInHierarchy && match(script))
					scripts.Add(script);
			}
			return scripts;
		}

		internal static void Call(Component target, string methodName, object value)
		{
			if (!(target is MonoBehaviour))
				return;
			MethodInfo method = target.GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (method != null)
				method.Invoke(target, BindingFlags.DoNotWrapExceptions, null, method.GetParameters().Length == 0 ? null : new[] { value }, null);
		}
	}
}
