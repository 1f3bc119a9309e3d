// J5-J7, J17, J18, J20, J23: starting, flying and ending a mission.
using System;
using UnityEngine;
using Xunit;

/// <summary>
/// Drives whole missions through the typed commands of GameTest and checks what the game shows
/// after each step. The checks cover the HUD, hints and time scale at launch, the controls reaching
/// the aircraft, the target frame, crash and success endings, pause and exit, replay, and the map
/// camera. Each test begins from Start or Fly. Timings rest on the 0.02 s frame that Until steps
/// by, and many checks bracket a delay by asserting just before it and just after it.
/// </summary>
public class FlightTests : GameTest
{
	[Fact]
	public void StartingAMissionSetsUpTheFlightAndItsHints()
	{
		// Start is used here instead of Fly, because Fly would close the hint overlay that this
		// test inspects.
		Start();
		Do("click Play", "click Missions", "click Mission Button #0/Normal", "click Start");
		Assert.NotNull(Active("HUD"));
		Assert.Null(Active("Background"));
		Assert.Equal("FollowCamera", Camera.main.name);
		Assert.Equal("Predator(Clone)", Plane.name);
		Assert.Contains("AudioSource > play title_music (loop)", Log);
		Assert.Equal("Perform a successful take-off", Text("Hint"));
		// Mission index 0 has no countdown; its briefing also shows no timer group.
		Assert.Null(Active("Timer"));
		// At 1.9 s the overlay is not up yet; after 2.1 s in all, the same wait Fly uses, it is.
		Do("wait 1.9");
		Assert.Null(Active("HintOverlay"));
		Do("wait 0.2", "slide Throttle 1", "wait 1");
		Assert.Equal("Slide the throttle up, and pull up once the drone is fast enough.", Text("HintOverlay/Text"));
		// The overlay sets time scale to 0, so the full throttle set under it leaves speed at 0
		// until the tap.
		Assert.Equal(0, Time.timeScale);
		Assert.Equal(0, Plane.aircraft.speed);
		Do("click HintOverlay", "wait 1");
		Assert.Equal(1, Time.timeScale);
		Assert.True(Plane.aircraft.speed > 0);
	}

	[Fact]
	public void ATaskHintFreezesTimeUntilTapped()
	{
		// Mission index 2 is climbed by hand rather than through TakeOff, because TakeOff would
		// close the overlay this test reads.
		Fly(2);
		Do("slide Throttle 1", "wait 4", "press ElevatorDown");
		// Until checks after every 0.02 s frame, so the overlay is caught on the frame it appears.
		Until(() => Active("HintOverlay") != null);
		Do("release ElevatorDown", "wait 0.1");
		Assert.Equal("Fly low over the compound,\nthen hold the photo button.", Text("HintOverlay/Text"));
		Assert.Equal(0, Time.timeScale);
		Do("click HintOverlay");
		Assert.Equal(1, Time.timeScale);
	}

	[Fact]
	public void TheControlsReachTheAircraftEachPhysicsStep()
	{
		Fly(3);
		Do("slide Throttle 1", "wait 2");
		Assert.Equal(1, Plane.aircraft.inputThrottle_output, 2);
		// The throttle reaches both the aircraft and the value GPivot keeps under cthrottle, to
		// two decimals.
		Assert.Equal(1, GPivot.values["cthrottle"], 2);
		Assert.Equal(0, Plane.aircraft.inputBrakes_output);
		Do("press Afterburner", "wait 0.1");
		// Holding Afterburner takes the throttle output from 1 to 3 within one 0.1 s wait.
		Assert.Equal(3, Plane.aircraft.inputThrottle_output, 2);
		Do("release Afterburner", "press SteerLeft", "wait 1");
		// The rudder is only bounded from above here, and the value under crudder must equal it
		// exactly.
		Assert.True(Plane.aircraft.inputRudder_output < 0.3f);
		Assert.Equal(Plane.aircraft.inputRudder_output, GPivot.values["crudder"]);
		Do("release SteerLeft", "press ElevatorDown", "wait 1");
		// ElevatorDown raises celevator above 0.7 and lifts the drone off y = 0, as TakeOff also
		// relies on.
		Assert.True(GPivot.values["celevator"] > 0.7f);
		Assert.True(Plane.position.y > 0);
	}

	[Fact]
	public void TheHudShowsSpeedAltitudeTimeAndDebugLines()
	{
		Fly(1);
		TakeOff();
		Assert.Matches(@"^Spd: [1-9]\d+ knots$", Text("Speed"));
		Assert.Matches(@"^Grnd: \d\d m$", Text("Altitude"));
		// About ten seconds of waits in Fly and TakeOff leave roughly 169.9 s of 180; whole
		// seconds shown truncated give 2:49.
		Assert.Equal("2:49", Text("Timer/TimeLeft"));
		Assert.Contains("afterbuytner us 0 throttle 0.99999", Active("DebugHUD").GetComponent<GUIText>().text);
		Assert.StartsWith("Controls: T 1.000", Active("DebugAirplane").GetComponent<GUIText>().text);
		Do("press SteerLeft", "wait 2", "release SteerLeft", "wait 0.1");
		// Steering left leaves the arrow's world z angle in the lower half turn, from 180 to 359
		// degrees.
		Assert.InRange(Active("Arrow").transform.eulerAngles.z, 180, 359);
	}

