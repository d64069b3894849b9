// Stand-in for Unity's player loop: scenes, messages by name, coroutines, the frame order and what OnGUI drew.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class Player
	{
		public class Routine
		{
			public MonoBehaviour owner;
			public string name;
			public IEnumerator body;
			public float wakeAt, repeat;
			public int afterFrame = frameCount;
		}

		public static List<GameObject> objects = new List<GameObject>();
		public static Dictionary<string, GameObject> prefabs = new Dictionary<string, GameObject>();
		public static List<KeyValuePair<string, Action>> scenes = new List<KeyValuePair<string, Action>>();
		public static List<string> drawn = new List<string>();
		public static List<GameObject> hovered = new List<GameObject>();
		public static string click;
		internal static List<MonoBehaviour> unawakened = new List<MonoBehaviour>();
		internal static List<Routine> routines = new List<Routine>();
		internal static List<Object> toDestroy = new List<Object>();
		internal static int pendingLevel = -1;
		static float fixedTime;
		static int frameCount;

		// The build list: the first scene is scene 0. Loads it at once.
		public static void Start(List<KeyValuePair<string, Action>> buildList)
		{
			foreach (GameObject go in objects.ToArray())
				Remove(go);
			scenes = buildList;
			routines.Clear();
			toDestroy.Clear();
			click = null;
			Input.ResetInputAxes();
			Time.time = fixedTime = 0;
			Time.timeScale = 1;
			pendingLevel = 0;
			LoadPending();
		}

		public static void MakePrefab(GameObject go)
		{
			prefabs[go.name] = go;
			foreach (Transform t in go.GetComponentsInChildren(typeof(Transform)))
			{
				objects.Remove(t.gameObject);
				unawakened.RemoveAll(c => c.gameObject == t.gameObject);
			}
		}

		public static GameObject Clone(GameObject source, Transform parent)
		{
			GameObject copy = new GameObject(source.name) { tag = source.tag, layer = source.layer, activeSelf = source.activeSelf };
			copy.transform.parent = parent;
			copy.transform.localPosition = source.transform.localPosition;
			copy.transform.localRotation = source.transform.localRotation;
			copy.transform.localScale = source.transform.localScale;
			foreach (Component c in source.components.Where(c => !(c is Transform)))
			{
				Component n = copy.AddComponent(c.GetType());
				for (Type t = c.GetType(); t != typeof(Component); t = t.BaseType)
					foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
						f.SetValue(n, f.GetValue(c));
				if (n is MonoBehaviour)
					((MonoBehaviour)n).started = false;
			}
			foreach (Transform child in source.transform.children)
				Clone(child.gameObject, copy.transform);
			if (parent == null)
				Repoint(source, copy);
			return copy;
		}

		// References inside the copied object point at the copy.
		static void Repoint(GameObject source, GameObject copy)
		{
			Component[] from = source.GetComponentsInChildren(typeof(Component)), to = copy.GetComponentsInChildren(typeof(Component));
			foreach (Component c in to)
				for (Type t = c.GetType(); t != typeof(Component); t = t.BaseType)
					foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					{
						object v = f.GetValue(c);
						int i = Array.IndexOf(from, v);
						if (i < 0 && v is GameObject)
							i = Array.IndexOf(from, ((GameObject)v).transform);
						if (i >= 0)
							f.SetValue(c, v is GameObject ? (object)to[i].gameObject : to[i]);
					}
		}

		// Awake (or UnityScript's Main) for every new script, then Start before its first frame.
		public static void Wake()
		{
			while (unawakened.Count > 0)
			{
				MonoBehaviour b = unawakened[0];
				unawakened.RemoveAt(0);
				if (!objects.Contains(b.gameObject))
					continue;
				Call(b, "Awake", null);
				Call(b, "Main", null);
			}
		}

		public static object Call(Component target, string methodName, object arg, bool startRoutine = true)
		{
			MethodInfo m = target.GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (m == null || target.destroyed)
				return null;
			object[] args = m.GetParameters().Length == 0 ? null : new object[] { arg };
			object result = null;
			try
			{
				result = m.Invoke(target, args);
			}
			catch (TargetInvocationException e)
			{
				Console.WriteLine("error: " + target.GetType().Name + "." + methodName + ": " + e.InnerException.Message);
			}
			if (startRoutine && result is IEnumerator)
				StartCoroutine((MonoBehaviour)target, methodName, (IEnumerator)result);
			return result;
		}

		public static Coroutine StartCoroutine(MonoBehaviour owner, string name, IEnumerator body)
		{
			Routine r = new Routine { owner = owner, name = name, body = body };
			routines.Add(r);
			Step(r);
			return new Coroutine();
		}

		static void Step(Routine r)
		{
			if (!r.owner || !r.body.MoveNext())
			{
				routines.Remove(r);
				return;
			}
			WaitForSeconds wait = r.body.Current as WaitForSeconds;
			// Only WaitForSeconds delays a routine, and any other yielded value, including a
			// nested IEnumerator or Coroutine, resumes it on the next frame, unlike Unity, which
			// waits for a yielded coroutine to finish.
			r.wakeAt = wait != null ? Time.time + wait.seconds : 0;
			r.afterFrame = frameCount;
		}

		static void Send(string message, object arg = null)
		{
			foreach (GameObject go in objects.ToArray())
				if (go.active && !go.destroyed)
					foreach (Component c in go.components.ToArray())
						if (c is MonoBehaviour && ((MonoBehaviour)c).enabled && ((MonoBehaviour)c).started)
							Call(c, message, arg);
		}

		public static void Frame()
		{
			frameCount++;
			Wake();
			foreach (GameObject go in objects.ToArray())
				foreach (MonoBehaviour b in go.components.OfType<MonoBehaviour>().ToArray())
					if (!b.started && go.active)
					{
						// Start runs here whether or not the script is enabled, unlike Unity,
						// which waits until the script is enabled.
						b.started = true;
						Call(b, "Start", null);
					}
			// Each frame lasts one scaled fixed step. At timeScale 1, deltaTime is 0.02 and one
			// FixedUpdate runs per frame. At 0.5 it is 0.01 and FixedUpdate runs every second
			// frame. At 0, time stops, so no FixedUpdate runs and no WaitForSeconds ends.
			Time.deltaTime = Time.fixedDeltaTime * Time.timeScale;
			Time.time += Time.deltaTime;
			while (fixedTime + Time.fixedDeltaTime <= Time.time + 1e-4f)
			{
				fixedTime += Time.fixedDeltaTime;
				Send("FixedUpdate");
				foreach (Rigidbody body in Object.FindObjectsOfType(typeof(Rigidbody)))
					if (body.gameObject.active)
						body.Step(Time.fixedDeltaTime);
			}
			foreach (GameObject go in hovered.ToArray())
				go.SendMessage("OnMouseOver", null, SendMessageOptions.DontRequireReceiver);
			Send("Update");
			foreach (Routine r in routines.ToArray())
				if (routines.Contains(r) && r.afterFrame < frameCount && r.wakeAt <= Time.time + 1e-4f)
				{
					if (r.body != null)
						Step(r);
					else if (!r.owner)
						routines.Remove(r);
					else
					{
						if (r.repeat < 0)
							routines.Remove(r);
						r.wakeAt += r.repeat;
						r.afterFrame = frameCount;
						Call(r.owner, r.name, null);
					}
				}
			Send("LateUpdate");
			drawn.Clear();
			GUI.skin = new GUISkin();
			Send("OnGUI");
			click = null;
			Input.down.Clear();
			foreach (Object o in toDestroy.ToArray())
				if (o is GameObject)
					Remove((GameObject)o);
				else
				{
					o.destroyed = true;
					((Component)o).gameObject.components.Remove((Component)o);
				}
			toDestroy.Clear();
			LoadPending();
		}

		static void Remove(GameObject go)
		{
			foreach (Transform child in go.transform.children.ToArray())
				Remove(child.gameObject);
			go.destroyed = true;
			go.components.ForEach(c => c.destroyed = true);
			if (go.transform.parent != null)
				go.transform.parent.children.Remove(go.transform);
			objects.Remove(go);
			hovered.Remove(go);
		}

		static void LoadPending()
		{
			if (pendingLevel < 0)
				return;
			int level = pendingLevel;
			pendingLevel = -1;
			if (level >= scenes.Count)
			{
				Console.WriteLine("error: no such scene");
				return;
			}
			foreach (GameObject go in objects.ToArray())
				if (!go.keep && go.transform.parent == null)
					Remove(go);
			prefabs.Clear();
			Application.loadedLevel = level;
			Application.loadedLevelName = scenes[level].Key;
			scenes[level].Value();
			Wake();
		}

		// IMGUI: each control is recorded; the host's queued click answers the one with that text.
		internal static bool Control(string kind, string text, string style)
		{
			drawn.Add(kind + " " + (text == "" && style != null ? "[" + style + "]" : text.Replace("\n", " / ")));
			bool hit = click != null && (text == click || text.Split('\n')[0] == click || style == click);
			if (hit)
				click = null;
			return hit;
		}
	}
}
