// Stand-in for Unity's object model: Object, GameObject, Component, MonoBehaviour, with the members
// that the scripts and the host call. Objects live in the loaded scene of the Engine stand-in.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Object
	{
		public string name;

		public static T FindObjectOfType<T> ()
		{
			return Engine.objects.Where (o => o.activeSelf).SelectMany (o => o.components).OfType<T> ().FirstOrDefault ();
		}
	}

	public class GameObject : Object
	{
		public string tag;
		public bool activeSelf { get; private set; } = true;
		internal readonly List<Component> components = new List<Component> ();

		public GameObject (string name)
		{
			this.name = name;
			Engine.objects.Add (this);
		}

		public void SetActive (bool value)
		{
			activeSelf = value;
		}

		public T AddComponent<T> () where T : Component, new()
		{
			T component = new T { gameObject = this };
			components.Add (component);
			return component;
		}

		public T GetComponent<T> ()
		{
			return components.OfType<T> ().FirstOrDefault ();
		}

		public static GameObject FindWithTag (string tag)
		{
			return Engine.objects.FirstOrDefault (o => o.activeSelf && o.tag == tag);
		}
	}

	public class Component : Object
	{
		public GameObject gameObject;

		public T GetComponent<T> ()
		{
			return gameObject.GetComponent<T> ();
		}
	}

	public class MonoBehaviour : Component
	{
		public bool enabled = true;

		// The object's own components are enough: the scenes have no child objects.
		public T GetComponentInChildren<T> ()
		{
			return GetComponent<T> ();
		}

		public static void print (object message)
		{
			Engine.log.Add (message.ToString ());
		}

		// Calls the method after time seconds of scaled time; every call queues its own run.
		public void Invoke (string methodName, float time)
		{
			Engine.invokes.Add ((this, methodName, Engine.time + time));
		}

		// Whether an Invoke of this behaviour is still waiting to run.
		public bool IsInvoking ()
		{
			return Engine.invokes.Any (invoke => invoke.behaviour == this);
		}
	}
}
