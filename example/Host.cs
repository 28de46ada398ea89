// The console host: it does the engine's part for the game's scripts through the stand-in of stubs/.
// It makes the objects a scene would hold, runs the frames, takes the player's input and prints
// what the screen shows. Do takes one command line and returns what it prints.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Text;
using UnityEngine;
using Object = UnityEngine.Object;

public class Host
{
	/// <summary>
	/// Seconds per frame, used both as Time.deltaTime and to turn a run's seconds into a frame
	/// count; for example, "run 1" gives 1 / 0.02 = 50 frames.
	/// </summary>
	public const float Step = 0.02f;
	/// <summary>
	/// DeclaredOnly makes each lookup see one type's own members, so Call and Member walk the base
	/// types themselves and the most derived declaration wins.
	/// </summary>
	const BindingFlags Members = BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Static | BindingFlags.DeclaredOnly;

	readonly List<GameObject> scene = new List<GameObject>();
	/// <summary>
	/// Scripts that have had Start; it is emptied with the scene when a level loads, so Start is
	/// never called twice on one script while it stays in the scene.
	/// </summary>
	readonly HashSet<MonoBehaviour> started = new HashSet<MonoBehaviour>();
	/// <summary>
	/// Put back before each script's OnGUI, so a skin or colour that one script sets does not reach
	/// the next script's drawing.
	/// </summary>
	readonly GUISkin defaultSkin = new GUISkin();

	public bool Quit { get { return Application.quitting; } }

	// a new run of the game
	public Host()
	{
		// The engine classes keep their state in statics that outlive a Host, so each new run
		// clears the saved values, held buttons, keys, click, drawn items and events left by an
		// earlier one.
		PlayerPrefs.DeleteAll();
		Input.buttonsHeld.Clear();
		Input.keysDown.Clear();
		GUI.click = null;
		GUI.drawn.Clear();
		Application.events.Clear();
		Application.levelToLoad = null;
		Application.quitting = false;
		Screen.width = 1000;
		Screen.height = 500;
		Time.deltaTime = Step;
	}

	public string Do(string line)
	{
		// At most three parts, so the last keeps its spaces: "set Menu.title Hello world" sets
		// "Hello world", and "add Menu My Menu" names the object "My Menu".
		string[] w = line.Trim().Split(new[] { ' ' }, 3, StringSplitOptions.RemoveEmptyEntries);
		if(w.Length == 0) return "";
		try
		{
			// A lone word other than run picks no case and falls through to the help text, so
			// "get" alone prints the commands instead of failing on w[1].
			switch(w.Length > 1 || w[0] == "run" ? w[0] : "")
			{
			case "add":
				// The name is looked up in the game's own assembly and must be the full type name,
				// namespace included.
				Type type = typeof(Menu).Assembly.GetType(w[1]);
				if(type == null || !typeof(MonoBehaviour).IsAssignableFrom(type)) return "unknown script " + w[1] + "\n";
				return "added " + Add(type, w.Length > 2 ? w[2] : w[1]).name + "\n";
			case "set":
				string[] path = w[1].Split('.');
				// Resolving all but the last part gives the member's owner; for "Menu.volume" that
				// is the first live script on the object named Menu.
				object owner = Resolve(path, path.Length - 1);
				MemberInfo member = Member(owner, path[path.Length - 1]);
				// With no value the empty string is parsed: a string member becomes "", and any
				// other type makes Parse throw, which the catch turns into an error line.
				object value = Parse(w.Length > 2 ? w[2] : "", TypeOf(member));
				if(member is FieldInfo) ((FieldInfo)member).SetValue(owner, value);
				else ((PropertyInfo)member).SetValue(owner, value);
				return w[1] + " = " + Show(value) + "\n";
			case "get":
				string[] parts = w[1].Split('.');
				return w[1] + " = " + Show(Resolve(parts, parts.Length)) + "\n";
			case "hold":
				Input.buttonsHeld.Add(w[1]);
				return "";
			case "release":
				Input.buttonsHeld.Remove(w[1]);
				return "";
			case "key":
				Input.keysDown.Add((KeyCode)Enum.Parse(typeof(KeyCode), w[1], true));
				return "";
			case "click":
				// With only X given, reading w[2] throws and the catch returns the message as an
				// error line.
				GUI.click = new Vector3(Number(w[1]), Number(w[2]), 0);
				return "";
			case "enter":
			case "exit":
				// GetComponents skips destroyed scripts but not disabled ones, and Call finds only
				// a parameterless handler.
				foreach(MonoBehaviour script in Find(w[1]).GetComponents(typeof(MonoBehaviour)))
				{
					Call(script, w[0] == "enter" ? "OnTriggerEnter" : "OnTriggerExit");
				}
				return "";
			case "run":
				return Run(w.Length > 1 ? Number(w[1]) : 0);
			}
			return "commands: add SCRIPT [NAME], set PATH VALUE, get PATH, hold BUTTON, release BUTTON, key KEY, click X Y, enter NAME, exit NAME, run [SECONDS]\n";
		}
		catch(Exception e)
		{
			while(e.InnerException != null) e = e.InnerException;
			return "error: " + e.Message + "\n";
		}
	}

