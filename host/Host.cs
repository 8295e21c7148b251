// Stands in for the Unity player: starts the game on the engine stand-in and plays it from typed commands,
// printing what a player would see as text (the texts that changed, scenes loaded, roots destroyed, exceptions).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

namespace DreamLife.Host
{
	public class Host
	{
		readonly TextWriter output;
		/// <summary>
		/// Last text printed for each Text or TextMesh; ShowChanges drops entries whose object is
		/// hidden, and the "show" command clears it so every active text prints again.
		/// </summary>
		readonly Dictionary<Component, string> shown = new Dictionary<Component, string>();
		/// <summary>
		/// TriggerCount of each animator when it was last printed, so a trigger is printed once,
		/// when the count moves.
		/// </summary>
		readonly Dictionary<Animator, int> triggered = new Dictionary<Animator, int>();

		public Host(TextWriter output, string prefsPath)
		{
			this.output = output;
			// RegisterAll fills EngineLoop.SceneBuilders with every [Scene] method, so the scene
			// names used by LoadSceneAsync must match those attributes.
			EngineLoop.Reset();
			PlayerPrefs.FilePath = prefsPath;
			Scenes.RegisterAll();
		}

		public bool Quit { get { return EngineLoop.QuitRequested; } }

		/// <summary>Loads the first scene, as the player does at start.</summary>
		public void Start()
		{
			// Logged is a static event; Stop must remove this handler, or a later Host would print
			// through this one's writer too.
			EngineLoop.Logged += Print;
			UnityEngine.SceneManagement.SceneManager.LoadSceneAsync("SplashScreen");
			// Frames adds a second step if this one built the splash scene, so its scripts have
			// started before the first texts are shown.
			Frames(1);
			ShowChanges();
		}

		public void Stop()
		{
			EngineLoop.Logged -= Print;
		}

		void Print(string message)
		{
			output.WriteLine("  * " + message);
		}

		public void RunScript(TextReader input)
		{
			string line;
			// Stops at end of input or as soon as the game asks to quit, even mid-script.
			while (!Quit && (line = input.ReadLine()) != null)
				Execute(line);
		}

		/// <summary>Runs one command line; '#' starts a comment.</summary>
		public void Execute(string line)
		{
			// Cuts at any '#', even inside typed text: "type Name a#b" types "a".
			int hash = line.IndexOf('#');
			if (hash >= 0) line = line.Substring(0, hash);
			line = line.Trim();
			if (line.Length == 0) return;
			output.WriteLine("> " + line);
			string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
			try
			{
				// A trimmed non-empty line always yields at least one word, so words[0] exists;
				// too few arguments surface as IndexOutOfRangeException from args[n].
				Command(words[0], words.Skip(1).ToArray(), line);
			}
			catch (TargetInvocationException e)
			{
				// MethodInfo.Invoke (Press, and the listeners that Wire and SliderTo build) wraps
				// the game's exception, so the inner one is printed as the game's own.
				Print("exception: " + e.InnerException.GetType().Name + ": " + e.InnerException.Message);
			}
			catch (Exception e) when (e is HostError || e is FormatException || e is IndexOutOfRangeException)
			{
				// Only host errors, bad numbers and missing arguments become "?" lines; any other
				// exception leaves Execute before ShowChanges.
				output.WriteLine("  ? " + (e is IndexOutOfRangeException ? "missing argument" : e.Message));
			}
			ShowChanges();
		}

		class HostError : Exception
		{
			public HostError(string message) : base(message) { }
		}

		static float Number(string s)
		{
			// Invariant culture so "0.5" parses the same on every locale.
			return float.Parse(s, CultureInfo.InvariantCulture);
		}

		/// <summary>Runs frames, and one more where the last built a scene, so that its scripts have started.</summary>
		void Frames(int n)
		{
			for (int i = 0; i < n && !Quit; i++) EngineLoop.Step();
			// Frames(0) runs no frame, only this catch-up step if the last frame built a scene;
			// Frames(1) after a scene load runs two steps.
			if (EngineLoop.SceneBuilt && !Quit) EngineLoop.Step();
		}

