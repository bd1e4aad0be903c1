using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using Firebase.Messaging;
using UnityEngine;

/// <summary>
/// The host's part: takes one typed command a line (the player's taps, keys and touches, the
/// physics messages and the push server) and runs a frame after it.
/// </summary>
public static class Host
{
	public const string Help = "commands: call TYPE.METHOD [ARG] | key KEYCODE | trigger A B [TAG] | exit A B | collide A B [TAG] | wait SECONDS | token TEXT | message FROM KEY=VALUE... | show PATH | quit";

	/// <summary>Runs one command; false once the run is over.</summary>
	public static bool Execute(string line)
	{
		string[] words = line.Trim().Split(' ', StringSplitOptions.RemoveEmptyEntries);
		if (words.Length == 0 || words[0].StartsWith("#"))
			return true;
		string arg = words.Length > 1 ? words[1] : null;
		switch (words[0])
		{
			case "quit":
				return false;
			case "wait":
				EngineHost.Run(float.Parse(arg, CultureInfo.InvariantCulture));
				return !Application.quitRequested;
			case "call":
				Call(arg, string.Join(" ", words.Skip(2)));
				break;
			case "key":
				EngineHost.PressKey(Enum.Parse<KeyCode>(arg));
				break;
			case "trigger":
			case "exit":
			case "collide":
				Touch(words[0], arg, words[2], words.Length > 3 ? words[3] : "Untagged");
				break;
			case "token":
				FirebaseMessaging.SendToken(arg);
				break;
			case "message":
				FirebaseMessaging.Send(new FirebaseMessage { From = arg, Data = words.Skip(2).Select(w => w.Split('=', 2)).ToDictionary(kv => kv[0], kv => kv[1]) });
				break;
			case "show":
				EngineHost.Print(arg + " = " + Show(arg));
				break;
			default:
				EngineHost.Print(Help);
				return true;
		}
		// A scene loaded at the end of the frame starts its scripts in the next one.
		int loads = EngineHost.ScenesLoaded;
		EngineHost.Frame();
		if (loads != EngineHost.ScenesLoaded)
			EngineHost.Frame();
		return !Application.quitRequested;
	}

	static GameObject Named(string name) =>
		EngineHost.Objects.Where(o => o.name == name).OrderBy(o => o.activeInHierarchy ? 0 : 1).FirstOrDefault();

	static Component OfType(string typeName) =>
		EngineHost.Objects.OrderBy(o => o.activeInHierarchy ? 0 : 1).SelectMany(o => o.GetComponents(typeof(Component))).FirstOrDefault(c => c.GetType().Name == typeName);

	/// <summary>What a UI button's click does: calls the method on the scene's component.</summary>
	static void Call(string path, string arg)
	{
		int dot = path.LastIndexOf('.');
		Component target = OfType(path.Substring(0, dot));
		MethodInfo method = target?.GetType().GetMethod(path.Substring(dot + 1), BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
		if (method == null)
		{
			EngineHost.Print("no such method in the scene: " + path);
			return;
		}
		object[] args = method.GetParameters().Select(p => Parse(arg, p.ParameterType)).ToArray();
		try { method.Invoke(target, args); }
		catch (TargetInvocationException e) { EngineHost.Print(e.InnerException.GetType().Name + ": " + e.InnerException.Message); }
	}

	static object Parse(string text, Type type)
	{
		if (type == typeof(Vector3))
		{
			float[] v = text.Split(',').Select(s => float.Parse(s, CultureInfo.InvariantCulture)).ToArray();
			return new Vector3(v[0], v[1], v[2]);
		}
		if (typeof(Component).IsAssignableFrom(type))
			return Named(text).GetComponent(type);
		return type.IsEnum ? Enum.Parse(type, text) : Convert.ChangeType(text, type, CultureInfo.InvariantCulture);
	}

	/// <summary>
	/// Object A meets object B and both get the message. Where the scene has no object B, a collider
	/// of that name and tag stands in for it at A's position. An inactive object or a disabled
	/// collider meets nothing.
	/// </summary>
	static void Touch(string kind, string a, string b, string tag)
	{
		GameObject first = Named(a), second = Named(b);
		if (first == null)
		{
			EngineHost.Print("no object named " + a);
			return;
		}
		if (second == null)
		{
			second = new GameObject(b) { tag = tag };
			second.transform.position = first.transform.position;
		}
		Collider2D one = first.GetComponent<Collider2D>() ?? first.AddComponent<BoxCollider2D>();
		Collider2D two = second.GetComponent<Collider2D>() ?? second.AddComponent<BoxCollider2D>();
		if (!first.activeInHierarchy || !second.activeInHierarchy || !one.enabled || !two.enabled)
		{
			EngineHost.Print(a + " and " + b + " don't meet: one is inactive or its collider is off");
			return;
		}
		if (kind == "collide")
		{
			first.SendMessage("OnCollisionEnter2D", Collision(two, one));
			second.SendMessage("OnCollisionEnter2D", Collision(one, two));
		}
		else
		{
			string message = kind == "trigger" ? "OnTriggerEnter2D" : "OnTriggerExit2D";
			first.SendMessage(message, two);
			second.SendMessage(message, one);
		}
	}

	static Collision2D Collision(Collider2D other, Collider2D self)
	{
		Vector2 normal = (Vector2)(self.transform.position - other.transform.position);
		normal = normal.magnitude > 0 ? normal / normal.magnitude : Vector2.up;
		return new Collision2D { collider = other, contacts = new[] { new ContactPoint2D { point = other.transform.position, normal = normal } } };
	}

	/// <summary>
	/// Reads a value: a component type or an object name, then fields or properties (on an object,
	/// a component type name picks its component).
	/// </summary>
	public static string Show(string path)
	{
		string[] parts = path.Split('.');
		object value = (object)OfType(parts[0]) ?? Named(parts[0]);
		foreach (string member in parts.Skip(1))
		{
			if (value == null)
				return "null";
			Type t = value.GetType();
			const BindingFlags any = BindingFlags.Instance | BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic;
			FieldInfo f = t.GetField(member, any);
			PropertyInfo p = f == null ? t.GetProperty(member, any) : null;
			value = f != null ? f.GetValue(value) : p != null ? p.GetValue(value)
				: value is GameObject go ? go.GetComponents(typeof(Component)).FirstOrDefault(c => c.GetType().Name == member) : "no member " + member;
		}
		return value is UnityEngine.Object o ? (o ? o.name : "null") : value is System.Collections.ICollection c ? c.Count + " items" : value?.ToString() ?? "null";
	}
}
