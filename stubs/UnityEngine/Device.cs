// Stand-in for the Unity engine's device and service classes (UnityEngine): Time, Application,
// PlayerPrefs, Input, Debug and the Android Java bridge, which records the objects and calls.
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
	public static class Time
	{
		public static float deltaTime;
		/// <summary>
		/// Unity's Time.time and Time.deltaTime are read-only; here they are plain fields that
		/// EngineHost.Frame writes and any script could overwrite.
		/// </summary>
		public static float time;
		public static float fixedDeltaTime = 0.02f;
		public static float timeScale = 1f;
	}

	public static class Application
	{
		public static bool quitRequested;

		public static string persistentDataPath
		{
			get
			{
				string path = Path.Combine(Path.GetTempPath(), "unity-persistent-data");
				Directory.CreateDirectory(path);
				return path;
			}
		}

		public static void OpenURL(string url) => EngineHost.Print("Application.OpenURL: " + url);

		/// <summary>
		/// This only sets quitRequested and prints a line, whereas Unity's Application.Quit ends
		/// the player.
		/// </summary>
		public static void Quit()
		{
			quitRequested = true;
			EngineHost.Print("Application.Quit");
		}
	}

	/// <summary>Kept in memory for the run, across scene loads.</summary>
	public static class PlayerPrefs
	{
		static readonly Dictionary<string, object> values = new Dictionary<string, object>();

		public static string GetString(string key) => values.TryGetValue(key, out object v) && v is string s ? s : "";
		public static int GetInt(string key) => values.TryGetValue(key, out object v) && v is int i ? i : 0;
		public static void SetString(string key, string value) => values[key] = value;
		public static void SetInt(string key, int value) => values[key] = value;
		public static void DeleteAll() => values.Clear();
	}

	public enum KeyCode { None = 0, Escape = 27 }

	public static class Input
	{
		static readonly HashSet<KeyCode> pressed = new HashSet<KeyCode>();
		static readonly HashSet<KeyCode> down = new HashSet<KeyCode>();

		internal static void Press(KeyCode key) => pressed.Add(key);

		internal static void BeginFrame()
		{
			down.UnionWith(pressed);
			pressed.Clear();
		}

		internal static void EndFrame() => down.Clear();

		/// <summary>True during the frame after the host pressed the key.</summary>
		public static bool GetKeyDown(KeyCode key) => down.Contains(key);
	}

	public static class Debug
	{
		public static void Log(object message) => EngineHost.Print(message?.ToString() ?? "Null");
		public static void LogError(object message) => EngineHost.Print("Error: " + message);
		public static void DrawLine(Vector3 start, Vector3 end) { }
		public static void DrawRay(Vector3 start, Vector3 dir, Color color, float duration) { }
		/// <summary>Pauses the editor; a player build has no editor to pause.</summary>
		public static void Break() { }
	}

	/// <summary>A Java object on the device: records its class, its fields and the calls it got.</summary>
	public class AndroidJavaObject
	{
		public readonly string className;
		public readonly Dictionary<string, object> extras = new Dictionary<string, object>();
		public string action, type, data;
		public AndroidJavaObject wrapped;

		/// <summary>
		/// The constructor arguments are ignored here, unlike Unity, which passes them to the Java
		/// constructor.
		/// </summary>
		public AndroidJavaObject(string className, params object[] args) { this.className = className; }

		public T Call<T>(string methodName, params object[] args)
		{
			Call(methodName, args);
			// This returns the object itself cast to T, not the Java method's result that Unity's
			// Call<T> returns.
			return (T)(object)this;
		}

		public void Call(string methodName, params object[] args)
		{
			if (methodName == "setAction") action = (string)args[0];
			if (methodName == "setType") type = (string)args[0];
			if (methodName == "putExtra") extras[(string)args[0]] = args[1];
			if (methodName == "startActivity")
			{
				AndroidJavaObject intent = (AndroidJavaObject)args[0];
				AndroidJavaObject shared = intent.wrapped ?? intent;
				EngineHost.Print("startActivity: " + intent.action + " type=" + shared.type + " action=" + shared.action + string.Concat(
					shared.extras.Select(e => " " + e.Key.Split('.').Last() + "=" + (e.Value is AndroidJavaObject j ? j.data : e.Value))));
			}
		}
	}

	public class AndroidJavaClass : AndroidJavaObject
	{
		public AndroidJavaClass(string className) : base(className) { }

		public T GetStatic<T>(string fieldName)
		{
			object value = fieldName == "currentActivity" ? new AndroidJavaObject("android.app.Activity")
				: fieldName.StartsWith("ACTION_") ? "android.intent.action." + fieldName.Substring(7)
				: "android.intent.extra." + fieldName.Substring(6);
			return (T)value;
		}

		public T CallStatic<T>(string methodName, params object[] args)
		{
			object result = methodName == "parse" ? new AndroidJavaObject("android.net.Uri") { data = (string)args[0] }
				: new AndroidJavaObject("android.content.Intent") { action = "android.intent.action.CHOOSER", wrapped = (AndroidJavaObject)args[0] };
			return (T)result;
		}
	}
}
