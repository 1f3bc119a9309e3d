// The rules the jobs rest on: task order and failure, groups, landing, crash radii, success before
// timeout, m:ss, input modes and brakes, the game design file.
using UnityEngine;
using Xunit;

/// <summary>
/// Checks the rules the mission flows rest on, either by flying or by building objects directly:
/// tasks ordered by index, crash and timeout failures, landing only at the airport, the radius of
/// crash tasks, success on the frame time runs out, the m:ss timer, button and tilt steering with
/// brakes at low throttle, and reading of the game design data.
/// </summary>
public class RuleTests : GameTest
{
	[Fact]
	public void TasksRunInIndexOrderAndAFailedCurrentTaskFailsTheMission()
	{
		Start();
		GameObject mission = new GameObject("mission");
		new GameObject("second").AddComponent<LandTask>().index = 1;
		new GameObject("first").AddComponent<TakeoffTask>().index = 0;
		// The children are parented second before first, so MissionBase must sort by index rather
		// than keep child order.
		Host.Find("second").transform.parent = mission.transform;
		Host.Find("first").transform.parent = mission.transform;
		Assert.Equal(new[] { 0, 1 }, System.Array.ConvertAll(mission.AddComponent<MissionBase>().tasks, t => t.index));

		// Crashing after take-off in mission index 1 fails the current task and with it the whole
		// mission.
		Fly(1);
		TakeOff();
		Dive();
		Do("wait 0.02");
		Assert.True(GameRoot.Missions.isFailed);
		Assert.Equal(MissionFailReason.PlaneCrashed, GameRoot.Missions.failReason);
	}

	[Fact]
	public void AnyFailedChildFailsTheGroup()
	{
		Fly(7);
		TakeOff();
		Dive();
		Do("wait 0.02");
		Assert.True(GameRoot.Missions.isFailed);
	}

	[Fact]
	public void LandingAwayFromTheAirportFails()
	{
		Fly(0);
		TakeOff();
		// Past z 1400 the drone is away from the runway, so landing there fails the primary task
		// instead of completing it.
		Until(() => Plane.position.z > 1400);
		Do("press ElevatorUp");
		Until(() => GameRoot.Missions.isComplete);
		Assert.True(GameRoot.Missions.isFailed);
		Assert.Equal(MissionFailReason.PrimaryTaskFailed, GameRoot.Missions.failReason);
	}

	[Fact]
	public void CrashAndNukeTasksFailOnTheWrongSideOfTheirRadius()
	{
		// Mission index 5 succeeds when it crashes soon after the start, but fails once it is past
		// z 1300.
		Fly(5);
		Until(() => Plane.position.z > 1300);
		Dive();
		Do("wait 0.02");
		Assert.True(GameRoot.Missions.isFailed);

		// Mission index 6 fails when it dives at once, well short of the z 700 that a successful
		// dive needs.
		Fly(6);
		Dive();
		Do("wait 0.02");
		Assert.True(GameRoot.Missions.isFailed);
	}

	/// <summary>Frames from the start tap until the decoy mission ends, with the given time limit.</summary>
	int Decoy(float timeout)
	{
		Start();
		Do("click Play", "click Missions", "click Mission Button #5/Normal");
		// The limit is overwritten after the mission is selected and before Start, so this run
		// uses it.
		GameRoot.Missions.selectedMission.timerSeconds = timeout;
		Do("click Start", "press ElevatorUp");
		int frames = 2;
		for (; !GameRoot.Missions.isComplete; frames++) Do("wait 0.02");
		return frames;
	}

	[Fact]
	public void SuccessOnTheFrameTimeRunsOutStillCounts()
	{
		// Decoy(0) counts the frames until the mission ends; timer adds 0.02 once for each frame
		// after the first, so 100 frames give about 1.98. One more frame of limit succeeds, while
		// exactly that sum times out.
		int frames = Decoy(0);
		float timer = 0;
		for (int i = 1; i < frames; i++) timer += 0.02f;
		Decoy(timer + 0.02f);
		Assert.True(Succeeded);
		Decoy(timer);
		Assert.Equal(MissionFailReason.Timeout, GameRoot.Missions.failReason);
		Assert.Equal("Time out!", Text("Hint"));
	}

