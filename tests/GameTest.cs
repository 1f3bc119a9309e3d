// Starts the game as the start does (Program.Start), plays it with the start's typed commands,
// and keeps what it prints. The engine is one static world, so tests run one at a time.
using System;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public abstract class GameTest : IDisposable
{
	readonly TextWriter _console = Console.Out;
	readonly StringWriter _output = new StringWriter();

	protected GameTest()
	{
		Console.SetOut(_output);
		Time.timeScale = 1;
		Input.acceleration = Vector3.zero;
	}

	public void Dispose() { Console.SetOut(_console); }

	protected string Log { get { return _output.ToString(); } }

	protected void Start(bool free = false) { Program.Start(free); }

	protected void Do(params string[] commands)
	{
		foreach (string command in commands) Program.Execute(command);
	}

	protected static GameObject Active(string path) { return Host.Find(path); }

	protected static string Text(string path) { return Host.Find(path).GetComponent<UILabel>().text; }

	/// <summary>From the title to the HUD of the mission at that list index, its hint overlay closed.</summary>
	protected void Fly(int mission, bool free = false)
	{
		Start(free);
		Do("click Play", "click Missions", "click Mission Button #" + mission + "/Normal", "click Start", "wait 2.1");
		if (Active("HintOverlay") != null) Do("click HintOverlay");
	}

	/// <summary>From the end of a mission through its result screen's Replay to the HUD again.</summary>
	protected void Replay()
	{
		Do("wait 5.2", "click Replay", "wait 2.1");
		if (Active("HintOverlay") != null) Do("click HintOverlay");
	}

	protected static Player Plane { get { return GameRoot.Player; } }

	protected static bool Succeeded { get { return GameRoot.Missions.isComplete && !GameRoot.Missions.isFailed; } }

	/// <summary>Plays on, a frame at a time, until the condition holds; fails after that many seconds.</summary>
	protected void Until(Func<bool> condition, float seconds = 60)
	{
		for (int frames = (int)(seconds * 50); !condition(); frames--) {
			Assert.True(frames > 0, "still waiting after " + seconds + " s");
			Do("wait 0.02");
		}
	}

	/// <summary>Nose down until the drone meets the ground.</summary>
	protected void Dive()
	{
		Do("press ElevatorUp");
		Until(() => Plane.isCrashed);
		Do("release ElevatorUp");
	}

	/// <summary>Full throttle, nose up until the drone is well off the runway, then level.</summary>
	protected void TakeOff()
	{
		Do("slide Throttle 1", "wait 4", "press ElevatorDown", "wait 1", "release ElevatorDown", "wait 1");
		if (Active("HintOverlay") != null) Do("click HintOverlay");
		Do("press ElevatorUp", "wait 1", "release ElevatorUp", "wait 1");
	}
}