		void Command(string verb, string[] args, string line)
		{
			switch (verb)
			{
				case "wait":
					// After the timed run, Frames(0) lets a scene loaded during the wait start its
					// scripts.
					EngineLoop.Run(Number(args[0]));
					Frames(0);
					break;
				case "press":
					// All words after the target form the argument: "press ClickBuyItemSkill 3"
					// passes "3", which Press turns into the int 3.
					Press(args[0], args.Length > 1 ? string.Join(" ", args.Skip(1)) : null);
					Frames(1);
					break;
				case "click":
					Click(Find(args[0]).transform.position);
					break;
				case "drag":
					Drag(Find(args[0]).transform.position, new Vector3(Number(args[1]), Number(args[2]), 0f));
					break;
				case "touch":
					// "touch X to 1 2" slides the finger to (1, 2); otherwise the second word
					// picks down, stay, up or tap (the default).
					if (args.Length > 1 && args[1] == "to") TouchTo(Find(args[0]).transform.position, new Vector3(Number(args[2]), Number(args[3]), 0f));
					else TouchOn(Find(args[0]).transform.position, args.Length > 1 ? args[1] : "tap");
					break;
				case "key":
					Key(args[0], args.Length > 1 ? args[1] : "tap", args.Length > 2 ? Number(args[2]) : 0f);
					break;
				case "slide":
					Component<Slider>(args[0]).value = Number(args[1]);
					Frames(1);
					break;
				case "type":
					// Takes the raw line after the object name, so inner spacing is kept; the
					// search starts at the first space so a name that also occurs in the verb is
					// not matched there.
					Component<InputField>(args[0]).text = line.Substring(line.IndexOf(args[0], line.IndexOf(' ')) + args[0].Length).Trim();
					Frames(1);
					break;
				case "get":
					output.WriteLine("  " + args[0] + " = " + Format(Get(args[0])));
					break;
				case "show":
					shown.Clear();
					break;
				default:
					throw new HostError("unknown command " + verb + " (wait, press, click, drag, touch, key, slide, type, get, show)");
			}
		}

		static GameObject Find(string name)
		{
			// Named errors instead of null, so a command aimed at a missing object prints "?"
			// rather than a NullReferenceException.
			return GameObject.Find(name) ?? throw new HostError("no active object named " + name);
		}

		static T Component<T>(string name) where T : class
		{
			return Find(name).GetComponent<T>() ?? throw new HostError(name + " has no " + typeof(T).Name);
		}

		void Press(string target, string argument)
		{
			if (!GameObject.Find("EventSystem")) throw new HostError("no EventSystem: the press goes nowhere");
			// "GameManager.ClickBuy" gives type "GameManager" and method "ClickBuy"; with no dot,
			// IndexOf is -1, so method is the whole target and any type matches.
			string type = target.Contains('.') ? target.Substring(0, target.IndexOf('.')) : null;
			string method = target.Substring(target.IndexOf('.') + 1);
			// Numbers become ints so they Equals the boxed int arguments that Wire stores; other
			// words stay strings.
			object arg = argument == null ? null : int.TryParse(argument, out int i) ? i : (object)argument;

			List<Scenes.Wiring> wired = Scenes.Wired.Where(w => w.Button && w.Method == method && (type == null || w.Target.GetType().Name == type)
				&& (arg == null || Equals(w.Argument, arg))).ToList();
			if (wired.Count > 0)
			{
				// If every matching button is hidden, this fails rather than calling the method
				// directly below.
				Scenes.Wiring button = wired.FirstOrDefault(w => w.Button.gameObject.activeInHierarchy)
					?? throw new HostError("the " + method + " button is not shown");
				if (!button.Button.interactable) throw new HostError(button.Button.name + " is not interactable");
				button.Button.onClick.Invoke();
				return;
			}

			// No wired button matched: calls the first enabled script on an active object that has
			// a public method of that name.
			MonoBehaviour script = EngineLoop.Objects.Where(g => g.activeInHierarchy).SelectMany(g => g.GetComponents<MonoBehaviour>())
				.FirstOrDefault(b => b.enabled && (type == null || b.GetType().Name == type) && b.GetType().GetMethod(method) != null);
			if (script == null) throw new HostError("no active script has " + target);
			MethodInfo m = script.GetType().GetMethod(method);
			ParameterInfo[] ps = m.GetParameters();
			// ChangeType converts the int or string to the first parameter's type: "0.5" becomes
			// 0.5f for a float parameter.
			m.Invoke(script, ps.Length == 0 ? null : new[] { Convert.ChangeType(arg ?? throw new HostError("missing argument"), ps[0].ParameterType, CultureInfo.InvariantCulture) });
		}

		void Click(Vector3 at)
		{
			Input.SetMouse(at, true);
			Frames(1);
			Input.SetMouse(at, false);
			Frames(1);
		}

		void Drag(Vector3 from, Vector3 to)
		{
			Input.SetMouse(from, true);
			Frames(1);
			const int steps = 10;
			for (int i = 1; i <= steps; i++)
			{
				// Ten steps at 10% each: from (0,0) to (1,0) the first held position is (0.1,0);
				// with the press and release the drag takes 12 frames.
				Input.SetMouse(Vector3.Lerp(from, to, i / (float)steps), true);
				Frames(1);
			}
			Input.SetMouse(to, false);
			Frames(1);
		}

