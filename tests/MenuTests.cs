// J1-J4, J19, J21, J22: the start and the menus.
using UnityEngine;
using Xunit;

/// <summary>
/// Checks the title and menu screens from a fresh Start: loading the design data, edition
/// differences in ads and locked content, back navigation, the scrolling mission list, the
/// briefing, the free flight drone choice, the store link and the reset. Each test reads only what
/// GameTest exposes: active objects by path, label text and the captured console log.
/// </summary>
public class MenuTests : GameTest
{
	[Fact]
	public void TheFullEditionStartsOnTheTitleWithoutProButtonsOrAds()
	{
		Start();
		Assert.Contains("Language > loaded game design data", Log);
		Assert.Contains("Mission \"m8_package\", Tasks: 1", Log);
		// Eight missions are loaded; the log line above shows the last one has a single task.
		Assert.Equal(8, GameRoot.Missions.GetMissionList().Length);
		Assert.NotNull(Active("Title"));
		Assert.NotNull(Active("Background"));
		Assert.Null(Active("GetPro"));
		// Four seconds is past the three second point where the free edition shows its startup ad,
		// so its absence here is meaningful.
		Do("wait 4");
		Assert.DoesNotContain("show startup ads", Log);
	}

	[Fact]
	public void TheFreeEditionShowsTheStartupAdAfterThreeSeconds()
	{
		Start(free: true);
		Assert.NotNull(Active("Title/GetPro"));
		// The waits of 2.9 s and then 3.1 s in all bracket the three second delay of the startup
		// ad.
		Do("wait 2.9");
		Assert.DoesNotContain("show startup ads", Log);
		Do("wait 0.2");
		Assert.Contains("AdsManager > show startup ads", Log);
		Assert.Contains("AndroidJavaObject > com.unity.wrapper.LeadBoltUnity.loadAd(\"\")", Log);
	}

	[Fact]
	public void ScreensChangeAndBackReturnsToThePreviousOne()
	{
		Start();
		Do("click Play", "click Missions");
		Assert.NotNull(Active("MissionSelect"));
		Assert.Null(Active("GameType"));
		Do("click Back");
		Assert.NotNull(Active("GameType"));
		Do("click Back", "click Options");
		Assert.NotNull(Active("Settings"));
		Assert.Null(Active("Title"));
		Do("click Back");
		Assert.NotNull(Active("Title"));
		Assert.Null(Active("Settings"));
		Do("click Options", "click Close");
		Assert.Null(Active("Settings"));
		Assert.NotNull(Active("Title"));
		Do("click Play", "click Missions", "click Mission Button #0/Normal", "click Start", "wait 2.1");
		// After exiting a mission, Continue on the result screen leads to a screen whose Back
		// returns to GameType, as the mission list's does.
		Do("click Pause", "click Exit", "wait 5.2", "click Continue", "click Back");
		Assert.NotNull(Active("GameType"));
		Do("click Back");
		Assert.NotNull(Active("Title"));
	}

	[Fact]
	public void TheMissionListScrollsBetweenItsEnds()
	{
		Start();
		Do("click Play", "click Missions");
		Assert.Equal("Flight school", Text("Mission Button #0/Label"));
		Assert.Equal("Strike package", Text("Mission Button #7/Label"));
		// Up stays hidden after the first Down and shows after the second; Down hides only after
		// the sixth, and five Ups then hide Up again.
		Assert.Null(Active("Up"));
		Do("click Down");
		Assert.Null(Active("Up"));
		Do("click Down");
		Assert.NotNull(Active("Up"));
		Do("click Down", "click Down", "click Down");
		Assert.NotNull(Active("Down"));
		Do("click Down");
		Assert.Null(Active("Down"));
		Do("click Up", "click Up", "click Up", "click Up", "click Up");
		Assert.Null(Active("Up"));
	}

