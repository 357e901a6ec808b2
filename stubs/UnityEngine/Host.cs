// Stand-in for the Unity player loop: the host's calls. Step runs one frame of 1/60 s; Register
// keeps a prefab out of the scene; Reset clears everything, for tests.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class Host
	{
		public static readonly List<GameObject> Objects = new List<GameObject>();
		public static readonly Dictionary<string, Object> Assets = new Dictionary<string, Object>();
		public static readonly Dictionary<string, Action> Scenes = new Dictionary<string, Action>();
		internal static string level;
		static readonly List<Routine> routines = new List<Routine>();
		static int frames, levelFrame;

		class Routine
		{
			public MonoBehaviour owner;
			public IEnumerator body;
			public int resumeFrame;
		}

		public static void Step()
		{
			frames++;
			// Each frame lasts exactly 1/60 s here, unlike Unity, where deltaTime and
			// smoothDeltaTime follow the measured frame time.
			Time.deltaTime = Time.smoothDeltaTime = 1 / 60f;
			Time.timeSinceLevelLoad = (frames - levelFrame) / 60f;
			WakeAll();
			Each("Start");
			Each("Update");
			foreach (Routine routine in routines.ToArray())
				if (!routine.owner.gameObject.activeInHierarchy || (frames >= routine.resumeFrame && !Advance(routine)))
					routines.Remove(routine);
			Each("LateUpdate");
			if (level != null)
				Load();
		}

		public static GameObject Register(string path, GameObject prefab)
		{
			Detach(prefab);
			Assets[path] = prefab;
			return prefab;
		}

		public static void Reset()
		{
			Objects.Clear();
			Assets.Clear();
			Scenes.Clear();
			routines.Clear();
			PlayerPrefs.DeleteAll();
			Input.Held.Clear();
			Input.mousePosition = new Vector3(640, 360, 0);
			Screen.width = 1280;
			Screen.height = 720;
			level = null;
			frames = levelFrame = 0;
		}

		// Replaces the scene with the one the host built under that name, then sends OnLevelWasLoaded.
		static void Load()
		{
			string name = level;
			level = null;
			foreach (GameObject go in Objects.ToArray())
				Object.Destroy(go);
			levelFrame = frames;
			Scenes[name]();
			WakeAll();
			foreach (GameObject go in Objects.ToArray())
				go.SendMessage("OnLevelWasLoaded");
		}

		static void WakeAll()
		{
			foreach (GameObject go in Objects.ToArray())
				if (go.transform.parent == null)
					Wake(go, false);
		}

		// Start, Update or LateUpdate on enabled behaviours of active objects; Start once, before
		// the first Update.
		static void Each(string message)
		{
			foreach (GameObject go in Objects.ToArray())
				foreach (Behaviour behaviour in go.components.OfType<Behaviour>().ToArray())
					if (behaviour.enabled && behaviour.awoken && go.activeInHierarchy && (message == "Start") != behaviour.started)
					{
						behaviour.started = true;
						Call(behaviour, message);
					}
		}

		// Awake, then OnEnable, for components of an object that has just become active.
		internal static void Wake(GameObject go, bool enabling)
		{
			if (!go.activeInHierarchy)
				return;
			foreach (Component component in go.components.ToArray())
			{
				bool first = !component.awoken;
				component.awoken = true;
				if (first)
					Call(component, "Awake");
				Behaviour behaviour = component as Behaviour;
				if ((first || enabling) && behaviour != null && behaviour.enabled)
					Call(component, "OnEnable");
			}
			foreach (Transform child in go.transform.children.ToArray())
				Wake(child.gameObject, enabling);
		}

		// Calls the method of that name, of any visibility; one that returns IEnumerator runs as
		// a coroutine.
		internal static void Call(Component component, string name, params object[] args)
		{
			MethodInfo method = component.GetType().GetMethod(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (method == null)
				return;
			IEnumerator routine = method.Invoke(component, BindingFlags.DoNotWrapExceptions, null, method.GetParameters().Length == args.Length ? args : new object[0], null) as IEnumerator;
			if (routine != null)
				Run((MonoBehaviour)component, routine);
		}

		internal static void Run(MonoBehaviour owner, IEnumerator body)
		{
			Routine routine = new Routine { owner = owner, body = body };
			if (Advance(routine))
				routines.Add(routine);
		}

		static bool Advance(Routine routine)
		{
			if (!routine.body.MoveNext())
				return false;
			WaitForSeconds wait = routine.body.Current as WaitForSeconds;
			// A WaitForSeconds is rounded up to whole 60 Hz frames, with at least one: 0.2 s gives
			// ceil(12 - 0.001) = 12 frames. Any other yielded value waits exactly one frame,
			// unlike Unity, where for instance a yielded coroutine waits until it finishes.
			routine.resumeFrame = frames + Math.Max(1, (int)Math.Ceiling((wait == null ? 0 : wait.seconds) * 60 - 0.001));
			return true;
		}

		internal static void Detach(GameObject go)
		{
			Objects.Remove(go);
			foreach (Transform child in go.transform.children)
				Detach(child.gameObject);
		}

		// New components get what Unity's serializer gives: empty arrays, lists and strings, and
		// new serializable objects.
		internal static Component Add(GameObject go, Type type)
		{
			Component component = (Component)Activator.CreateInstance(type);
			component.gameObject = go;
			foreach (FieldInfo field in type.GetFields(BindingFlags.Instance | BindingFlags.Public))
				if (field.GetValue(component) == null && !typeof(Object).IsAssignableFrom(field.FieldType))
					field.SetValue(component, field.FieldType == typeof(string) ? "" : field.FieldType.IsArray ? Array.CreateInstance(field.FieldType.GetElementType(), 0) : Activator.CreateInstance(field.FieldType));
			go.components.Add(component);
			return component;
		}

		// Copies a hierarchy with its components' fields; references into it point at the copies.
		internal static GameObject Clone(GameObject original)
		{
			Dictionary<Object, Object> copies = new Dictionary<Object, Object>();
			GameObject copy = Copy(original, null, copies);
			foreach (KeyValuePair<Object, Object> pair in copies)
				if (pair.Key is Component && !(pair.Key is Transform))
					for (Type type = pair.Key.GetType(); type != typeof(Component); type = type.BaseType)
						foreach (FieldInfo field in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
							if (!field.IsInitOnly)
								field.SetValue(pair.Value, Remap(field.GetValue(pair.Key), copies));
			return copy;
		}

		static GameObject Copy(GameObject original, Transform parent, Dictionary<Object, Object> copies)
		{
			GameObject copy = new GameObject(original.name);
			copy.tag = original.tag;
			copy.activeSelf = original.activeSelf;
			copy.transform.parent = parent;
			copy.transform.localPosition = original.transform.localPosition;
			copy.transform.localScale = original.transform.localScale;
			copy.transform.rotation = original.transform.rotation;
			copies[original] = copy;
			copies[original.transform] = copy.transform;
			foreach (Component component in original.components)
				if (!(component is Transform))
					copies[component] = Add(copy, component.GetType());
			foreach (Transform child in original.transform.children)
				Copy(child.gameObject, copy.transform, copies);
			return copy;
		}

		static object Remap(object value, Dictionary<Object, Object> copies)
		{
			Object obj = value as Object;
			if (obj != null && copies.ContainsKey(obj))
				return copies[obj];
			Array array = value as Array;
			if (array != null)
			{
				Array copy = (Array)array.Clone();
				for (int i = 0; i < array.Length; i++)
					copy.SetValue(Remap(array.GetValue(i), copies), i);
				return copy;
			}
			IList list = value as IList;
			if (list == null)
				return value;
			IList copiedList = (IList)Activator.CreateInstance(value.GetType());
			foreach (object item in list)
				copiedList.Add(Remap(item, copies));
			return copiedList;
		}
	}
}
