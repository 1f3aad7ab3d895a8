// Stand-in for the Unity engine: a GameObject, its components and its place in the scene.
using System.Collections.Generic;

namespace UnityEngine
{
	public class GameObject : Object
	{
		public string tag = "Untagged";
		public Transform transform;

		internal List<Component> components = new List<Component>();
		internal bool kept;

		public bool activeSelf { get; internal set; } = true;

		public bool activeInHierarchy
		{
			get { return activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}

		internal bool inScene
		{
			get { return Host.roots.Contains(transform.root.gameObject); }
		}

		public GameObject() : this("New Game Object")
		{
		}

		public GameObject(string name) : this(name, true)
		{
		}

		internal GameObject(string name, bool root)
		{
			this.name = name;
			transform = new Transform();
			Attach(transform);
			if (root)
				Host.roots.Add(this);
		}

		internal void Attach(Component component)
		{
			component.gameObject = this;
			components.Add(component);
		}

		public T AddComponent<T>() where T : Component, new()
		{
			T component = new T();
			Attach(component);
			Host.Wake(this);
			return component;
		}

		public T GetComponent<T>()
		{
			foreach (Component component in components)
			{
				if (component is T found)
					return found;
			}
			return default(T);
		}

		public void SetActive(bool value)
		{
			activeSelf = value;
			if (value)
				Host.Wake(this);
		}

		public void SendMessage(string methodName)
		{
			foreach (Component component in components.ToArray())
				Host.Call(component, methodName);
		}

		/// <summary>
		/// Any tag string works in this stub, whereas Unity throws when the tag is not defined in
		/// its tag manager.
		/// </summary>
		public static GameObject FindGameObjectWithTag(string tag)
		{
			foreach (GameObject root in Host.roots)
			{
				GameObject found = root.FindTagged(tag);
				if (found != null)
					return found;
			}
			return null;
		}

		GameObject FindTagged(string wanted)
		{
			if (!activeSelf)
				return null;
			if (tag == wanted)
				return this;
			foreach (Transform child in transform)
			{
				GameObject found = child.gameObject.FindTagged(wanted);
				if (found != null)
					return found;
			}
			return null;
		}

		internal void Remove()
		{
			if (destroyed)
				return;
			if (transform.parent != null)
				transform.parent.children.Remove(transform);
			else
				Host.roots.Remove(this);
			MarkDestroyed();
		}

		void MarkDestroyed()
		{
			destroyed = true;
			foreach (Component component in components)
				component.destroyed = true;
			foreach (Transform child in transform)
				child.gameObject.MarkDestroyed();
		}
	}
}
