// Stand-in for the Unity engine's objects (not Unity's code): Object, GameObject, Component, Transform and
// MonoBehaviour, with the members that the scripts in src/ call and what the start needs to build a scene.
using System.Collections.Generic;

namespace UnityEngine
{
	public class Object
	{
		public string name;
		internal bool destroyed;

		internal virtual bool Gone ()
		{
			return destroyed;
		}

		/// <summary>
		/// A copy of a placeholder prefab (its name and tag) put into the scene.
		/// </summary>
		public static Object Instantiate (Object original, Vector3 position, Quaternion rotation)
		{
			// Only the name and tag carry over, onto an object that has just a Transform; Unity's
			// Instantiate clones every component and child.
			GameObject copy = new GameObject (original.name + "(Clone)");
			copy.tag = ((GameObject)original).tag;
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			return copy;
		}

		public static void Destroy (Object obj)
		{
			Destroy (obj, 0);
		}

		public static void Destroy (Object obj, float t)
		{
			Engine.Destroy (obj, t);
		}

		// A destroyed object compares equal to null, as in the engine.
		public static bool operator == (Object a, Object b)
		{
			bool aNull = ReferenceEquals (a, null) || a.Gone ();
			bool bNull = ReferenceEquals (b, null) || b.Gone ();
			return aNull || bNull ? aNull && bNull : ReferenceEquals (a, b);
		}

		public static bool operator != (Object a, Object b)
		{
			return !(a == b);
		}

		public override bool Equals (object other)
		{
			return this == (other as Object);
		}

		public override int GetHashCode ()
		{
			return base.GetHashCode ();
		}
	}

	public class GameObject : Object
	{
		public string tag = "Untagged";
		public bool activeSelf = true;
		public List<Component> components = new List<Component> ();
		public Transform transform;

		public GameObject (string name)
		{
			this.name = name;
			transform = AddComponent<Transform> ();
			Engine.scene.Add (this);
		}

		public GameObject gameObject
		{
			get { return this; }
		}

		public void SetActive (bool value)
		{
			activeSelf = value;
		}

		public T GetComponent<T> () where T : Component
		{
			foreach (Component c in components) {
				if (c is T) {
					return (T)c;
				}
			}
			return null;
		}

		public T AddComponent<T> () where T : Component, new()
		{
			// No Awake is sent here, unlike Unity, which calls Awake at once; a script first runs
			// in Start at its first frame.
			T c = new T ();
			c.gameObject = this;
			components.Add (c);
			return c;
		}

		public void SendMessage (string methodName, object value)
		{
			foreach (Component c in components.ToArray ()) {
				if (c is MonoBehaviour) {
					Engine.Send ((MonoBehaviour)c, methodName, value);
				}
			}
		}

		public static GameObject FindWithTag (string tag)
		{
			return Engine.scene.Find (o => o.activeSelf && o.tag == tag);
		}
	}

	public class Component : Object
	{
		public GameObject gameObject;

		internal override bool Gone ()
		{
			return destroyed || gameObject.Gone ();
		}

		public Transform transform
		{
			get { return gameObject.transform; }
		}

		public T GetComponent<T> () where T : Component
		{
			return gameObject.GetComponent<T> ();
		}
	}

	public class Transform : Component
	{
		public Vector3 position;
		public Quaternion rotation = Quaternion.identity;

		public Vector3 up
		{
			get { return rotation * Vector3.up; }
		}

		public Vector3 right
		{
			get { return rotation * Vector3.right; }
		}
	}

	public class MonoBehaviour : Component
	{
		internal bool started;

		public void Invoke (string methodName, float time)
		{
			InvokeRepeating (methodName, time, -1);
		}

		public void InvokeRepeating (string methodName, float time, float repeatRate)
		{
			Engine.invokes.Add (new Engine.Invocation { target = this, method = methodName, time = time, repeat = repeatRate });
		}

		public void CancelInvoke (string methodName)
		{
			Engine.invokes.RemoveAll (i => ReferenceEquals (i.target, this) && i.method == methodName);
		}

		public bool IsInvoking (string methodName)
		{
			return Engine.invokes.Exists (i => ReferenceEquals (i.target, this) && i.method == methodName);
		}
	}
}
