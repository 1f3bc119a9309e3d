/*
 * Describes the game design as an XML tree read with XmlSerializer. A GameDesign root holds
 * Operations, each Operation holds Missions, and each Mission holds Tasks. Each level has a
 * GetStats method that calls down the tree to build an indented text summary for logging.
 */
using UnityEngine;
using System.Xml.Serialization;

[XmlRoot("GameDesign")]
public class GameDesignData 
{
	
	[XmlArray("Operations")]
	[XmlArrayItem("Operation")]
	public OperationData[] operations;
	

	public string GetStats() {
		
		// Expects operations to be filled; a null array would throw at Length.
		string s = "Operations: " + operations.Length + "\n";
		
		foreach (var o in operations) {
			s += "\t" + o.GetStats() + "\n";
		}
		
		return s;
	}
	
}


public class OperationData {
	
	[XmlAttribute("id")]
	public string operationId;
	
	[XmlArray("Missions")]
	[XmlArrayItem("Mission")]
	
	public MissionData[] missions;
	
	public string GetStats() {
		
		string s = "Operation \"" + operationId + "\", Missions: " + missions.Length + "\n";
		
		foreach (var m in missions) {
			// No newline is added here because MissionData.GetStats already ends its text with
			// one.
			s += "\t" + m.GetStats() ;
		}

		return s;
	}
}


public class MissionData {
	
	[XmlAttribute("id")]
	public string missionId;
	
	public string name;
	public string desc;
	
	public string hint = string.Empty;
	public int totalPoints;
	
	public int timer;
	
	
	[XmlArray("Tasks")]
	[XmlArrayItem("Task")]
	public TaskData[] tasks;
	
	public string GetStats() {
		string s = "Mission \"" + missionId + "\", Tasks: " + tasks.Length + "\n";
		foreach (var t in tasks) {
			s += "\t" + t.GetStats() + "\n";
		}
		return s;
	}

}

public class TaskData {
	
	[XmlAttribute("idx")]
	public int idx;
	
	public string name;
	
	public string hint = string.Empty;
	
	public int points;
	
	public bool optional = false;
	
	public string GetStats() {
		return "Task #" + idx + " \"" + name + "\", " + points + " pts" + (optional ? ", optional" : string.Empty);
	}
}
