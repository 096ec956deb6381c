// A stand-in for the Unity engine: objects, components and the scene they live in. Only what the
// scripts call and the host's part needs; no physics, no rendering.
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		public string name;
		internal bool destroyed;

		internal virtual bool gone
		{
			get { return destroyed; }
		}

		// As in Unity, a destroyed object compares equal to null.
		public static bool operator ==(Object a, Object b)
		{
			bool aNull = (object)a == null || a.gone;
			bool bNull = (object)b == null || b.gone;
			return aNull || bNull ? aNull && bNull : (object)a == (object)b;
		}

		public static bool operator !=(Object a, Object b)
		{
			return !(a == b);
		}

		public override bool Equals(object other)
		{
			return base.Equals(other);
		}

		public override int GetHashCode()
		{
			return base.GetHashCode();
		}

		// Copies a GameObject with its children and components; references inside the copied
		// hierarchy point at the copy's own parts.
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			// Every field of each copied component is carried over, private ones included, while
			// Unity copies only serialized fields.
			Dictionary<Object, Object> copies = new Dictionary<Object, Object>();
			GameObject copy = Copy((GameObject)original, null, copies);
			foreach (KeyValuePair<Object, Object> pair in copies)
			{
				if (pair.Key is GameObject || pair.Key is Transform)
					continue;
				for (System.Type type = pair.Key.GetType(); type != typeof(Component); type = type.BaseType)
				{
					foreach (FieldInfo field in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					{
						object value = field.GetValue(pair.Key);
						Object mapped;
						if (value is Object && copies.TryGetValue((Object)value, out mapped))
							value = mapped;
						field.SetValue(pair.Value, value);
					}
				}
			}
			copy.name = original.name + "(Clone)";
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			return copy;
		}

		static GameObject Copy(GameObject original, Transform parent, Dictionary<Object, Object> copies)
		{
			GameObject copy = new GameObject(original.name);
			copy.tag = original.tag;
			copy.active = original.active;
			copy.transform.parent = parent;
			copy.transform.localPosition = original.transform.localPosition;
			copy.transform.localRotation = original.transform.localRotation;
			copy.transform.localScale = original.transform.localScale;
			copies[original] = copy;
			copies[original.transform] = copy.transform;
			foreach (Component component in original.components)
			{
				if (!(component is Transform))
					copies[component] = copy.AddComponent(component.GetType());
			}
			foreach (Transform child in original.transform)
				Copy(child.gameObject, copy.transform, copies);
			return copy;
		}

		// Takes the object and its children out of the scene at once.
		public static void Destroy(Object obj)
		{
			// Unity removes a passed component on its own and delays destruction until the frame's
			// updates end; this stub fails the cast for a component and removes the object at
			// once.
			GameObject gameObject = (GameObject)obj;
			gameObject.transform.parent = null;
			gameObject.Remove();
		}
	}

	public class GameObject : Object
	{
		internal static List<GameObject> scene = new List<GameObject>();
		internal List<Component> components = new List<Component>();
		public Transform transform;
		public string tag = "Untagged";
		public bool active = true;

		public GameObject(string name, params System.Type[] components)
		{
			this.name = name;
			transform = (Transform)AddComponent(typeof(Transform));
			foreach (System.Type type in components)
				AddComponent(type);
			scene.Add(this);
		}

		public Component AddComponent(System.Type type)
		{
			// Unity runs Awake and OnEnable as soon as a component is added to an active object;
			// this stub sends nothing until the host's next frame sends OnEnable.
			Component component = (Component)System.Activator.CreateInstance(type);
			component.gameObject = this;
			components.Add(component);
			return component;
		}

		public Component GetComponent(System.Type type)
		{
			foreach (Component component in components)
			{
				if (type.IsInstanceOfType(component))
					return component;
			}
			return null;
		}

		public Renderer renderer
		{
			get { return GetComponent(typeof(Renderer)) as Renderer; }
		}

		public AudioSource audio
		{
			get { return GetComponent(typeof(AudioSource)) as AudioSource; }
		}

		public void SetActive(bool value)
		{
			// Unity sends OnEnable or OnDisable and deactivates the children with the parent; this
			// stub only sets the flag.
			active = value;
		}

		public bool CompareTag(string tag)
		{
			// A tag that is not defined just gives false in this stub, unlike Unity, which throws.
			return this.tag == tag;
		}

		internal void Remove()
		{
			destroyed = true;
			scene.Remove(this);
			foreach (Transform child in transform)
				child.gameObject.Remove();
		}

		internal void Send(string message, params object[] args)
		{
			foreach (Component component in components.ToArray())
				component.Send(message, args);
		}
	}

	public class Component : Object
	{
		public GameObject gameObject;
		internal bool begun;

		internal override bool gone
		{
			get { return gameObject.gone; }
		}

		public Transform transform
		{
			get { return gameObject.transform; }
		}

		public Component GetComponent(System.Type type)
		{
			return gameObject.GetComponent(type);
		}

		// Calls the message method, if the component has one and is still in the scene.
		internal void Send(string message, params object[] args)
		{
			MethodInfo method = GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (method != null && !gone)
				method.Invoke(this, args);
		}

		public Rigidbody2D rigidbody2D
		{
			get { return GetComponent(typeof(Rigidbody2D)) as Rigidbody2D; }
		}

		public Collider2D collider2D
		{
			get { return GetComponent(typeof(Collider2D)) as Collider2D; }
		}

		public Animation animation
		{
			get { return GetComponent(typeof(Animation)) as Animation; }
		}
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
	}

	// Position is the parent's position plus localPosition; no rotation or scale passes through
	// parents, and a rotation is kept as its Euler angles.
	public class Transform : Component, IEnumerable
	{
		public Vector3 localPosition;
		public Vector3 localScale = new Vector3(1, 1, 1);
		public Quaternion localRotation;
		internal List<Transform> children = new List<Transform>();
		Transform parentTransform;

		public Vector3 position
		{
			get { return (object)parentTransform == null ? localPosition : parentTransform.position + localPosition; }
			set { localPosition = (object)parentTransform == null ? value : value - parentTransform.position; }
		}

		public Quaternion rotation
		{
			get { return localRotation; }
			set { localRotation = value; }
		}

		// Setting the parent keeps the world position, as in Unity.
		public Transform parent
		{
			get { return parentTransform; }
			set
			{
				Vector3 world = position;
				if ((object)parentTransform != null)
					parentTransform.children.Remove(this);
				parentTransform = value;
				if ((object)value != null)
					value.children.Add(this);
				position = world;
			}
		}

		public void RotateAroundLocal(Vector3 axis, float angle)
		{
			float degrees = angle * Mathf.Rad2Deg;
			localRotation.eulerAngles = localRotation.eulerAngles + new Vector3(axis.x * degrees, axis.y * degrees, axis.z * degrees);
		}

		// Enumerates a copy, so children may be destroyed on the way.
		public IEnumerator GetEnumerator()
		{
			return children.ToArray().GetEnumerator();
		}
	}
}