	// frames of a fixed small time step, then what the screen shows and what happened
	string Run(float seconds)
	{
		// Rounded to whole frames, with at least one: "run" or "run 0" still plays a single frame,
		// and "run 0.5" plays 25.
		int frames = Math.Max(1, (int)Math.Round(seconds / Step));
		// Stops as soon as a level load or quit is asked for, so no further frames run on a scene
		// that is about to go.
		for(int i = 0; i < frames && Application.levelToLoad == null && !Application.quitting; i++)
		{
			Frame();
		}
		StringBuilder shown = new StringBuilder();
		// drawn holds only the last frame's GUI because Frame clears it, while events gather over
		// every frame of the run and are cleared right after printing.
		foreach(string item in GUI.drawn.Concat(Application.events)) shown.Append(item).Append('\n');
		Application.events.Clear();
		if(Application.levelToLoad != null)
		{
			// No objects are made for the new level: the scene is emptied, and later add commands
			// build it again.
			shown.Append("level " + Application.levelToLoad + " came: the scene is empty\n");
			scene.Clear();
			started.Clear();
			Application.levelToLoad = null;
		}
		return shown.Length > 0 ? shown.ToString() : "(nothing shown)\n";
	}

	void Frame()
	{
		GUI.drawn.Clear();
		// The list is taken once, so a script added while this frame runs gets its first calls in
		// the next frame.
		List<MonoBehaviour> scripts = scene.SelectMany(go => go.GetComponents(typeof(MonoBehaviour))).Cast<MonoBehaviour>().ToList();
		foreach(MonoBehaviour script in scripts)
		{
			// Every due Start in the frame runs before any Update; a script disabled at first gets
			// its Start in the first frame it is live.
			if(Live(script) && started.Add(script)) Call(script, "Start");
		}
		foreach(MonoBehaviour script in scripts)
		{
			// Live is checked again in each pass, so a script that an earlier call destroyed or
			// disabled is skipped.
			if(Live(script)) Call(script, "Update");
		}
		foreach(MonoBehaviour script in scripts)
		{
			if(!Live(script)) continue;
			GUI.color = new Color(1, 1, 1, 1);
			GUI.skin = defaultSkin;
			Call(script, "OnGUI");
		}
		// A click or key press lasts one frame: only the first frame of the following run sees it.
		GUI.click = null;
		Input.keysDown.Clear();
	}

	// destroying an object destroys its scripts
	static bool Live(MonoBehaviour script)
	{
		// The implicit bool is false for null and for a destroyed object.
		return script && script.enabled;
	}

	static void Call(MonoBehaviour script, string name)
	{
		// Stops before MonoBehaviour and finds only parameterless methods, public or private; when
		// none is found, nothing is called.
		for(Type t = script.GetType(); t != typeof(MonoBehaviour); t = t.BaseType)
		{
			MethodInfo method = t.GetMethod(name, Members, null, Type.EmptyTypes, null);
			if(method != null)
			{
				method.Invoke(script, null);
				return;
			}
		}
	}

	// a new object with the script, its fields filled as a scene would, then Awake
	MonoBehaviour Add(Type type, string name)
	{
		GameObject go = new GameObject(name);
		scene.Add(go);
		MonoBehaviour script = (MonoBehaviour)go.AddComponent(type);
		// Mimics references a scene would fill in: a public object field left null gets a new
		// object, and a null array field stays null.
		foreach(FieldInfo field in type.GetFields(BindingFlags.Public | BindingFlags.Instance))
		{
			Type fieldType = field.FieldType;
			Array items = field.GetValue(script) as Array;
			if(items != null && typeof(Object).IsAssignableFrom(fieldType.GetElementType()))
			{
				for(int i = 0; i < items.Length; i++)
				{
					// Only the existing null elements of an array are filled, named like
					// "clips[0]".
					if(items.GetValue(i) == null) items.SetValue(Make(fieldType.GetElementType(), field.Name + "[" + i + "]"), i);
				}
			}
			else if(typeof(Object).IsAssignableFrom(fieldType) && field.GetValue(script) == null)
			{
				field.SetValue(script, Make(fieldType, field.Name));
			}
		}
		Call(script, "Awake");
		return script;
	}