	[Fact]
	public void TheTargetFrameStaysHiddenWhileTheTargetIsOffEitherSide()
	{
		Fly(3);
		TakeOff();
		Assert.NotNull(Active("TargetFrame(Clone)/Frame"));
		Func<Vector3> target = () => Camera.main.WorldToViewportPoint(GameRoot.Missions.nextTargetPosition);
		foreach (string side in new[] { "SteerRight", "SteerLeft" }) {
			// Turning right pushes the target off the left edge (viewport x < 0), and turning left
			// off the right edge (x > 1); z > 0 keeps only targets in front of the camera.
			Func<bool> off = () => target().z > 0 && (side == "SteerRight" ? target().x < 0 : target().x > 1);
			Do("press " + side);
			Until(off, 20);
			// For up to ten frames while the target stays off screen, the frame must be absent;
			// the side name labels any failed assertion.
			for (int frame = 0; frame < 10 && off(); frame++) {
				Assert.True(Active("TargetFrame(Clone)/Frame") == null, side);
				Do("wait 0.02");
			}
			Do("release " + side);
		}
	}

	[Fact]
	public void ACrashEndsTheMissionAsFailedAfterTheCinematic()
	{
		// The free edition is used because it makes the ad loads that the last assertion counts.
		Fly(3, free: true);
		TakeOff();
		Dive();
		Assert.NotNull(Active("PlaneExplosion(Clone)"));
		Assert.NotNull(Active("PlaneSmoke(Clone)"));
		Assert.NotNull(Active("plane_parts"));
		Assert.Null(Active("visual_mesh"));
		// One more frame lets the mission record the crash as its fail reason.
		Do("wait 0.02");
		Assert.Equal(MissionFailReason.PlaneCrashed, GameRoot.Missions.failReason);
		Assert.Contains("switch camera mode CameraCinematic", Log);
		Assert.Null(Active("HUD/Controls"));
		// The result screen appears between 4.9 s and 5.0 s after that frame, so these two waits
		// bracket its delay.
		Do("wait 4.9");
		Assert.Null(Active("MissionFail"));
		Do("wait 0.1");
		Assert.NotNull(Active("MissionFail"));
		Assert.Null(Plane);
		Assert.Null(Active("PlaneSmoke(Clone)"));
		// The target frame must be gone from every object in the world, not just inactive.
		Assert.DoesNotContain(Host.Objects, go => go.name == "TargetFrame(Clone)");
		// Splitting the log on the call name and subtracting one counts the loads: two in all, one
		// at startup and one after the crash.
		Assert.Equal(2, Log.Split("LeadBoltUnity.loadAd").Length - 1);
	}

	[Fact]
	public void AMissionSucceedsAfterTheCinematic()
	{
		Fly(3);
		TakeOff();
		// Past z 1990 the drone is over the depot, as in the missile test of the task tests.
		Until(() => Plane.position.z > 1990);
		Do("click MissileButton", "wait 5.1");
		Assert.NotNull(Active("MissionSuccess"));
		Assert.Null(Active("MissionFail"));
		// The target's explosion is gone again by the time the success screen shows.
		Assert.Null(Active("VillageExplosion(Clone)"));
	}

	[Fact]
	public void PauseStopsTimeAndExitFailsTheMission()
	{
		Fly(3, free: true);
		Do("slide Throttle 1", "wait 1", "click Pause");
		float speed = Plane.aircraft.speed;
		Do("wait 1");
		// Speed stays exactly the same across a one second wait while paused.
		Assert.Equal(speed, Plane.aircraft.speed);
		Assert.NotNull(Active("HUD"));
		Assert.Contains("AdsManager > show pause ads", Log);
		Do("click Options");
		Assert.NotNull(Active("Settings"));
		Assert.NotNull(Active("PauseOverlay"));
		Do("click Close", "click Resume", "wait 1");
		Assert.Null(Active("PauseOverlay"));
		Assert.True(Plane.aircraft.speed > speed);
		// The away command pauses the game just as the Pause button does, with time scale 0.
		Do("away");
		Assert.NotNull(Active("PauseOverlay"));
		Assert.Equal(0, Time.timeScale);
		Do("back", "click Exit", "wait 5.1");
		// Exit fails the mission and restores time scale to 1 before the fail screen shows.
		Assert.Equal(1, Time.timeScale);
		Assert.NotNull(Active("MissionFail"));
		// Only the log after the last pause ad is searched, so the init line must come after it.
		Assert.Contains("Chartboost > init", Log.Substring(Log.LastIndexOf("show pause ads")));
		// Mission index 5 starts in the air; exiting it while diving still ends on the fail screen
		// within 6 s.
		Fly(5);
		Do("press ElevatorUp", "click Pause", "click Exit", "wait 6");
		Assert.NotNull(Active("MissionFail"));
	}

	[Fact]
	public void ReplayStartsTheEndedMissionAgain()
	{
		Fly(1);
		TakeOff();
		Do("click Pause", "click Exit", "wait 5.1", "click Replay");
		Assert.NotNull(Active("HUD"));
		Assert.Equal("GlobalHawk(Clone)", Plane.name);
		// Replay puts the drone back on the runway with the first hint and the full 3:00 timer.
		Assert.Equal(0, Plane.position.y);
		Assert.Equal("Perform a successful take-off", Text("Hint"));
		Assert.Equal("3:00", Text("Timer/TimeLeft"));
	}

	[Fact]
	public void TheMapCameraKeepsItsRectBetweenItsCorners()
	{
		Fly(0);
		Camera map = Active("MapCamera").GetComponent<Camera>();
		Rect rect = map.rect;
		Assert.True(rect.x > 0.5f && rect.width > 0 && rect.height > 0);
		Assert.Equal(rect.height, map.orthographicSize);
		// Moving the bottom right corner marker one unit right must widen the rect on the next
		// frame and leave its x unchanged.
		Active("MapBottomRight").transform.localPosition += Vector3.right;
		Do("wait 0.02");
		Assert.True(map.rect.width > rect.width);
		Assert.Equal(rect.x, map.rect.x);
	}
}