	[Fact]
	public void TheTimerShowsWholeMinutesAndPaddedSeconds()
	{
		Fly(1);
		Until(() => GameRoot.Missions.timeLeft < 125.5f, 60);
		Do("wait 0.02");
		// Just under 125.5 s, one frame later is about 125.48 s and shows 2:05.
		Assert.Equal("2:05", Text("Timer/TimeLeft"));
		Until(() => GameRoot.Missions.timeLeft < 59.9f, 70);
		Do("wait 0.02");
		// Just under 59.9 s, about 59.88 s shows 0:59, not 1:00, so seconds are truncated and
		// padded to two digits.
		Assert.Equal("0:59", Text("Timer/TimeLeft"));
	}

	[Fact]
	public void ButtonsAndTiltSteerSmoothlyAndLowThrottleBrakes()
	{
		Fly(3);
		Do("slide Throttle 0.05", "wait 1");
		// At throttle 0.05 the brakes are full and speed stays 0; at 0.2 they release and the
		// drone moves.
		Assert.Equal(1, Plane.aircraft.inputBrakes_output);
		Assert.Equal(0, Plane.aircraft.speed);
		Do("slide Throttle 0.2", "wait 1");
		Assert.Equal(0, Plane.aircraft.inputBrakes_output);
		Assert.True(Plane.aircraft.speed > 0);

		Do("press SteerRight");
		// A press sets the rudder between 0.51 and 0.6 at once; two seconds later it has settled
		// near 0.75, with aileron held at 0.5.
		Assert.InRange(GameRoot.Controls.rudderOutput, 0.51f, 0.6f);
		Do("wait 2");
		Assert.InRange(GameRoot.Controls.rudderOutput, 0.74f, 0.76f);
		Assert.Equal(0.5f, GameRoot.Controls.aileronOutput);
		Do("release SteerRight", "slide Throttle 0");
		// Sliding to 0 reads between 0.17 and 0.19 at once, not 0, so the output follows the
		// slider over time.
		Assert.InRange(GameRoot.Controls.throttleOutput, 0.17f, 0.19f);
		Do("slide Throttle 0.2");

		Do("click Pause", "click Options", "click Accelerometer", "click Close", "click Resume");
		// The toggle is stored both in Config and in PlayerPrefs, and it hides the steering
		// buttons.
		Assert.True(Config.USE_ACCELEROMETER);
		Assert.Equal(1, PlayerPrefs.GetInt("USE_ACCELEROMETER"));
		Assert.Null(Active("SteerRight"));
		Do("tilt -0.4 0 -0.4");
		// A tilt of -0.4 on x and z drives rudder and elevator toward 0.4, starting between 0.45
		// and 0.5.
		Assert.InRange(GameRoot.Controls.rudderOutput, 0.45f, 0.5f);
		Do("wait 2");
		Assert.Equal(0.4f, GameRoot.Controls.rudderOutput, 2);
		Assert.Equal(0.4f, GameRoot.Controls.elevatorOutput, 2);
		Do("slide Throttle 0");
		Assert.InRange(GameRoot.Controls.throttleOutput, 0.17f, 0.19f);

		Do("click Pause", "click Options", "click Accelerometer", "click Close", "click Resume");
		Assert.False(Config.USE_ACCELEROMETER);
		Assert.NotNull(Active("SteerRight"));
	}

	[Fact]
	public void TheGameDesignIsReadIntoOperationsMissionsAndTasks()
	{
		Start();
		OperationData operation = GameRoot.Language.gameDesign.operations[0];
		Assert.Equal("desert", operation.operationId);
		Assert.Equal(180, operation.missions[1].timer);
		// The data keeps backslash n as two characters; the overlay shows a real line break in the
		// flight tests.
		Assert.Equal("Fly low over the compound,\\nthen hold the photo button.", operation.missions[2].tasks[1].hint);
		Assert.Equal(string.Empty, operation.missions[2].hint);
		Assert.False(operation.missions[0].tasks[1].optional);
		Assert.Contains("\tTask #1 \"Land on the runway\", 50 pts\n", Log);
	}
}
