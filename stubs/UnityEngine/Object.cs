// Stand-in for Unity's scene objects (Object, GameObject, Component, Behaviour, MonoBehaviour): a plain
// in-memory scene; the host sends the messages (Awake, Start, Update, triggers, touches) with SendMessage.
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		public virtual string name { get; set; }

		/// <summary>
		/// Only a null reference counts as false in this stub, while Unity also gives false for an
		/// object that has been destroyed.
		/// </summary>
		public static implicit operator bool (Object o)
		{
			return !ReferenceEquals (o, null);
		}

		/// <summary>
		/// The rotation argument is ignored, child objects are not copied and the copied components
		/// get no Awake in this stub, whereas Unity applies the rotation, clones the whole
		/// hierarchy and wakes the copies.
		/// </summary>
		public static Object Instantiate (Object original, Vector3 position, Quaternion rotation)
		{
			GameObject source = (GameObject)original;
			GameObject copy = new GameObject (source.name + "(Clone)");
			copy.tag = source.tag;
			foreach (Component component in source.components.Skip (1)) {
				Component clone = (Component)component.MemberwiseClone ();
				clone.gameObject = copy;
				copy.components.Add (clone);
			}
			copy.transform.position = position;
			return copy;
		}
	}

	public class GameObject : Object
	{
		internal static List<GameObject> scene = new List<GameObject> ();
		internal List<Component> components = new List<Component> ();
		public string tag = "Untagged";
		public bool activeSelf { get; private set; } = true;
		public Transform transform;

		public GameObject (string name)
		{
			this.name = name;
			transform = AddComponent<Transform> ();
			scene.Add (this);
		}

		public GameObject gameObject { get { return this; } }
		public AudioSource audio { get { return GetComponent<AudioSource> (); } }
		public bool activeInHierarchy { get { return activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }

		/// <summary>
		/// Only the flag changes in this stub, while Unity also sends OnEnable or OnDisable to the
		/// object's behaviours.
		/// </summary>
		public void SetActive (bool value)
		{
			activeSelf = value;
		}

		public bool CompareTag (string tag)
		{
			return this.tag == tag;
		}

		public static GameObject Find (string name)
		{
			return scene.Find (g => g.activeInHierarchy && g.name == name);
		}

		public static GameObject FindGameObjectWithTag (string tag)
		{
			return scene.Find (g => g.activeInHierarchy && g.tag == tag);
		}

		public static GameObject[] FindGameObjectsWithTag (string tag)
		{
			return scene.FindAll (g => g.activeInHierarchy && g.tag == tag).ToArray ();
		}

		public T GetComponent<T> () where T : Component
		{
			return components.OfType<T> ().FirstOrDefault ();
		}

		public T AddComponent<T> () where T : Component, new()
		{
			T component = new T ();
			component.gameObject = this;
			components.Add (component);
			component.Invoke ("Awake");
			return component;
		}

		public void SendMessage (string methodName, params object[] args)
		{
			foreach (MonoBehaviour behaviour in components.OfType<MonoBehaviour> ().ToList ()) {
				behaviour.Invoke (methodName, args);
			}
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
		public override string name { get { return gameObject.name; } }
		public string tag { get { return gameObject.tag; } set { gameObject.tag = value; } }
		public AudioSource audio { get { return GetComponent<AudioSource> (); } }
		public Animation animation { get { return GetComponent<Animation> (); } }

		public T GetComponent<T> () where T : Component
		{
			return gameObject.GetComponent<T> ();
		}

		public T[] GetComponentsInChildren<T> () where T : Component
		{
			List<T> found = gameObject.components.OfType<T> ().ToList ();
			foreach (Transform child in transform.children) {
				found.AddRange (child.GetComponentsInChildren<T> ());
			}
			return found.ToArray ();
		}

		internal void Invoke (string methodName, params object[] args)
		{
			MethodInfo method = GetType ().GetMethod (methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (method != null) {
				method.Invoke (this, args);
			}
		}
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
	}
}
