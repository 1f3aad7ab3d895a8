// Stand-in for the Unity engine: Component, MonoBehaviour and Transform.
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Component : Object
	{
		public GameObject gameObject;

		internal bool awoken, started;

		public Transform transform
		{
			get { return gameObject.transform; }
		}

		public T GetComponent<T>()
		{
			return gameObject.GetComponent<T>();
		}
	}

	public class MonoBehaviour : Component
	{
	}

	public class Transform : Component, IEnumerable
	{
		internal List<Transform> children = new List<Transform>();

		public Transform parent { get; private set; }

		public Transform root
		{
			get { return parent == null ? this : parent.root; }
		}

		/// <summary>
		/// worldPositionStays is ignored here, since this stub has no positions; Unity uses it to
		/// keep the world position.
		/// </summary>
		public void SetParent(Transform newParent, bool worldPositionStays)
		{
			bool wasInScene = gameObject.inScene;
			if (parent != null)
				parent.children.Remove(this);
			else
				Host.roots.Remove(gameObject);
			parent = newParent;
			if (newParent != null)
				newParent.children.Add(this);
			else if (wasInScene)
				Host.roots.Add(gameObject);
		}

		public IEnumerator GetEnumerator()
		{
			return children.ToArray().GetEnumerator();
		}
	}
}
