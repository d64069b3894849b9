// The start: does Unity's part for the game's scripts. Builds the scene named on the command line (scene 0),
// then reads one command a line from standard input and turns it into frames, input and reports.
using System;
using System.Collections;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;

public static class Commands
{
	public static void Main(string[] args)
	{
		// With no argument the game starts in intro; Scenes.Start makes whichever scene is named
		// here scene 0.
		Scenes.Start(args.Length > 0 ? args[0] : "intro");
		string line;
		// Reading stops only at end of input. Execute catches its own errors, so a bad line never
		// ends the loop.
		while ((line = Console.ReadLine()) != null)
			Execute(line);
	}

	public static void Execute(string line)
	{
		// Anything after a # is dropped, and runs of spaces give no empty words: "hold Fire1   #
		// shoot" becomes ["hold", "Fire1"].
		string[] words = line.Split('#')[0].Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
		if (words.Length == 0)
			return;
		// The words after the command are joined again with single spaces, so names that contain
		// spaces still match: "show Main Camera" gives rest "Main Camera".
		string rest = string.Join(" ", words.Skip(1));
		try
		{
			switch (words[0])
			{
				// A count of zero or less runs no frame. A missing count throws, and the catch
				// below reports it.
				case "frames": for (int i = int.Parse(words[1]); i > 0; i--) Player.Frame(); break;
				case "hold": Input.Hold(rest); break;
				case "release": Input.Release(rest); break;
				// Every word between the command and the last one forms the axis name, and the
				// last word is the value: "axis Mouse X 0.5" sets "Mouse X" to 0.5.
				case "axis": Input.SetAxis(string.Join(" ", words.Skip(1).Take(words.Length - 2)), Number(words.Last())); break;
				case "mouse": Input.mousePosition = new Vector3(Number(words[1]), Number(words[2]), 0); break;
				case "over": Player.hovered.Add(Find(rest)); Find(rest).SendMessage("OnMouseEnter", null, SendMessageOptions.DontRequireReceiver); break;
				case "out": Player.hovered.Remove(Find(rest)); Find(rest).SendMessage("OnMouseExit", null, SendMessageOptions.DontRequireReceiver); break;
				case "down": Find(rest).SendMessage("OnMouseDown", null, SendMessageOptions.DontRequireReceiver); break;
				case "up": Find(rest).SendMessage("OnMouseUp", null, SendMessageOptions.DontRequireReceiver); break;
				// The object is looked up first, so an unknown name fails before OnMouseDown is
				// sent. One frame runs between down and up, and up is sent only if the object
				// still tests true after that frame.
				case "click": GameObject clicked = Find(rest); Execute("down " + rest); Player.Frame(); if (clicked) Execute("up " + rest); break;
				case "gui": Player.click = rest; break;
				// These commands take the two names as single words, so they cannot reach objects
				// whose names contain spaces.
				case "hit": Hit(Find(words[1]), Find(words[2])); break;
				case "enter": Trigger("OnTriggerEnter", Find(words[1]), Find(words[2])); break;
				case "leave": Trigger("OnTriggerExit", Find(words[1]), Find(words[2])); break;
				case "spawn": Spawn(words); break;
				// A number loads by its place in the list built in Scenes.Start, and anything else
				// loads by name: "load 0" reloads the scene the program started with.
				case "load": int level; if (int.TryParse(rest, out level)) Application.LoadLevel(level); else Application.LoadLevel(rest); break;
				// Only an exact third word "full" turns full screen on; any other word, or none,
				// turns it off.
				case "screen": Screen.width = int.Parse(words[1]); Screen.height = int.Parse(words[2]); Screen.fullScreen = words.Length > 3 && words[3] == "full"; break;
				// An engine static class is printed by Static itself, and only otherwise is rest
				// looked up as an object.
				case "show": if (Static(rest) == null) Show(Find(rest)); break;
				case "draw": Player.drawn.ForEach(Console.WriteLine); break;
				default: throw new Exception("unknown command " + words[0]);
			}
		}
		catch (Exception e)
		{
			// Every failure, from a bad number to an unknown object, comes out as one "error:
			// <line>: <message>" line.
			Console.WriteLine("error: " + line.Trim() + ": " + e.Message);
		}
	}

	/// <summary>
	/// The invariant culture makes "0.5" parse the same whatever the machine's locale.
	/// </summary>
	static float Number(string word) { return float.Parse(word, CultureInfo.InvariantCulture); }

	// Clones share a name: the newest answers.
	public static GameObject Find(string name)
	{
		GameObject go = Player.objects.LastOrDefault(o => o.name == name);
		// Throwing here, instead of returning null, gives every command on a missing object a
		// reported error.
		if (go == null)
			throw new Exception("no object " + name);
		return go;
	}

	static Collision Contact(GameObject other, Vector3 point, Vector3 normal)
	{
		return new Collision { gameObject = other, collider = other.collider, rigidbody = other.rigidbody, contacts = new[] { new ContactPoint { point = point, normal = normal } } };
	}

