/*
 * Shows the latest message of each debug category in a GUIText, through static Log calls that go
 * to the last instance that woke. Each call overwrites its category's entry and rebuilds the whole
 * text, one line per category. Log does nothing until an instance exists.
 */
using UnityEngine;
using System.Collections;

public class DebugHUD : MonoBehaviour
{
	GUIText _output;
	
	static DebugHUD _instance;
	Hashtable _debugCategories;
	
	void Awake()
	{
		_instance = this;
		_output = GetComponent<GUIText>();
		_debugCategories = new Hashtable();
		
		if (_output == null)
		{
			Debug.LogError("DebugHUD > GuiText component not found");
			gameObject.SetActive(false);
		}
	}
	
	public static void Log(string text)
	{
		Log("general", text);
	}
	
	public static void Log(string category, string text)
	{
		if(_instance == null) return;
		_instance._debugCategories[category] = text;
		
		string debugOutput = string.Empty;
		foreach(string s in _instance._debugCategories.Values)
		{
			debugOutput = debugOutput + s + "\n";
		}
		
		_instance._output.text = debugOutput;
	}
}
