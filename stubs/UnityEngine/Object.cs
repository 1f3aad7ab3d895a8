// Stand-in for the Unity engine: the base of every engine object, with Instantiate and Destroy.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		public string name;

		internal bool destroyed;

		public static T Instantiate<T>(T original) where T : Object
		{
			return Instantiate(original, null);
		}

		public static T Instantiate<T>(T original, Transform parent) where T : Object
		{
			GameObject source = original as GameObject ?? ((Component)(object)original).gameObject;
			Dictionary<Object, Object> map = new Dictionary<Object, Object>();
			GameObject copy = CopyHierarchy(source, map);
			foreach (KeyValuePair<Object, Object> pair in map)
			{
				if (pair.Key is Component && !(pair.Key is Transform))
					CopyFields(pair.Key, pair.Value, map);
			}
			copy.name = source.name + "(Clone)";
			copy.transform.SetParent(parent, false);
			if (parent == null)
				Host.roots.Add(copy);
			Host.Wake(copy);
			return (T)map[original];
		}

		static GameObject CopyHierarchy(GameObject source, Dictionary<Object, Object> map)
		{
			GameObject copy = new GameObject(source.name, false);
			copy.tag = source.tag;
			copy.activeSelf = source.activeSelf;
			map[source] = copy;
			map[source.transform] = copy.transform;
			foreach (Component component in source.components)
			{
				if (component is Transform)
					continue;
				Component made = (Component)Activator.CreateInstance(component.GetType());
				copy.Attach(made);
				map[component] = made;
			}
			foreach (Transform child in source.transform)
				CopyHierarchy(child.gameObject, map).transform.SetParent(copy.transform, false);
			return copy;
		}

		static void CopyFields(Object source, Object copy, Dictionary<Object, Object> map)
		{
			for (Type type = source.GetType(); type != typeof(Component); type = type.BaseType)
			{
				// This stub copies private fields as well, skipping only NonSerialized ones.
				// Unity's Instantiate copies only serialized fields: public ones and those marked
				// SerializeField.
				foreach (FieldInfo field in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					if (field.IsDefined(typeof(NonSerializedAttribute), false))
						continue;
					field.SetValue(copy, CopyValue(field.GetValue(source), map));
				}
			}
		}

		static object CopyValue(object value, Dictionary<Object, Object> map)
		{
			Object reference = value as Object;
			if (!ReferenceEquals(reference, null) && map.ContainsKey(reference))
				return map[reference];
			// Only generic lists get their own copy here; arrays and other class instances are
			// shared with the original. Unity gives the clone its own copies of serialized arrays
			// and Serializable classes.
			if (value is IList list && value.GetType().IsGenericType)
			{
				IList made = (IList)Activator.CreateInstance(value.GetType());
				foreach (object item in list)
					made.Add(CopyValue(item, map));
				return made;
			}
			return value;
		}

		public static void Destroy(Object obj)
		{
			Destroy(obj, 0.0f);
		}

		public static void Destroy(Object obj, float t)
		{
			if (obj != null)
				Host.destroyQueue.Add(new KeyValuePair<Object, float>(obj, t));
		}

		public static void DestroyImmediate(Object obj)
		{
			if (obj is GameObject gameObject)
				gameObject.Remove();
			else if (obj is Component component)
			{
				component.gameObject.components.Remove(component);
				component.destroyed = true;
			}
			else if (obj != null)
				obj.destroyed = true;
		}

		public static void DontDestroyOnLoad(Object target)
		{
			GameObject gameObject = target as GameObject ?? ((Component)target).gameObject;
			// This stub marks the root of any object as kept. Unity keeps only root objects and
			// ignores a child passed in.
			gameObject.transform.root.gameObject.kept = true;
		}

		public static bool operator ==(Object a, Object b)
		{
			bool aNull = ReferenceEquals(a, null) || a.destroyed;
			bool bNull = ReferenceEquals(b, null) || b.destroyed;
			if (aNull || bNull)
				return aNull && bNull;
			return ReferenceEquals(a, b);
		}

		public static bool operator !=(Object a, Object b)
		{
			return !(a == b);
		}

		public override bool Equals(object other)
		{
			return other is Object obj ? this == obj : other == null && destroyed;
		}

		public override int GetHashCode()
		{
			return base.GetHashCode();
		}

		public override string ToString()
		{
			// This stub returns the name alone, while Unity adds the type in parentheses after it.
			return name;
		}
	}
}