	// Both sides hear of it; the contact is the point of the other's bounds nearest the object.
	static void Hit(GameObject go, GameObject other)
	{
		// With a collider and a rigidbody the point comes from the rigidbody's bounds; with only a
		// collider it comes from the collider's bounds; with no collider it is the other's
		// position.
		Vector3 point = other.collider ? other.rigidbody ? other.rigidbody.ClosestPointOnBounds(go.transform.position) : other.collider.bounds.ClosestPoint(go.transform.position) : other.transform.position;
		Vector3 normal = (go.transform.position - point).normalized;
		// When go sits at the contact point itself, the direction has no length, so up is used
		// instead.
		if (normal == Vector3.zero)
			normal = Vector3.up;
		// Each side is told of the other. The normal given to other points toward go, and go gets
		// the reverse.
		go.SendMessage("OnCollisionEnter", Contact(other, point, -normal), SendMessageOptions.DontRequireReceiver);
		other.SendMessage("OnCollisionEnter", Contact(go, point, normal), SendMessageOptions.DontRequireReceiver);
	}

	static void Trigger(string message, GameObject go, GameObject volume)
	{
		// As in trigger messages, each side receives the other's collider.
		go.SendMessage(message, volume.collider, SendMessageOptions.DontRequireReceiver);
		volume.SendMessage(message, go.collider, SendMessageOptions.DontRequireReceiver);
	}

	static void Spawn(string[] words)
	{
		GameObject prefab;
		if (!Player.prefabs.TryGetValue(words[1], out prefab))
			throw new Exception("no prefab " + words[1]);
		// A position is used only when all three coordinates are given. "spawn proj 1 2" ignores 1
		// and 2 and uses the prefab's own position.
		Vector3 at = words.Length > 4 ? new Vector3(Number(words[2]), Number(words[3]), Number(words[4])) : prefab.transform.position;
		UnityEngine.Object.Instantiate(prefab, at, prefab.transform.rotation);
	}

	// The engine's own settings: show Time, show RenderSettings, show Screen.
	static Type Static(string name)
	{
		Type type = typeof(GameObject).Assembly.GetType("UnityEngine." + name);
		// A type that is both abstract and sealed is a static class. A scene object with the same
		// name takes precedence, so "show Screen" prints an object named Screen if one exists.
		if (type != null && type.IsAbstract && type.IsSealed && !Player.objects.Exists(o => o.name == name))
			Console.WriteLine(name + ": " + string.Join(", ", type.GetFields(BindingFlags.Public | BindingFlags.Static).Select(f => f.Name + "=" + Format(f.GetValue(null)))));
		else
			type = null;
		return type;
	}

	static void Show(GameObject go)
	{
		Transform t = go.transform;
		Console.WriteLine(go.name + ": active " + go.active + ", position " + t.position + ", rotation " + t.eulerAngles + ", scale " + t.localScale + (t.parent ? ", parent " + t.parent.name : ""));
		// Components of children are filtered out, leaving only the object's own. The Transform is
		// skipped because the line above already prints it.
		foreach (Component c in go.GetComponentsInChildren(typeof(Component)).Where(c => c.gameObject == go))
		{
			if (c is Transform)
				continue;
			Type type = c.GetType();
			// Public fields declared on Component itself are left out, while properties are
			// limited to those the component's own type declares.
			var fields = type.GetFields(BindingFlags.Public | BindingFlags.Instance).Where(f => f.DeclaringType != typeof(Component)).Select(f => f.Name + "=" + Format(f.GetValue(c)));
			var properties = type.GetProperties(BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly).Select(p => p.Name + "=" + Format(p.GetValue(c)));
			Console.WriteLine("  " + type.Name + ": " + string.Join(", ", fields.Concat(properties)));
		}
	}

	static string Format(object value)
	{
		if (value == null)
			return "null";
		// The order of these tests matters: Material and Mesh are caught before the general Object
		// case, and string is caught before IEnumerable, which would otherwise list its
		// characters.
		if (value is Material)
		{
			Material m = (Material)value;
			return m.name + " (offset " + m.mainTextureOffset + ", color " + m.color + string.Concat(m.colors.Select(c => ", " + c.Key + " " + c.Value)) + ")";
		}
		if (value is Mesh)
			return "mesh " + string.Join(" ", ((Mesh)value).vertices);
		if (value is UnityEngine.Object || value is string)
			return value.ToString();
		if (value is IEnumerable)
			return "[" + string.Join(" ", ((IEnumerable)value).Cast<object>().Select(Format)) + "]";
		// Floats are shown with at most three decimals: 1.23456 gives "1.235" and 0.1 gives "0.1".
		if (value is float)
			return ((float)value).ToString("0.###", CultureInfo.InvariantCulture);
		return value.ToString();
	}
}