	object Make(Type type, string name)
	{
		if(typeof(MonoBehaviour).IsAssignableFrom(type))
		{
			// Reuses the first live script of that type; otherwise Add makes one and fills its
			// fields too. Two scripts that refer to each other do not loop, because the first is
			// already in the scene when its fields are filled.
			return scene.Select(go => go.GetComponent(type)).FirstOrDefault(c => c) ?? Add(type, type.Name);
		}
		if(type == typeof(GameObject) || typeof(Component).IsAssignableFrom(type))
		{
			GameObject go = new GameObject(name);
			scene.Add(go);
			if(type == typeof(GameObject)) return go;
			// Every GameObject already has a Transform, so a Transform field gets that one instead
			// of a second.
			return go.GetComponent(type) ?? go.AddComponent(type);
		}
		// Other objects such as textures, clips and materials come from a parameterless
		// constructor and are not put in the scene.
		Object asset = (Object)Activator.CreateInstance(type);
		asset.name = name;
		return asset;
	}

	GameObject Find(string name)
	{
		// Destroyed objects are skipped; among repeated names the first one added wins.
		GameObject found = scene.FirstOrDefault(go => go && go.name == name);
		if(found == null) throw new ArgumentException("no object " + name);
		return found;
	}

	// an object's name, then members (fields or properties, public or not)
	object Resolve(string[] path, int count)
	{
		GameObject go = Find(path[0]);
		// A path starts at the object's first live script, or at the GameObject when it has none;
		// "get Menu" therefore shows that script's name.
		object value = (object)go.GetComponent(typeof(MonoBehaviour)) ?? go;
		for(int i = 1; i < count; i++)
		{
			MemberInfo member = Member(value, path[i]);
			// A null along the way makes the next Member call throw "no member".
			value = member is FieldInfo ? ((FieldInfo)member).GetValue(value) : ((PropertyInfo)member).GetValue(value);
		}
		return value;
	}

	static MemberInfo Member(object owner, string name)
	{
		for(Type t = owner == null ? null : owner.GetType(); t != null; t = t.BaseType)
		{
			MemberInfo[] found = t.GetMember(name, MemberTypes.Field | MemberTypes.Property, Members);
			if(found.Length > 0) return found[0];
		}
		throw new ArgumentException("no member " + name);
	}

	static Type TypeOf(MemberInfo member)
	{
		return member is FieldInfo ? ((FieldInfo)member).FieldType : ((PropertyInfo)member).PropertyType;
	}

	object Parse(string text, Type type)
	{
		if(type == typeof(int)) return int.Parse(text, CultureInfo.InvariantCulture);
		if(type == typeof(float)) return Number(text);
		if(type == typeof(bool)) return bool.Parse(text);
		if(type == typeof(string)) return text;
		if(type == typeof(Vector3))
		{
			string[] xyz = text.Split(',');
			// Expects "x,y,z"; fewer than three parts throws and becomes an error line.
			return new Vector3(Number(xyz[0]), Number(xyz[1]), Number(xyz[2]));
		}
		if(typeof(Object).IsAssignableFrom(type))
		{
			GameObject go = Find(text);
			// Object members are set by object name: the GameObject itself, or its first live
			// component of the member's type.
			object found = type == typeof(GameObject) ? go : go.GetComponent(type);
			if(found == null) throw new ArgumentException(text + " has no " + type.Name);
			return found;
		}
		throw new ArgumentException("cannot set a " + type.Name);
	}

	static float Number(string text)
	{
		return float.Parse(text, CultureInfo.InvariantCulture);
	}

	static string Show(object value)
	{
		if(value == null) return "null";
		if(value is Object) return ((Object)value).name;
		// Up to three decimals, without trailing zeros: 0.12345 shows as 0.123 and 2 as 2.
		if(value is float) return ((float)value).ToString("0.###", CultureInfo.InvariantCulture);
		if(value is bool) return (bool)value ? "true" : "false";
		if(value is Vector3)
		{
			Vector3 v = (Vector3)value;
			return Show(v.x) + "," + Show(v.y) + "," + Show(v.z);
		}
		if(value is Rect)
		{
			Rect r = (Rect)value;
			return Show(r.x) + "," + Show(r.y) + "," + Show(r.width) + "," + Show(r.height);
		}
		if(value is Color)
		{
			Color c = (Color)value;
			return Show(c.r) + "," + Show(c.g) + "," + Show(c.b) + "," + Show(c.a);
		}
		return value.ToString();
	}
}
