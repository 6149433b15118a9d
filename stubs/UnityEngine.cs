// A stand-in for the Unity engine, not Unity: just the members that the scripts, the example and the tests call.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Numerics = System.Numerics;

namespace UnityEngine
{
	public class Component
	{
		public GameObject gameObject;

		public Transform transform
		{
			get { return gameObject.transform; }
		}

		public Renderer renderer
		{
			get { return gameObject.GetComponent<Renderer>(); }
		}
	}

	public class MonoBehaviour : Component
	{
	}

	public class GameObject
	{
		public Transform transform;

		List<Component> components = new List<Component>();

		public GameObject()
		{
			transform = AddComponent<Transform>();
		}

		/// <summary>
		/// Only sets gameObject and stores the component; Unity's AddComponent also calls Awake on
		/// a new MonoBehaviour at once.
		/// </summary>
		public T AddComponent<T>() where T : Component, new()
		{
			T component = new T();
			component.gameObject = this;
			components.Add(component);
			return component;
		}

		public T GetComponent<T>() where T : Component
		{
			return components.OfType<T>().FirstOrDefault();
		}

		// as the engine calls Start, Update and FixedUpdate
		public void SendMessage(string methodName)
		{
			foreach (Component component in components)
			{
				MethodInfo method = component.GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
				// A name that no component has does nothing here, whereas Unity's SendMessage by
				// default logs a no-receiver error.
				if (method != null)
				{
					method.Invoke(component, null);
				}
			}
		}
	}

	public class Transform : Component
	{
		public Transform parent;
		public Vector3 localPosition;
		public Quaternion rotation = Quaternion.identity;
		public Vector3 localScale = new Vector3(1, 1, 1);

		// world position; a child moves with its parent (translation only)
		public Vector3 position
		{
			get { return parent == null ? localPosition : parent.position + localPosition; }
			set { localPosition = parent == null ? value : value - parent.position; }
		}

		// degrees, turned about z, then x, then y
		public Vector3 eulerAngles
		{
			// Setter only here; Unity's eulerAngles can also be read.
			set
			{
				float toRadians = (float)Math.PI / 180;
				rotation = Quaternion.From(Numerics.Quaternion.CreateFromYawPitchRoll(value.y * toRadians, value.x * toRadians, value.z * toRadians));
			}
		}
	}

	public class Renderer : Component
	{
		public Material material = new Material();
	}

	public class Material
	{
		public Color color = new Color(1, 1, 1, 1);
	}

	public struct Color
	{
		public float r;
		public float g;
		public float b;
		public float a;

		public Color(float r, float g, float b, float a)
		{
			this.r = r;
			this.g = g;
			this.b = b;
			this.a = a;
		}
	}

	public struct Vector3
	{
		public float x;
		public float y;
		public float z;

		public Vector3(float x, float y, float z)
		{
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public static Vector3 operator +(Vector3 a, Vector3 b)
		{
			return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
		}

		public static Vector3 operator -(Vector3 a, Vector3 b)
		{
			return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
		}

		public static Vector3 Lerp(Vector3 a, Vector3 b, float t)
		{
			t = Math.Max(0, Math.Min(1, t));
			return new Vector3(a.x + (b.x - a.x) * t, a.y + (b.y - a.y) * t, a.z + (b.z - a.z) * t);
		}

		public override string ToString()
		{
			return String.Format("({0:F2}, {1:F2}, {2:F2})", x, y, z);
		}
	}

	public struct Quaternion
	{
		public float x;
		public float y;
		public float z;
		public float w;

		public static Quaternion identity = From(Numerics.Quaternion.Identity);

		// world up; the result turns +z onto forward
		public static Quaternion LookRotation(Vector3 forward)
		{
			Numerics.Vector3 back = new Numerics.Vector3(-forward.x, -forward.y, -forward.z);
			return From(Numerics.Quaternion.CreateFromRotationMatrix(Numerics.Matrix4x4.CreateWorld(Numerics.Vector3.Zero, back, Numerics.Vector3.UnitY)));
		}

		public static Quaternion Slerp(Quaternion a, Quaternion b, float t)
		{
			return From(Numerics.Quaternion.Slerp(new Numerics.Quaternion(a.x, a.y, a.z, a.w), new Numerics.Quaternion(b.x, b.y, b.z, b.w), Math.Max(0, Math.Min(1, t))));
		}

		internal static Quaternion From(Numerics.Quaternion q)
		{
			Quaternion result;
			result.x = q.X;
			result.y = q.Y;
			result.z = q.Z;
			result.w = q.W;
			return result;
		}

		public override string ToString()
		{
			return String.Format("({0:F2}, {1:F2}, {2:F2}, {3:F2})", x, y, z, w);
		}
	}

	/// <summary>
	/// deltaTime is always 0.02 here; in Unity it is the last frame's time, and it equals
	/// fixedDeltaTime (0.02 by default) only inside FixedUpdate.
	/// </summary>
	public class Time
	{
		// the fixed step
		public const float deltaTime = 0.02f;
	}

	// kept in memory
	public class PlayerPrefs
	{
		static Dictionary<string, object> prefs = new Dictionary<string, object>();

		public static void SetInt(string key, int value)
		{
			prefs[key] = value;
		}

		public static void SetFloat(string key, float value)
		{
			prefs[key] = value;
		}

		public static void SetString(string key, string value)
		{
			prefs[key] = value;
		}

		public static int GetInt(string key)
		{
			return Get(key, 0);
		}

		public static float GetFloat(string key)
		{
			return Get(key, 0f);
		}

		public static string GetString(string key)
		{
			return Get(key, String.Empty);
		}

		// a missing key, or one stored as another type, reads as the default
		static T Get<T>(string key, T def)
		{
			object value;
			if (prefs.TryGetValue(key, out value) && value is T)
			{
				return (T)value;
			}
			return def;
		}

		public static bool HasKey(string key)
		{
			return prefs.ContainsKey(key);
		}

		public static void DeleteKey(string key)
		{
			prefs.Remove(key);
		}

		public static void DeleteAll()
		{
			prefs.Clear();
		}
	}
}
