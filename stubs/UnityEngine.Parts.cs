// Stand-in of the game engine (UnityEngine), not the engine: the components, values and services that
// the scripts call, doing the plain work behind each and no rendering or physics beyond it.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public struct Vector3
	{
		public float x, y, z;

		public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }

		public static Vector3 forward { get { return new Vector3(0, 0, 1); } }
		public static Vector3 right { get { return new Vector3(1, 0, 0); } }
		public static Vector3 up { get { return new Vector3(0, 1, 0); } }

		public float magnitude { get { return (float)Math.Sqrt(x * x + y * y + z * z); } }

		public void Normalize()
		{
			float length = magnitude;
			this = length > 1e-5f ? this / length : new Vector3(0, 0, 0);
		}

		public static float Distance(Vector3 a, Vector3 b) { return (a - b).magnitude; }

		public static Vector3 MoveTowards(Vector3 current, Vector3 target, float maxDistanceDelta)
		{
			Vector3 toTarget = target - current;
			float distance = toTarget.magnitude;
			return distance <= maxDistanceDelta || distance == 0 ? target : current + toTarget / distance * maxDistanceDelta;
		}

		public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
		public static Vector3 operator -(Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }
		public static Vector3 operator *(Vector3 a, float d) { return new Vector3(a.x * d, a.y * d, a.z * d); }
		public static Vector3 operator *(float d, Vector3 a) { return a * d; }
		public static Vector3 operator /(Vector3 a, float d) { return new Vector3(a.x / d, a.y / d, a.z / d); }

		public override string ToString() { return string.Format("({0:F1}, {1:F1}, {2:F1})", x, y, z); }
	}

	public struct Quaternion
	{
		public float x, y, z, w;

		public Quaternion(float x, float y, float z, float w) { this.x = x; this.y = y; this.z = z; this.w = w; }

		public static Quaternion identity { get { return new Quaternion(0, 0, 0, 1); } }

		public static Quaternion AngleAxis(float angle, Vector3 axis)
		{
			axis.Normalize();
			double half = angle * Math.PI / 360.0;
			float sin = (float)Math.Sin(half);
			return new Quaternion(axis.x * sin, axis.y * sin, axis.z * sin, (float)Math.Cos(half));
		}

		/// <summary>Turns forward to the direction with the world's up kept up.</summary>
		public static Quaternion LookRotation(Vector3 forward)
		{
			forward.Normalize();
			return AngleAxis(Mathf.Atan2(forward.x, forward.z) * 180f / (float)Math.PI, Vector3.up)
				* AngleAxis(-(float)Math.Asin(forward.y) * 180f / (float)Math.PI, Vector3.right);
		}

		public static Quaternion operator *(Quaternion a, Quaternion b)
		{
			return new Quaternion(a.w * b.x + a.x * b.w + a.y * b.z - a.z * b.y, a.w * b.y + a.y * b.w + a.z * b.x - a.x * b.z,
				a.w * b.z + a.z * b.w + a.x * b.y - a.y * b.x, a.w * b.w - a.x * b.x - a.y * b.y - a.z * b.z);
		}

		public static Vector3 operator *(Quaternion q, Vector3 v)
		{
			Vector3 u = new Vector3(q.x, q.y, q.z);
			Vector3 t = 2 * Cross(u, v);
			return v + q.w * t + Cross(u, t);
		}

		static Vector3 Cross(Vector3 a, Vector3 b) { return new Vector3(a.y * b.z - a.z * b.y, a.z * b.x - a.x * b.z, a.x * b.y - a.y * b.x); }
	}

	public static class Mathf
	{
		public static float Atan2(float y, float x) { return (float)Math.Atan2(y, x); }
	}

	public static class Time
	{
		/// <summary>The frame's length times timeScale, set by the host each frame.</summary>
		public static float deltaTime { get; internal set; }
		public static float timeScale = 1.0f;
	}

	public static class Debug
	{
		public static void Log(object message) { Console.WriteLine(message); }
	}

	/// <summary>No script saves a preference, so none is ever stored.</summary>
	public static class PlayerPrefs
	{
		public static bool HasKey(string key) { return false; }
		public static int GetInt(string key) { return 0; }
	}

	public class Collider : Component
	{
		public bool enabled = true;
		public bool isTrigger;
	}

	public class BoxCollider : Collider { }

	public enum RigidbodyConstraints { None, FreezeAll }

	/// <summary>The host moves its transform by its velocity each frame unless it is frozen.</summary>
	public class Rigidbody : Component
	{
		public Vector3 velocity;
		public RigidbodyConstraints constraints;
	}

	public struct AnimatorStateInfo
	{
		public float normalizedTime;
	}

	/// <summary>Keeps its parameters; a trigger restarts the state, a one-second clip the host plays on.</summary>
	public class Animator : Behaviour
	{
		readonly Dictionary<string, bool> m_Bools = new Dictionary<string, bool>();
		readonly Dictionary<string, float> m_Floats = new Dictionary<string, float>();
		internal AnimatorStateInfo m_State;
		/// <summary>The root motion of the last frame; the host may set it.</summary>
		public Vector3 deltaPosition;

		public void SetBool(string name, bool value) { m_Bools[name] = value; }
		public bool GetBool(string name) { bool value; m_Bools.TryGetValue(name, out value); return value; }
		public void SetFloat(string name, float value) { m_Floats[name] = value; }
		public float GetFloat(string name) { float value; m_Floats.TryGetValue(name, out value); return value; }

		/// <summary>
		/// Unlike Unity, where a transition consumes and resets a trigger, here the trigger stays
		/// true as a bool and the state restarts at once.
		/// </summary>
		public void SetTrigger(string name)
		{
			m_Bools[name] = true;
			m_State.normalizedTime = 0;
		}

		/// <summary>
		/// The layer index is ignored; unlike Unity's per-layer states, there is only one state.
		/// </summary>
		public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layerIndex) { return m_State; }
	}

	public class Material : Object { }

	public class Renderer : Component
	{
		public Material material;
	}

	public class AudioClip : Object { }

	public class AudioSource : Behaviour
	{
		/// <summary>Stand-in only: what it played last.</summary>
		public AudioClip m_Played;

		/// <summary>
		/// No sound is played and the volume is ignored; the clip is only recorded.
		/// </summary>
		public void PlayOneShot(AudioClip clip, float volumeScale) { m_Played = clip; }
	}

	public class HeaderAttribute : Attribute
	{
		public HeaderAttribute(string header) { }
	}

	public class RangeAttribute : Attribute
	{
		public RangeAttribute(float min, float max) { }
	}

	/// <summary>
	/// Unlike Unity, which adds the required component when the script is added, this attribute
	/// does nothing, so a scene has to add it itself.
	/// </summary>
	public class RequireComponent : Attribute
	{
		public RequireComponent(Type requiredComponent) { }
	}
}