	[Fact]
	public void TheBriefingShowsTheSelectedMission()
	{
		Start();
		Do("click Play", "click Missions", "click Mission Button #1/Normal");
		Assert.Equal("Global Hawk", Text("Drone"));
		Assert.Equal("Village recon", Text("Name"));
		Assert.Equal("150", Text("Points"));
		Assert.Equal("Find the village north of the airbase and mark it before time runs out.", Text("Description"));
		Assert.Equal("3:00", Text("TimerGroup/Time"));
		Assert.Equal("Take off", Text("TaskItem #0/Label"));
		Assert.Equal("Locate the village", Text("TaskItem #1/Label"));
		// Mission index 0 has no timer group and exactly two tasks, so no third task item exists.
		Do("click Back", "click Mission Button #0/Normal");
		Assert.Null(Active("TimerGroup"));
		Assert.Equal("Land on the runway", Text("TaskItem #1/Label"));
		Assert.Null(Active("TaskItem #2"));
	}

	[Fact]
	public void FreeFlightStartsWithTheCentredDrone()
	{
		Start();
		Do("click Play", "click FreeFlight");
		// The drone selector starts at its left end, so Left is hidden until Right is clicked.
		Assert.Null(Active("Left"));
		Do("click Right", "click Right");
		Assert.NotNull(Active("Left"));
		// In the full edition the third drone has no lock, and Fly logs the chosen drone.
		Assert.Null(Active("Reaper/Lock"));
		Do("click Fly");
		Assert.Contains("Start freeflight with Reaper", Log);
		Assert.Equal(0, Plane.position.y);
		Assert.Equal("Free flight mode\nExit the mission by crashing or aborting", Text("Hint"));
	}

	[Fact]
	public void PredatorAndAGM158StartInTheAir()
	{
		Start();
		Do("click Play", "click FreeFlight", "click Fly");
		// The first drone in the selector starts at a height of 150 with speed 100 and the
		// throttle slider already at 1.
		Assert.Equal(150, Plane.position.y);
		Assert.Equal(100, Plane.aircraft.speed, 0);
		Assert.Equal(1, Active("Throttle").GetComponent<UISlider>().sliderValue);
	}

	[Fact]
	public void TheFreeEditionLocksProDronesAndLaterMissions()
	{
		Start(free: true);
		Do("click Play", "click FreeFlight", "click Right");
		Assert.NotNull(Active("Fly"));
		// In the free edition the second drone is open; the third is locked, and Fly gives way to
		// a GetPro button.
		Assert.Null(Active("GlobalHawk/Lock"));
		Do("click Right");
		Assert.NotNull(Active("Reaper/Lock"));
		Assert.Null(Active("Fly"));
		Assert.NotNull(Active("SelectAircraft/GetPro"));
		Do("click Back", "click Missions");
		// From mission index 4 on, only the Disabled button of each entry is active.
		Assert.NotNull(Active("Mission Button #3/Normal"));
		Assert.Null(Active("Mission Button #4/Normal"));
		Assert.NotNull(Active("Mission Button #4/Disabled"));
		Assert.NotNull(Active("Mission Button #7/Disabled"));
	}

	[Fact]
	public void GetProOpensTheStore()
	{
		Start(free: true);
		Do("click GetPro");
		// GetPro only logs an open URL call for the store page.
		Assert.Contains("Application > open URL https://play.google.com/store/apps/details?id=com.example.app", Log);
	}

	[Fact]
	public void ResetReloadsTheScene()
	{
		Fly(0);
		GameRoot before = GameRoot.instance;
		Do("click Pause", "click Options", "click Reset", "wait 0.02");
		// The old root must differ from the new one and compare equal to null through ==, after
		// one frame.
		Assert.NotSame(before, GameRoot.instance);
		Assert.True(before == null);
		Assert.NotNull(Active("Title"));
		Assert.Null(Active("Settings"));
		// The design data is loaded a second time, and a new mission shows its hint overlay again.
		Assert.Equal(2, Log.Split("Language > loaded game design data").Length - 1);
		Do("click Play", "click Missions", "click Mission Button #0/Normal", "click Start", "wait 2.1");
		Assert.NotNull(Active("HintOverlay"));
	}
}
