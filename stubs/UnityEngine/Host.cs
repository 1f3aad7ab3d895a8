// Stand-in for the Unity engine: the player loop that the host drives. It builds scenes by name,
// wakes and starts components, runs each frame's Updates, and carries out Destroy and LoadScene at
// the end of the frame.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public static class Host
	{
		internal static List<GameObject> roots = new List<GameObject>();
		internal static List<KeyValuePair<Object, float>> destroyQueue = new List<KeyValuePair<Object, float>>();
		internal static string sceneToLoad;

		static List<Component> pendingStarts = new List<Component>();
		static Dictionary<string, Action> builders = new Dictionary<string, Action>();
		static Dictionary<Tuple<Type, string>, MethodInfo> methods = new Dictionary<Tuple<Type, string>, MethodInfo>();
		static bool loading;

		public static string sceneName { get; private set; }
		public static bool quitCalled { get; internal set; }

		public static IReadOnlyList<GameObject> rootObjects
		{
			get { return roots; }
		}

		public static void RegisterScene(string name, Action build)
		{
			builders[name] = build;
		}

		/// <summary>
		/// Takes an object out of the scene: a prefab, which only Instantiate copies.
		/// </summary>
		public static GameObject Prefab(GameObject gameObject)
		{
			roots.Remove(gameObject);
			return gameObject;
		}

		/// <summary>
		/// Destroys every object, kept ones included, so that a new game starts from nothing.
		/// </summary>
		public static void Reset()
		{
			foreach (GameObject root in roots.ToArray())
				root.Remove();
			destroyQueue.Clear();
			pendingStarts.Clear();
			sceneToLoad = null;
			sceneName = null;
			quitCalled = false;
			SetInput(new string[0], new string[0], new string[0], false, false);
		}

		public static void SetInput(IEnumerable<string> pressed, IEnumerable<string> held, IEnumerable<string> released, bool mouseMoved, bool mouseButton)
		{
			Input.down = new HashSet<string>(pressed);
			Input.held = new HashSet<string>(held);
			Input.up = new HashSet<string>(released);
			Input.mouseMoved = mouseMoved;
			Input.mouse0 = mouseButton;
		}

		public static void Frame(float deltaTime)
		{
			Time.deltaTime = deltaTime;
			RunStarts();
			List<Component> running = new List<Component>();
			foreach (GameObject root in roots)
				Collect(root, running);
			foreach (Component component in running)
			{
				if (!component.destroyed && component.started && component.gameObject.activeInHierarchy)
					Call(component, "Update");
			}
			EndFrame(deltaTime);
		}

		static void Collect(GameObject gameObject, List<Component> list)
		{
			list.AddRange(gameObject.components);
			foreach (Transform child in gameObject.transform)
				Collect(child.gameObject, list);
		}

		static void RunStarts()
		{
			bool any = true;
			while (any)
			{
				any = false;
				foreach (Component component in pendingStarts.ToArray())
				{
					if (component.destroyed)
						pendingStarts.Remove(component);
					else if (component.gameObject.activeInHierarchy)
					{
						pendingStarts.Remove(component);
						component.started = true;
						Call(component, "Start");
						any = true;
					}
				}
			}
		}

		static void EndFrame(float deltaTime)
		{
			foreach (KeyValuePair<Object, float> entry in destroyQueue.ToArray())
			{
				destroyQueue.Remove(entry);
				if (entry.Value > deltaTime)
					destroyQueue.Add(new KeyValuePair<Object, float>(entry.Key, entry.Value - deltaTime));
				else
					Object.DestroyImmediate(entry.Key);
			}
			if (sceneToLoad == null)
				return;
			string name = sceneToLoad;
			sceneToLoad = null;
			foreach (GameObject root in roots.ToArray())
			{
				if (!root.kept)
					root.Remove();
			}
			loading = true;
			builders[name]();
			loading = false;
			sceneName = name;
			foreach (GameObject root in roots.ToArray())
				Wake(root);
		}

		/// <summary>
		/// Awakes every component of an active object in the scene that has not woken yet, and queues
		/// its Start; a prefab, an inactive object or a scene still being built waits.
		/// </summary>
		internal static void Wake(GameObject gameObject)
		{
			if (loading || !gameObject.inScene || !gameObject.activeInHierarchy)
				return;
			foreach (Component component in gameObject.components.ToArray())
			{
				if (component.awoken || component.destroyed)
					continue;
				component.awoken = true;
				pendingStarts.Add(component);
				Call(component, "Awake");
			}
			foreach (Transform child in gameObject.transform)
				Wake(child.gameObject);
		}

		/// <summary>
		/// Calls the method of that name, taking the most derived type's own, private ones included.
		/// </summary>
		internal static void Call(Component component, string methodName)
		{
			Tuple<Type, string> key = Tuple.Create(component.GetType(), methodName);
			MethodInfo method;
			if (!methods.TryGetValue(key, out method))
			{
				for (Type type = key.Item1; method == null && type != typeof(Component); type = type.BaseType)
					method = type.GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly, null, Type.EmptyTypes, null);
				methods[key] = method;
			}
			if (method == null)
				return;
			try
			{
				method.Invoke(component, null);
			}
			catch (TargetInvocationException e)
			{
				System.Runtime.ExceptionServices.ExceptionDispatchInfo.Capture(e.InnerException).Throw();
			}
		}
	}
}
