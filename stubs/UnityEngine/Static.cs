// Stand-in for Unity's static services (Time, Input, Screen, Debug, PlayerPrefs, Application,
// Resources, RenderSettings), the coroutine yields, the script attributes and the Android bridge.
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
	public static class Time
	{
		public static float timeScale = 1;
		/// <summary>0.02 s a frame, scaled by timeScale.</summary>
		public static float deltaTime { get; internal set; }
		public static float time { get { return (float)now; } }
		internal static double now;
	}

	public static class Input
	{
		/// <summary>Set by the host from typed tilt input.</summary>
		public static Vector3 acceleration;
	}

	public static class Screen
	{
		public static int width { get { return 1280; } }
		public static int height { get { return 720; } }
	}

	public static class Debug
	{
		public static void Log(object message) { Console.WriteLine(message); }
		public static void LogWarning(object message) { Console.WriteLine("Warning: " + message); }
		public static void LogError(object message) { Console.WriteLine("Error: " + message); }
		public static void DrawLine(Vector3 start, Vector3 end) { }
	}

	/// <summary>In memory; kept across Application.LoadLevel.</summary>
	public static class PlayerPrefs
	{
		static Dictionary<string, int> _ints = new Dictionary<string, int>();
		public static bool HasKey(string key) { return _ints.ContainsKey(key); }
		public static int GetInt(string key) { int v; _ints.TryGetValue(key, out v); return v; }
		public static void SetInt(string key, int value) { _ints[key] = value; }
	}

	public static class Application
	{
		public static int loadedLevel { get { return 0; } }
		/// <summary>The scene is built anew at the end of the frame.</summary>
		public static void LoadLevel(int index) { Host.reload = true; }
		public static void OpenURL(string url) { Console.WriteLine("Application > open URL " + url); }
	}

	public static class Resources
	{
		/// <summary>A prefab the host registered under that path, else Resources/path.xml beside the program.</summary>
		public static Object Load(string path)
		{
			GameObject prefab;
			if (Host.prefabs.TryGetValue(path, out prefab)) return prefab;
			string file = Path.Combine(AppContext.BaseDirectory, "Resources", path + ".xml");
			return File.Exists(file) ? new TextAsset { name = path, text = File.ReadAllText(file) } : null;
		}

		public static Object Load(string path, Type type)
		{
			Object o = Load(path);
			return type.IsInstanceOfType(o) ? o : null;
		}
	}

	public static class RenderSettings
	{
		public static Color ambientLight;
	}

	public class WaitForSeconds
	{
		internal float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	public class WaitForFixedUpdate { }

	public class HideInInspector : Attribute { }
	public class ExecuteInEditMode : Attribute { }
	public class AddComponentMenu : Attribute { public AddComponentMenu(string menuName) { } }

	public class RequireComponent : Attribute
	{
		internal Type[] types;
		public RequireComponent(Type type, Type type2 = null, Type type3 = null) { types = new[] { type, type2, type3 }; }
	}

	public class RangeAttribute : Attribute
	{
		public readonly float min, max;
		public RangeAttribute(float min, float max) { this.min = min; this.max = max; }
	}

	/// <summary>Android bridge; no Java runs here, calls are printed.</summary>
	public class AndroidJavaObject
	{
		readonly string _className;
		public AndroidJavaObject(string className, params object[] args) { _className = className; }

		public void Call(string methodName, params object[] args)
		{
			Console.WriteLine("AndroidJavaObject > " + _className + "." + methodName + "(" + string.Join(", ", Array.ConvertAll(args, a => a is string ? "\"" + a + "\"" : a)) + ")");
		}

		public T GetStatic<T>(string fieldName)
		{
			return typeof(T) == typeof(AndroidJavaObject) ? (T)(object)new AndroidJavaObject(_className + "." + fieldName) : default(T);
		}

		public override string ToString() { return _className; }
	}

	public class AndroidJavaClass : AndroidJavaObject
	{
		public AndroidJavaClass(string className) : base(className) { }
	}
}