		void TouchOn(Vector3 at, string how)
		{
			if (how == "down" || how == "tap")
			{
				Input.SetTouch(at, true);
				// A tap keeps the finger down five frames before lifting it; any word other than
				// down, stay, up or tap does nothing.
				Frames(how == "tap" ? 5 : 1);
			}
			if (how == "stay") Frames(1);
			if (how == "up" || how == "tap")
			{
				Input.SetTouch(at, false);
				Frames(1);
			}
		}

		/// <summary>The finger (put down on the object if none is down) slides to a point in ten frames and stays down.</summary>
		void TouchTo(Vector3 at, Vector3 to)
		{
			// With a finger already down, the slide starts from that finger and the object's
			// position is ignored.
			if (Input.touchCount == 0) TouchOn(at, "down");
			Vector3 from = Input.GetTouch(0).position;
			const int steps = 10;
			for (int i = 1; i <= steps; i++)
			{
				Input.SetTouch(Vector3.Lerp(from, to, i / (float)steps), true);
				Frames(1);
			}
		}

		void Key(string name, string how, float seconds)
		{
			if (!Enum.TryParse(name, true, out KeyCode key)) throw new HostError("unknown key " + name + " (A, D, S, W, Q, E, Escape)");
			if (how != "up")
			{
				Input.SetKey(key, true);
				Frames(1);
				// The hold adds seconds / FrameStep frames, rounded, after the press frame: with a
				// FrameStep of 0.02, 0.5 s adds 25 frames.
				if (how == "hold") Frames((int)Math.Round(seconds / EngineLoop.FrameStep));
			}
			// "down" leaves the key held; "up" only releases; tap and hold do both.
			if (how != "down")
			{
				Input.SetKey(key, false);
				Frames(1);
			}
		}

		/// <summary>A member of the first active script of a type: "GameManager.Money".</summary>
		public static object Get(string path)
		{
			string[] parts = path.Split('.');
			// Matches the type's short Name exactly, on the first such component found on an
			// active object.
			object value = EngineLoop.Objects.Where(g => g.activeInHierarchy).SelectMany(g => g.GetComponents<Component>())
				.FirstOrDefault(c => c.GetType().Name == parts[0]) ?? throw new HostError("no active " + parts[0]);
			foreach (string member in parts.Skip(1))
			{
				const BindingFlags flags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.FlattenHierarchy;
				// A number indexes a list: "X.Items.0" reads the first element.
				if (value is IList items && int.TryParse(member, out int index)) { value = items[index]; continue; }
				Type t = value.GetType();
				// A property wins over a field of the same name; non-public members are readable
				// too.
				PropertyInfo p = t.GetProperty(member, flags);
				FieldInfo f = p == null ? t.GetField(member, flags) : null;
				if (p == null && f == null) throw new HostError(t.Name + " has no member " + member);
				value = p != null ? p.GetValue(value) : f.GetValue(value);
				// A null stops the walk and is returned, whatever segments remain.
				if (value == null) break;
			}
			return value;
		}

		static string Format(object value)
		{
			if (value == null) return "null";
			// Checked before IEnumerable, since a string would otherwise print as a list of chars.
			if (value is string s) return s;
			if (value is IEnumerable list) return "[" + string.Join(", ", list.Cast<object>().Select(Format)) + "]";
			// Up to three decimals: 1.23456 prints "1.235", 2f prints "2".
			if (value is float f) return f.ToString("0.###", CultureInfo.InvariantCulture);
			return value.ToString();
		}

		/// <summary>Prints the animators' last triggers and the active texts that changed since they were last shown
		/// (a text hidden in between shows again).</summary>
		void ShowChanges()
		{
			foreach (Component hidden in shown.Keys.Where(c => !c.gameObject.activeInHierarchy).ToList()) shown.Remove(hidden);
			foreach (GameObject go in EngineLoop.Objects.Where(g => g.activeInHierarchy).ToList())
			{
				foreach (Component c in go.GetComponents<Component>())
				{
					if (c is Animator a && a.TriggerCount > 0 && !(triggered.TryGetValue(a, out int count) && count == a.TriggerCount))
					{
						triggered[a] = a.TriggerCount;
						output.WriteLine("  " + go.name + " ~ " + a.LastTrigger);
					}
					string text = c is Text t && t.enabled ? t.text : c is TextMesh m ? m.text : null;
					// Empty texts are neither printed nor recorded, so "a" then "" then "a" prints
					// "a" only once.
					if (string.IsNullOrEmpty(text)) continue;
					if (shown.TryGetValue(c, out string before) && before == text) continue;
					shown[c] = text;
					// Line breaks print as " / " to keep each text on one output line.
					output.WriteLine("  " + go.name + ": " + text.Replace("\r", "").Replace("\n", " / "));
				}
			}
		}
	}
}
