// A plain stand-in for the Unity engine, which is a host program that can't be had here: only the
// members that the scripts call, plus the few fields that the example host and the tests set or
// read. There is no physics simulation and no renderer.
using System;
using System.Collections.Generic;
using System.Globalization;

namespace UnityEngine
{
	public struct Vector3
	{
		public float x;
		public float y;
		public float z;

		public static Vector3 up = new Vector3(0, 1, 0);
		public static Vector3 zero = new Vector3(0, 0, 0);

		public Vector3(float x, float y) : this(x, y, 0)
		{
		}

		public Vector3(float x, float y, float z)
		{
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public float magnitude
		{
			get { return (float)Math.Sqrt(x * x + y * y + z * z); }
		}

		// A vector too short to have a direction normalises to zero.
		public Vector3 normalized
		{
			get { return magnitude > 1e-5f ? this * (1 / magnitude) : zero; }
		}

		public static Vector3 operator +(Vector3 a, Vector3 b)
		{
			return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
		}

		public static Vector3 operator -(Vector3 a, Vector3 b)
		{
			return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
		}

		public static Vector3 operator *(Vector3 a, float d)
		{
			return new Vector3(a.x * d, a.y * d, a.z * d);
		}

		public override string ToString()
		{
			return string.Format(CultureInfo.InvariantCulture, "({0}, {1}, {2})", x, y, z);
		}
	}

	public struct Quaternion
	{
		// Nothing turns here but Transform.forward, so a rotation carries no values.
		public static Quaternion identity = new Quaternion();
	}

	public class Object
	{
		// A copy of the GameObject and of its components, placed at the position.
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			GameObject source = (GameObject)original;
			GameObject copy = new GameObject(source.name);
			copy.layer = source.layer;
			foreach (Component c in source.components)
			{
				if (c is Transform)
					continue;
				Component clone = (Component)c.MemberwiseClone();
				clone.gameObject = copy;
				copy.components.Add(clone);
			}
			copy.transform.position = position;
			return copy;
		}
	}

	public class GameObject : Object
	{
		// The one scene: every GameObject made, searched by Find and by Physics.Raycast.
		public static List<GameObject> scene = new List<GameObject>();

		public string name;
		public int layer;
		public List<Component> components = new List<Component>();

		public GameObject() : this("New Game Object")
		{
		}

		public GameObject(string name)
		{
			this.name = name;
			AddComponent(typeof(Transform));
			scene.Add(this);
		}

		public Transform transform
		{
			get { return (Transform)GetComponent(typeof(Transform)); }
		}

		public GUIText guiText
		{
			get { return (GUIText)GetComponent(typeof(GUIText)); }
		}

		public Component AddComponent(Type type)
		{
			Component c = (Component)Activator.CreateInstance(type);
			c.gameObject = this;
			components.Add(c);
			return c;
		}

		public Component GetComponent(Type type)
		{
			return components.Find(c => type.IsInstanceOfType(c));
		}

		public static GameObject Find(string name)
		{
			return scene.Find(g => g.name == name);
		}
	}

	public class Component : Object
	{
		public GameObject gameObject;

		public Transform transform
		{
			get { return gameObject.transform; }
		}

		public Rigidbody rigidbody
		{
			get { return (Rigidbody)gameObject.GetComponent(typeof(Rigidbody)); }
		}
	}

	public class MonoBehaviour : Component
	{
	}

	public class Transform : Component
	{
		public Vector3 forward = new Vector3(0, 0, 1);
		Vector3 _position;
		Transform _parent;
		List<Transform> children = new List<Transform>();

		// Children keep their place beside their parent: moving it moves them by as much.
		public Vector3 position
		{
			get { return _position; }
			set
			{
				Vector3 moved = value - _position;
				_position = value;
				foreach (Transform child in children)
					child.position = child.position + moved;
			}
		}

		public Transform parent
		{
			get { return _parent; }
			set
			{
				if (_parent != null)
					_parent.children.Remove(this);
				_parent = value;
				if (_parent != null)
					_parent.children.Add(this);
			}
		}

		public void LookAt(Vector3 worldPosition)
		{
			forward = (worldPosition - position).normalized;
		}
	}

	public enum RigidbodyConstraints
	{
		None,
		FreezeRotation,
		FreezeAll
	}

	public class Rigidbody : Component
	{
		public Vector3 velocity;
		public RigidbodyConstraints constraints;

		// One physics step of 0.02 s on a mass of 1; nothing moves the body afterwards.
		public void AddForce(Vector3 force)
		{
			velocity = velocity + force * 0.02f;
		}
	}

	// Centred on its object; the only collider that Physics.Raycast sees.
	public class BoxCollider : Component
	{
		public Vector3 size = new Vector3(1, 1, 1);
	}

	public class Collision
	{
		// The other body's.
		public Transform transform;
	}

	public enum FontStyle
	{
		Normal,
		Bold
	}

	public class GUIText : Component
	{
		public string text;
		public FontStyle fontStyle;
		public int fontSize;
	}

	public static class Input
	{
		// Set by the host and the tests; an axis not set reads 0.
		public static Dictionary<string, float> axes = new Dictionary<string, float>();
		public static Vector3 mousePosition;

		public static float GetAxis(string axisName)
		{
			float value;
			return axes.TryGetValue(axisName, out value) ? value : 0;
		}
	}

	public static class Screen
	{
		public static int width = 800;
		public static int height = 600;
	}

	public static class Time
	{
		public static float deltaTime = 0.02f;
	}

	public static class Debug
	{
		public static void Log(object message)
		{
			Console.WriteLine(message);
		}
	}

	public static class Physics
	{
		// True when the ray enters a BoxCollider within the distance; a box that holds the
		// origin is not hit.
		public static bool Raycast(Vector3 origin, Vector3 direction, float distance)
		{
			Vector3 d = direction.normalized;
			foreach (GameObject g in GameObject.scene)
			{
				BoxCollider box = (BoxCollider)g.GetComponent(typeof(BoxCollider));
				if (box == null)
					continue;
				Vector3 c = g.transform.position;
				float enter = 0, leave = distance;
				if (Slab(origin.x, d.x, c.x, box.size.x, ref enter, ref leave)
					&& Slab(origin.y, d.y, c.y, box.size.y, ref enter, ref leave)
					&& Slab(origin.z, d.z, c.z, box.size.z, ref enter, ref leave)
					&& enter > 0)
					return true;
			}
			return false;
		}

		// Narrows enter..leave to where the ray lies between the box's two faces on one axis.
		static bool Slab(float o, float d, float centre, float size, ref float enter, ref float leave)
		{
			float low = centre - size / 2, high = centre + size / 2;
			if (d == 0)
				return o >= low && o <= high;
			float a = (low - o) / d, b = (high - o) / d;
			enter = Math.Max(enter, Math.Min(a, b));
			leave = Math.Min(leave, Math.Max(a, b));
			return enter <= leave;
		}
	}

	public static class Application
	{
		// Scenes are not written: the name is only recorded and printed.
		public static string loadedLevelName;

		public static void LoadLevel(string name)
		{
			loadedLevelName = name;
			Console.WriteLine("LoadLevel " + name);
		}
	}
}
