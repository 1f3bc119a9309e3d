// J8-J16: each kind of task, flown from the mission list.
using System.Collections.Generic;
using UnityEngine;
using Xunit;

/// <summary>
/// Flies each kind of task from the mission list, one mission index per kind, and checks how it
/// completes, its hints, and the objects it shows and removes. Most tests follow one path: Fly to
/// the HUD, TakeOff, steer or wait with Until until the drone is in place, then press the task's
/// button or dive, and read Succeeded. Two tests run their mission twice through Replay to show the
/// counts start again.
/// </summary>
public class TaskTests : GameTest
{
	[Fact]
	public void TakeoffCompletesOnceTheDroneLeavesTheGround()
	{
		Fly(0);
		// Three seconds of throttle alone still leaves the take-off hint; only the full TakeOff
		// completes the task.
		Do("slide Throttle 1", "wait 3");
		Assert.Equal("Perform a successful take-off", Text("Hint"));
		TakeOff();
		Assert.Contains("TakeoffTask > complete", Log);
		Assert.Equal("Reland the plane to complete the mission", Text("Hint"));
	}

	[Fact]
	public void LandingOnTheRunwayCompletesTheMission()
	{
		Fly(0);
		TakeOff();
		Do("press ElevatorUp");
		Until(() => GameRoot.Missions.isComplete);
		Assert.True(Succeeded);
		// Completion here also requires the landing point to pass the world's airport check.
		Assert.True(GameRoot.World.CheckValidAirport(Plane.position));
	}

	[Fact]
	public void HoldingTheMarkerInRangeMarksTheVillage()
	{
		Fly(1);
		TakeOff();
		// The marker button only appears once the village is in range.
		Assert.Null(Active("MarkerButton"));
		Assert.NotNull(Active("LocationHint(Clone)"));
		Until(() => Active("MarkerButton") != null);
		Assert.Equal("When target is in sight, tap & hold it until the marker is deployed", Text("Hint"));
		Do("wait 0.02");
		Vector3 village = Camera.main.WorldToViewportPoint(Active("MarkerButton").GetComponent<MarkerButton>().task.target.position);
		Vector2 offset = Active("MarkerButton").GetComponent<UIAnchor>().relativeOffset;
		// The anchor offset is the village's viewport point minus 0.5 on each axis; a viewport x
		// of 0.7 gives 0.2.
		Assert.Equal(village.x - 0.5f, offset.x, 3);
		Assert.Equal(village.y - 0.5f, offset.y, 3);
		Assert.DoesNotContain("Exception", Log);
		// A hold of 2.9 s leaves the mission incomplete, while 3.1 s completes it.
		Do("press MarkerButton", "wait 2.9");
		Assert.False(GameRoot.Missions.isComplete);
		Do("wait 0.2");
		Assert.True(Succeeded);
		Assert.NotNull(Active("LocationMarker(Clone)"));
	}

	[Fact]
	public void HoldingTheShotButtonOverTheCompoundTakesThePhoto()
	{
		Fly(2);
		TakeOff();
		Assert.Null(Active("ShotButton"));
		Until(() => Active("ShotButton") != null);
		Color daylight = RenderSettings.ambientLight;
		// Halfway through the hold, at 1.48 s, the photo camera is active, the ambient red is 0.5
		// and the upload reads 50%.
		Do("press ShotButton", "wait 1.48");
		Assert.Equal("PhotoCamera", Camera.main.name);
		Assert.Equal(0.5f, RenderSettings.ambientLight.r);
		Assert.Equal("Uploading photo ... 50%", Text("PhotoProgress/Label"));
		Do("wait 1.6");
		Assert.True(Succeeded);
		Assert.Equal("FollowCamera", Camera.main.name);
		// After success the follow camera and the saved ambient light are restored.
		Assert.Equal(daylight, RenderSettings.ambientLight);
		Assert.Null(Active("PhotoPanel"));
	}

	[Fact]
	public void AMissileOverTheDepotDestroysIt()
	{
		Fly(3);
		TakeOff();
		Assert.NotNull(Active("TargetFrame(Clone)"));
		Until(() => Plane.position.z > 1990);
		Do("click MissileButton");
		// After one shot the label reads x3, and the target frame is removed once the depot is
		// hit.
		Assert.Equal("Missiles x3", Text("MissileButton/Label"));
		Assert.NotNull(Active("VillageExplosion(Clone)"));
		Assert.True(Succeeded);
		Assert.Null(Active("TargetFrame(Clone)"));
	}

	[Fact]
	public void TheMachineGunCountsEachTruckOnceInEachPlay()
	{
		Fly(4);
		for (int play = 0; play < 2; play++) {
			if (play > 0) Replay();
			TakeOff();
			if (play == 0) {
				// In the first play the gun fires while diving to the ground; ammo falls, but it
				// stays the same through the next take-off once the button is released.
				Do("press MachineGunButton", "press ElevatorUp", "wait 0.12", "release ElevatorUp");
				Until(() => Plane.isOnGround);
				Do("release MachineGunButton");
				int ammo = Plane.machineGunAmmo;
				Assert.True(ammo < 1000);
				TakeOff();
				Assert.Equal(ammo, Plane.machineGunAmmo);
			}
			Until(() => Plane.position.z > 2950);
			Do("press MachineGunButton");
			HashSet<string> hints = new HashSet<string>();
			// Hints are gathered every frame for up to 5 s so that each count shown in between is
			// caught.
			Until(() => {
				hints.Add(Text("Hint"));
				return GameRoot.Missions.isComplete;
			}, 5);
			Do("release MachineGunButton");
			Assert.True(Succeeded);
			Assert.Contains("Machine gun the targets.\nEleminated 1 of 3", hints);
			Assert.Contains("Machine gun the targets.\nEleminated 2 of 3", hints);
			Assert.True(Plane.machineGunAmmo < 994);
		}
	}

	[Fact]
	public void CrashingOutsideTheForceFieldCompletesTheDecoyMission()
	{
		Fly(5);
		// Mission index 5 starts above a height of 100, so a dive there crashes outside the force
		// field.
		Assert.True(Plane.position.y > 100);
		Dive();
		Do("wait 0.02");
		Assert.True(Succeeded);
	}

	[Fact]
	public void CrashingIntoTheBunkerCompletesTheNukeMission()
	{
		Fly(6);
		Until(() => Plane.position.z > 700);
		Dive();
		Do("wait 0.02");
		Assert.True(Succeeded);
	}

	[Fact]
	public void TheGroupCompletesWhenTakeoffAndBombingAreBothDoneInEachPlay()
	{
		Fly(7);
		for (int play = 0; play < 2; play++) {
			if (play > 0) Replay();
			TakeOff();
			Assert.False(GameRoot.Missions.isComplete);
			// After take-off alone the group is not complete, and the target is 1.5 km away; the
			// missile completes it in both plays.
			Assert.Equal("1.5 km", Text("TargetFrame(Clone)/Distance"));
			Until(() => Plane.position.z > 1990);
			Do("click MissileButton");
			Assert.True(Succeeded);
		}
	}
}
