// The start: plays the Unity player's part on the engine stand-in. It opens a scene, then reads
// commands from stdin (listed in the README), runs frames for each, and prints what the scripts
// log and which scene a LoadLevel opened.
using System;
using System.Collections;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;

static class Program
{
	const BindingFlags Statics = BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic;

	static void Main(string[] args)
	{
		// Makes float.Parse and Convert.ChangeType read a dot as the decimal point, so "0.5"
		// parses the same on any machine, and numbers print the same way.
		CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
		Scenes.Open(args.Length > 0 ? args[0] : "new menu", args.Length > 1 ? args[1] : null);
		string line;
		while ((line = Console.ReadLine()) != null)
		{
			// Splits on single spaces, so an empty line gives one empty word, which the "" case
			// ignores; doubled spaces give empty words that make number parsing fail.
			string[] words = line.Trim().Split(' ');
			try
			{
				// rest rejoins every word after the command, so names with spaces survive: "click
				// new title" gives rest "new title".
				Run(words, string.Join(" ", words.Skip(1)));
			}
			catch (Exception e)
			{
				// A failing command is reported and reading goes on; reflection wraps a script's
				// exception, so the inner one holds the useful message.
				Console.WriteLine("? " + line + ": " + (e.InnerException ?? e).Message);
			}
		}
	}

	/// <summary>
	/// Commands that break get one frame at the end; those that return either run their own frames
	/// (click, clickat, hold, axis, wait) or none (show, set, call, scene).
	/// </summary>
	static void Run(string[] words, string rest)
	{
		switch (words[0])
		{
			case "":
				return;
			case "click":
				Host.Tap(GameObject.Find(rest).guiTexture);
				return;
			case "clickat":
				Host.Tap(float.Parse(words[1]), float.Parse(words[2]));
				return;
			case "key":
				// GetKeyDown sees the key only in the frame below, since Frame clears pressed.
				Host.pressed.Add(rest);
				break;
			case "hold":
				// The last word is the seconds and all before it the key: "hold left 1.5" holds
				// "left" for 75 frames of 0.02 s, then releases it.
				string key = rest.Substring(0, rest.LastIndexOf(' '));
				Host.held.Add(key);
				Host.Run(float.Parse(words.Last()));
				Host.held.Remove(key);
				return;
			case "swipe":
				Host.touches = new[] { new Touch { phase = TouchPhase.Moved, deltaPosition = new Vector2(float.Parse(words[1]), 0) } };
				break;
			case "axis":
				Host.axes["Vertical"] = float.Parse(words[1]);
				Host.Run(float.Parse(words[2]));
				Host.axes.Remove("Vertical");
				return;
			case "wait":
				Host.Run(float.Parse(words[1]));
				return;
			case "send":
				// Words from the fourth on are joined into one argument; with none, null is
				// passed, which Call drops for a method without parameters.
				GameObject.Find(words[1]).SendMessage(words[2], words.Length > 3 ? string.Join(" ", words.Skip(3)) : null);
				break;
			case "speed":
				Scenes.Speed(float.Parse(words[1]));
				break;
			case "ground":
				Scenes.Ground(words[1] == "on");
				break;
			case "signin":
				GPGManager.authenticationSucceeded("player");
				break;
			case "show":
				Show(rest);
				return;
			case "set":
				Set(words[1].Split('.'), words[2]);
				return;
			case "call":
				// Takes the first static method of that name whose parameter count matches the
				// number of arguments given.
				MethodInfo method = TypeNamed(words[1].Split('.')[0]).GetMethods(Statics)
					.First(m => m.Name == words[1].Split('.')[1] && m.GetParameters().Length == words.Length - 2);
				if (method.DeclaringType == typeof(PlayerPrefs) && method.Name.StartsWith("Set"))
					throw new InvalidOperationException("PlayerPrefs hold what was bought: only the store writes them");
				object result = method.Invoke(null, method.GetParameters().Select((p, i) => Parse(words[i + 2], p.ParameterType)).ToArray());
				if (method.ReturnType != typeof(void))
					Console.WriteLine(words[1] + " -> " + Format(result));
				return;
			case "scene":
				Host.Load(rest);
				return;
			default:
				Console.WriteLine("? unknown command: " + words[0]);
				return;
		}
		Host.Frame();
	}

	/// <summary>An object's position, state and fields, or a static member's value.</summary>
	static void Show(string name)
	{
		// Searches inactive objects too, unlike GameObject.Find; a name that is no object is read
		// as Type.member.
		GameObject o = Host.objects.Find(x => x.name == name);
		if (o == null)
		{
			MemberInfo member = Member(name);
			Console.WriteLine(name + " = " + Format(member is FieldInfo ? ((FieldInfo)member).GetValue(null) : ((PropertyInfo)member).GetValue(null)));
			return;
		}
		Console.WriteLine(name + ": position " + o.transform.position + (o.activeInHierarchy ? ", active" : ", inactive"));
		foreach (Component c in o.GetComponents(typeof(Component)).Where(c => !(c is Transform)))
		{
			Type t = c.GetType();
			// Public fields, inherited ones included, plus the script's own non-public ones;
			// fields declared on UnityEngine.Object are left out.
			foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public).Concat(t.GetFields(BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)))
				if (f.DeclaringType != typeof(UnityEngine.Object))
					Console.WriteLine("  " + t.Name + "." + f.Name + " = " + Format(f.GetValue(c)));
		}
	}

	/// <summary>A field of an object's scripts, or else a static field.</summary>
	static void Set(string[] dotted, string text)
	{
		// Only an active object is found; if none of its components has a public field of that
		// name, the path is read as Type.field.
		GameObject o = GameObject.Find(dotted[0]);
		foreach (Component c in o == null ? new Component[0] : o.GetComponents(typeof(Component)))
		{
			FieldInfo f = c.GetType().GetField(dotted[1]);
			if (f != null)
			{
				f.SetValue(c, Parse(text, f.FieldType));
				return;
			}
		}
		FieldInfo field = (FieldInfo)Member(string.Join(".", dotted));
		field.SetValue(null, Parse(text, field.FieldType));
	}

	static MemberInfo Member(string dotted)
	{
		return TypeNamed(dotted.Split('.')[0]).GetMember(dotted.Split('.')[1], Statics)[0];
	}

	static Type TypeNamed(string name)
	{
		return new[] { typeof(Host).Assembly, typeof(GSConfig).Assembly }.SelectMany(a => a.GetTypes()).First(t => t.Name == name);
	}

	static object Parse(string text, Type type)
	{
		// Enums parse by member name; anything else goes through Convert.ChangeType, so "true"
		// becomes a bool and "2.5" a float.
		return type.IsEnum ? Enum.Parse(type, text) : Convert.ChangeType(text, type);
	}

	static string Format(object value)
	{
		// Collections other than strings print as [a, b]; null prints as an empty string.
		return value is IEnumerable && !(value is string) ? "[" + string.Join(", ", ((IEnumerable)value).Cast<object>()) + "]" : value + "";
	}
}
