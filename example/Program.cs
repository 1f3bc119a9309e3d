// The start: builds the scene (Scene.Build), runs its first frame, then takes one command a line
// from standard input (listed in README.md) and prints every Debug line as it comes.
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;

public static class Program
{
	public static void Main(string[] args)
	{
		Start(args.Contains("--free"));
		string line;
		while ((line = Console.ReadLine()) != null) {
			if (Console.IsInputRedirected) Console.WriteLine("> " + line);
			Execute(line);
		}
	}

	/// <summary>The free edition (ads, locks) with free; otherwise GameRoot keeps its default.</summary>
	public static void Start(bool free)
	{
		Host.Load(() => Scene.Build(free));
		Host.Frame();
	}

	/// <summary>A tap, slide, tilt or app switch happens within a frame, so one frame runs after it.</summary>
	public static void Execute(string line)
	{
		string command = line.Trim().Split(' ')[0];
		string rest = line.Trim().Substring(command.Length).Trim();
		string[] words = rest.Split(' ');
		switch (command) {
			case "click": Send(rest, "OnClick", null); break;
			case "press": Send(rest, "OnPress", true); break;
			case "release": Send(rest, "OnPress", false); break;
			case "slide":
				GameObject slider = Find(rest.Substring(0, rest.LastIndexOf(' ')));
				if (slider != null) slider.GetComponent<UISlider>().sliderValue = Number(words.Last());
				break;
			case "tilt": Input.acceleration = new Vector3(Number(words[0]), Number(words[1]), Number(words[2])); break;
			case "wait": Host.Run(Number(rest)); break;
			case "away": Host.Broadcast("OnApplicationPause", true); break;
			case "back": Host.Broadcast("OnApplicationPause", false); break;
			case "show": Show(); break;
			case "": break;
			default: Console.WriteLine("unknown command: " + command); return;
		}
		if (command != "wait" && command != "show" && command != "") Host.Frame();
	}

	static float Number(string text) { return float.Parse(text, CultureInfo.InvariantCulture); }

	static GameObject Find(string name)
	{
		GameObject go = Host.Find(name);
		if (go == null) Console.WriteLine("no active object " + name);
		return go;
	}

	static void Send(string name, string message, object value)
	{
		GameObject go = Find(name);
		if (go != null) go.SendMessage(message, value);
	}

	/// <summary>Active panels, the text of every active label, the main camera.</summary>
	static void Show()
	{
		var active = Host.Objects.Where(go => go.activeInHierarchy).ToArray();
		Console.WriteLine("panels: " + string.Join(", ", active.Where(go => go.GetComponent<UIPanel>() != null).Select(go => go.name)));
		foreach (GameObject go in active) {
			string name = (go.transform.parent == null ? "" : go.transform.parent.name + "/") + go.name;
			UILabel label = go.GetComponent<UILabel>();
			GUIText text = go.GetComponent<GUIText>();
			if (label != null) Console.WriteLine(name + ": " + label.text.Replace("\n", " / "));
			if (text != null) Console.WriteLine(name + ": " + text.text.Trim().Replace("\n", " / "));
		}
		Camera main = Camera.main;
		Console.WriteLine("camera: " + (main == null ? "none" : main.name));
	}
}
