// Builds in code what the Unity scene and the Resources prefabs hold: GameRoot first, then the
// managers, menus, HUD, world and missions, with every field the game's scripts read.
// The runway starts at the origin heading +z; the targets lie ahead along +z.
using System;
using UnityEngine;

/// <summary>
/// Each helper below returns what it built, so the calls can be nested. Build wires every object by
/// hand, and later steps reach earlier ones through the fields set on them.
/// </summary>
public static class Scene
{
	/// <summary>
	/// Parents the new object and adds the listed components in order. With no types given, the
	/// object has only its Transform; with a null parent, it sits at the scene root.
	/// </summary>
	static GameObject New(string name, Transform parent, params Type[] components)
	{
		GameObject go = new GameObject(name);
		go.transform.parent = parent;
		foreach (Type type in components) go.AddComponent(type);
		return go;
	}

	/// <summary>
	/// Returns the added component rather than the object, so callers reach the object through
	/// .gameObject or .transform.
	/// </summary>
	static T Add<T>(string name, Transform parent) where T : Component
	{
		return New(name, parent).AddComponent<T>();
	}

	/// <summary>
	/// Sets the local position, which is relative to the parent; for example, AirSpawn at (0, 150,
	/// 0) under World lies 150 above World's origin.
	/// </summary>
	static GameObject At(GameObject go, float x, float y, float z)
	{
		go.transform.localPosition = new Vector3(x, y, z);
		return go;
	}

	/// <summary>
	/// Deactivates the object and hands it back, so it can wrap a New call; the screen panels and
	/// the drones' plane_parts start this way.
	/// </summary>
	static GameObject Hidden(GameObject go)
	{
		go.SetActive(false);
		return go;
	}

	static UILabel Label(string name, Transform parent, string text = "")
	{
		UILabel label = Add<UILabel>(name, parent);
		label.text = text;
		return label;
	}

	/// <summary>
	/// Every button carries a UIImageButton next to its command component T, so a message sent to
	/// the object by name, such as Program's click sending OnClick, reaches T.
	/// </summary>
	static T Button<T>(string name, Transform parent) where T : Component
	{
		return New(name, parent, typeof(UIImageButton)).AddComponent<T>();
	}

	static void ScreenButton(string name, Transform parent, ScreenType screen)
	{
		Button<ChangeScreenCommand>(name, parent).panelType = screen;
	}

	/// <summary>
	/// Order matters: GameRoot comes first and each manager is stored on it before the menus, HUD
	/// and states refer to them. The free flag only ever sets freeVersion; otherwise GameRoot's own
	/// default stands.
	/// </summary>
	public static void Build(bool free)
	{
		GameRoot root = Add<GameRoot>("GameRoot", null);
		if (free) root.freeVersion = true;

		root.world = Add<World>("World", null);
		root.world.gameObject.AddComponent<AlertBounds>();
		root.controls = Add<Controls>("Controls", null);
		root.language = Add<LanguageManager>("Language", null);
		root.language.language = Language.EN_US;
		root.ads = Add<AdsManager>("Ads", null);
		root.music = Add<SoundManager>("Music", null);
		// Indexed by MusicTrack, so this order must match that enum. AudioClip.Create with a
		// length of 0 samples gives clips that hold no sound.
		root.music.tracks = new[] { AudioClip.Create("title_music", 0, 1, 44100, false), AudioClip.Create("game_music", 0, 1, 44100, false) };

		root.cameras = Add<CameraManager>("Cameras", null);
		root.cameras.follow = Add<Camera>("FollowCamera", root.cameras.transform);
		// The MainCamera tag is what Camera.main finds, so Program's show command reports
		// FollowCamera.
		root.cameras.follow.gameObject.tag = "MainCamera";
		root.cameras.photo = Add<Camera>("PhotoCamera", root.cameras.transform);
		root.cameras.photo.gameObject.AddComponent<NightVision>();

		// The states come before the HUD, so the end of a mission switches HUD parts off before they run on.
		root.state = Add<StateManager>("States", null);

		// Menus and HUD.
		root.gui = Add<UIManager>("UI Root", null);
		UIManager gui = root.gui;
		Transform ui = gui.transform;
		Camera uiCamera = At(New("UI Camera", ui, typeof(Camera)), 0, 0, -10).GetComponent<Camera>();
		UIPanel background = Add<UIPanel>("Background", ui);
		// One panel per ScreenType, stored at (int)type, which needs the enum values to run from 0
		// without gaps. Each panel is named after its value and starts hidden until
		// UIManager.ShowPanel activates it.
		gui.panels = new GameObject[Enum.GetValues(typeof(ScreenType)).Length];
		foreach (ScreenType type in Enum.GetValues(typeof(ScreenType)))
			gui.panels[(int)type] = Hidden(New(type.ToString(), ui, typeof(UIPanel)));
		Func<ScreenType, Transform> panel = type => gui.panels[(int)type].transform;

		Transform title = panel(ScreenType.Title);
		ScreenButton("Play", title, ScreenType.GameType);
		Button<SettingsCommand>("Options", title);
		root.hideInPro = new[] { Button<ProVersionCommand>("GetPro", title).gameObject };

		Transform gameType = panel(ScreenType.GameType);
		ScreenButton("Missions", gameType, ScreenType.MissionSelect);
		ScreenButton("FreeFlight", gameType, ScreenType.SelectAircraft);
		Button<BackButtonCommand>("Back", gameType);

		MissionSelectList missionSelect = panel(ScreenType.MissionSelect).gameObject.AddComponent<MissionSelectList>();
		missionSelect.missionList = New("List", missionSelect.transform, typeof(UIDraggablePanel), typeof(UICenterOnChild)).AddComponent<UIGrid>();
		// Built at the root rather than under a panel. Its children named Normal, Completed,
		// Disabled, Label and Lock become the template that Host.Prefab receives for the mission
		// list entries.
		GameObject missionItem = New("Mission Button", null, typeof(MissionListItem));
		Button<SelectMissionCommand>("Normal", missionItem.transform);
		Button<SelectMissionCommand>("Completed", missionItem.transform);
		New("Disabled", missionItem.transform);
		Label("Label", missionItem.transform);
		New("Lock", missionItem.transform);
		missionSelect.missionItemPrefab = Host.Prefab(missionItem);
		ScrollListButton up = Button<ScrollListButton>("Up", missionSelect.transform);
		ScrollListButton down = Button<ScrollListButton>("Down", missionSelect.transform);
		// Both arrows drive the same list and differ only in scrollingDirection.
		up.missionList = down.missionList = missionSelect;
		up.scrollingDirection = ScrollListButton.ScrollDirection.ScrollUp;
		down.scrollingDirection = ScrollListButton.ScrollDirection.ScrollDown;
		missionSelect.upArrow = up.gameObject;
		missionSelect.downArrow = down.gameObject;
		Button<BackButtonCommand>("Back", missionSelect.transform);

		MissionBriefing briefing = panel(ScreenType.Briefing).gameObject.AddComponent<MissionBriefing>();
		briefing.aircraftNameLabel = Label("Drone", briefing.transform);
		briefing.titleLabel = Label("Name", briefing.transform);
		briefing.scoreAmountLabel = Label("Points", briefing.transform);
		briefing.descriptionLabel = Label("Description", briefing.transform);
		briefing.timerGroup = New("TimerGroup", briefing.transform);
		briefing.timerAmountLabel = Label("Time", briefing.timerGroup.transform);
		briefing.taskList = Add<UIGrid>("Tasks", briefing.transform);
		GameObject taskItem = New("Task", null);
		Label("Label", taskItem.transform);
		briefing.taskItemPrefab = Host.Prefab(taskItem);
		Button<StartMissionCommand>("Start", briefing.transform);
		Button<BackButtonCommand>("Back", briefing.transform);

		// Both result panels get the same three children; only the label text tells failure from
		// success.
		foreach (ScreenType result in new[] { ScreenType.MissionFail, ScreenType.MissionSuccess }) {
			Label("Result", panel(result), result == ScreenType.MissionFail ? "Mission failed" : "Mission complete");
			Button<ReplayMissionCommand>("Replay", panel(result));
			ScreenButton("Continue", panel(result), ScreenType.MissionSelect);
		}

		Transform selectAircraft = panel(ScreenType.SelectAircraft);
		AircraftList aircraft = New("Aircraft", selectAircraft, typeof(UIDraggablePanel)).AddComponent<AircraftList>();
		foreach (DroneType drone in Enum.GetValues(typeof(DroneType))) {
			// Items lie 300 apart along x by enum value; for example, a drone whose value is 2
			// sits at x = 600. Only Predator and GlobalHawk are marked free.
			AircraftListItem item = At(New(drone.ToString(), aircraft.transform), (int)drone * 300, 0, 0).AddComponent<AircraftListItem>();
			item.droneType = drone;
			item.isFree = drone == DroneType.Predator || drone == DroneType.GlobalHawk;
			New("Lock", item.transform);
		}
		ScrollListButtonGeneric left = Button<ScrollListButtonGeneric>("Left", selectAircraft);
		ScrollListButtonGeneric right = Button<ScrollListButtonGeneric>("Right", selectAircraft);
		// Left and right share one UIDraggablePanel, whose momentum UICenterOnChild.Recenter reads
		// to pick the neighbouring child.
		left.draggablePanel = right.draggablePanel = aircraft.GetComponent<UIDraggablePanel>();
		left.scrollingDirection = ScrollListButtonGeneric.ScrollDirection.ScrollLeft;
		right.scrollingDirection = ScrollListButtonGeneric.ScrollDirection.ScrollRight;
		aircraft.scrollLeft = left.GetComponent<UIImageButton>();
		aircraft.scrollRight = right.GetComponent<UIImageButton>();
		StartFreeFlight fly = Button<StartFreeFlight>("Fly", selectAircraft);
		fly.aircraftList = aircraft.GetComponent<UICenterOnChild>();
		aircraft.playButton = fly.GetComponent<UIImageButton>();
		aircraft.proButton = Button<ProVersionCommand>("GetPro", selectAircraft).GetComponent<UIImageButton>();
		Button<BackButtonCommand>("Back", selectAircraft);

		Transform pause = panel(ScreenType.PauseOverlay);
		Button<UnpauseGameCommand>("Resume", pause);
		Button<ExitMissionCommand>("Exit", pause);
		// Only the pause panel's Options sets overlayMode; the title screen's Options keeps its
		// default.
		Button<SettingsCommand>("Options", pause).overlayMode = true;

		Transform settings = panel(ScreenType.Settings);
		AccelerometerButton accelerometer = Add<AccelerometerButton>("Accelerometer", settings);
		accelerometer.eventReceiver = root.gameObject;
		accelerometer.functionName = "EnableAccelerometer";
		Button<ResetButton>("Reset", settings);
		Button<HidePanelCommand>("Close", settings).panel = ScreenType.Settings;
		Button<BackButtonCommand>("Back", settings);

		Transform hud = panel(ScreenType.HUD);
		GameObject controls = New("Controls", hud);
		// Each change of sliderValue, clamped to 0 to 1, sends UpdateThrottle(float) to GameRoot.
		// For example, "slide Throttle 1.5" sends 1, and setting the value it already holds sends
		// nothing.
		gui.throttleSlider = Add<UISlider>("Throttle", controls.transform);
		gui.throttleSlider.eventReceiver = root.gameObject;
		gui.throttleSlider.functionName = "UpdateThrottle";
		// Sized to four and filled by (int)axis, so every slot is filled only if SteeringAxis has
		// exactly the values 0 to 3. UIManager.UpdateButtons calls SetActive on each entry.
		gui.steeringButtons = new GameObject[4];
		foreach (SteeringButton.SteeringAxis axis in Enum.GetValues(typeof(SteeringButton.SteeringAxis))) {
			SteeringButton steering = Button<SteeringButton>(axis.ToString(), controls.transform);
			steering._axis = axis;
			gui.steeringButtons[(int)axis] = steering.gameObject;
		}
		Button<AfterburnerCommand>("Afterburner", controls.transform);
		Button<PauseGameCommand>("Pause", controls.transform);
		gui.missileButton = New("MissileButton", hud, typeof(UISprite)).AddComponent<MissileButton>();
		Label("Label", gui.missileButton.transform);
		gui.gunButton = New("MachineGunButton", hud, typeof(UISprite)).AddComponent<MachineGunButton>();
		Label("Label", gui.gunButton.transform);
		New("Speed", hud, typeof(UILabel), typeof(SpeedLabel));
		New("Altitude", hud, typeof(UILabel), typeof(AltLabel));
		gui.timerGroup = New("Timer", hud, typeof(TimerLabel));
		Label("TimeLeft", gui.timerGroup.transform);
		MissionRadar radar = Add<MissionRadar>("Radar", hud);
		radar.arrowObject = New("Arrow", radar.transform);
		gui.hintLabel = Label("Hint", hud);
		gui.targetFrameParent = New("Frames", hud).transform;
		// UIAnchor places the button at relativeOffset times the screen size in every LateUpdate;
		// relativeOffset is left at zero here, so the button stays at the centre.
		gui.markerButton = New("MarkerButton", hud, typeof(DisableOnWake), typeof(UISprite), typeof(UIAnchor)).AddComponent<MarkerButton>();
		gui.markerButton.circleShape = New("Circle", gui.markerButton.transform, typeof(UISprite));
		gui.shotButton = New("ShotButton", hud, typeof(DisableOnWake), typeof(UIImageButton), typeof(ShotButton));
		gui.photoPanel = New("PhotoPanel", hud, typeof(DisableOnWake));
		gui.photoProgress = New("PhotoProgress", gui.photoPanel.transform, typeof(UISlider), typeof(PhotoProgress)).GetComponent<UISlider>();
		Label("Label", gui.photoProgress.transform);
		gui.hintOverlay = New("HintOverlay", hud, typeof(DisableOnWake)).AddComponent<HintOverlay>();
		gui.hintOverlay.hintLabel = Label("Text", gui.hintOverlay.transform);
		New("DebugAirplane", hud, typeof(GUIText), typeof(DebugAirplane));
		// The map viewport renders from the UI camera. Its corners sit at local (2, 3) and (5, 1)
		// under the HUD panel.
		UIViewport map = Add<UIViewport>("MapCamera", hud);
		map.sourceCamera = uiCamera;
		map.topLeft = At(New("MapTopLeft", hud), 2, 3, 0).transform;
		map.bottomRight = At(New("MapBottomRight", hud), 5, 1, 0).transform;
		// Parented at the root, not under the HUD panel, so hiding or showing panels never
		// deactivates it.
		New("DebugHUD", null, typeof(GUIText), typeof(DebugHUD));

		GameObject targetFrame = New("TargetFrame", null, typeof(TargetFrame));
		TargetFrame frame = targetFrame.GetComponent<TargetFrame>();
		frame.objectFrame = Add<UISprite>("Frame", targetFrame.transform);
		frame.distanceLabel = Label("Distance", targetFrame.transform);
		// The distance label sits 60 units below the frame. UIManager.ShowTargetFrame instantiates
		// this template under Frames.
		frame.distanceLabel.transform.localPosition = new Vector3(0, -60, 0);
		gui.targetFramePrefab = Host.Prefab(targetFrame);
		// Bare objects; UIManager.ShowLocationHint sets the position and scales the hint by the
		// radius on all three axes.
		gui.locationHintPrefab = Host.Prefab(New("LocationHint", null));
		gui.locationMarkerPrefab = Host.Prefab(New("LocationMarker", null));

		// States.
		MenuState menuState = root.state.gameObject.AddComponent<MenuState>();
		// Both states live on the same States object, which is created before the UI Root.
		menuState.stateType = StateEnum.MenuState;
		menuState.commonBack = background;
		GameState gameState = root.state.gameObject.AddComponent<GameState>();
		gameState.stateType = StateEnum.GameState;
		gameState.timerGroup = gui.timerGroup;
		// These are the HUD parts GameState is given: the controls group, which holds the
		// throttle, steering, afterburner and pause buttons, and the radar.
		gameState.interactiveHudElements = new[] { controls, radar.gameObject };
		root.state.menuState = menuState;
		root.state.gameState = gameState;

		// World: airbase, targets, air spawn point.
		World world = root.world;
		world.spawnPoint = New("SpawnPoint", world.transform);
		// Centred at z = 600 with a length of 1400, the runway spans z = -100 to 1300 and is 80
		// wide, so an object at the origin stands on it.
		GameObject runway = At(New("Runway", world.transform, typeof(Collider)), 0, 0, 600);
		runway.GetComponent<Collider>().size = new Vector3(80, 2, 1400);
		world.airports = new[] { runway };
		Transform airSpawn = At(New("AirSpawn", world.transform), 0, 150, 0).transform;
		Transform village = At(New("Village", world.transform), 0, 0, 2500).transform;
		Transform compound = At(New("Compound", world.transform), 0, 0, 1500).transform;
		// Target sets the world position, so the depot lies at z = 2000 whatever its parent. Its
		// box is 60 by 20 by 60.
		Transform depot = Target("Depot", world.transform, "BombTarget", 2000, new Vector3(60, 20, 60));
		Transform convoy = At(New("Convoy", world.transform), 0, 0, 3000).transform;
		convoy.tag = "GunTarget";
		// The trucks end up at z = 3000, 3060 and 3120 in world space, under a convoy that is
		// itself tagged GunTarget.
		for (int i = 0; i < 3; i++) Target("Truck " + i, convoy, "GunTarget", 3000 + i * 60, new Vector3(20, 6, 20));
		Transform forceField = At(New("ForceField", world.transform), 0, 0, 1500).transform;
		Transform bunker = At(New("Bunker", world.transform), 0, 0, 1200).transform;

		// Missions: one per mission of gamedesign.xml, plus free flight.
		root.missions = Add<MissionManager>("Missions", null);
		Transform missions = root.missions.transform;
		// Tasks take an index in order from 0 within their parent; TakeoffTask and FreeFlightTask
		// get no target.
		Transform m = Mission("m1_takeoff", missions, DroneType.Predator, airSpawn);
		Task<TakeoffTask>(m, 0, null);
		Task<LandTask>(m, 1, runway.transform);
		m = Mission("m2_recon", missions, DroneType.GlobalHawk, airSpawn);
		Task<TakeoffTask>(m, 0, null);
		Task<LocateTask>(m, 1, village).locateRadius = 500;
		m = Mission("m3_photo", missions, DroneType.GlobalHawk, airSpawn);
		Task<TakeoffTask>(m, 0, null);
		Task<PhotoTask>(m, 1, compound).activationRadius = 300;
		m = Mission("m4_bomb", missions, DroneType.Reaper, airSpawn);
		Task<TakeoffTask>(m, 0, null);
		Task<BombTask>(m, 1, depot);
		m = Mission("m5_convoy", missions, DroneType.X47, airSpawn);
		Task<TakeoffTask>(m, 0, null);
		Task<MachineGunTask>(m, 1, convoy).totalTargets = 3;
		m = Mission("m6_decoy", missions, DroneType.AGM158, airSpawn);
		// Air-start missions begin with their only task, with no take-off.
		m.GetComponent<MissionBase>().airStart = true;
		Task<CrashTask>(m, 0, forceField).crashRadius = 300;
		m = Mission("m7_nuke", missions, DroneType.AGM158, airSpawn);
		m.GetComponent<MissionBase>().airStart = true;
		Task<NukeTask>(m, 0, bunker).crashRadius = 300;
		m = Mission("m8_package", missions, DroneType.Reaper, airSpawn);
		// The group carries its own index and target, and its two subtasks are numbered 0 and 1
		// again under the group's transform.
		Transform group = Task<GroupTask>(m, 0, depot).transform;
		Task<TakeoffTask>(group, 0, null);
		Task<BombTask>(group, 1, depot);
		Task<FreeFlightTask>(Mission("free", missions, DroneType.Predator, airSpawn), 0, null);

		// Resources: drones and effects.
		Drone("drones/Predator", 250, 2, false);
		Drone("drones/GlobalHawk", 200, 0, false);
		Drone("drones_pro/Reaper", 300, 4, true);
		Drone("drones_pro/X47", 350, 2, true);
		Drone("drones_pro/AGM158", 400, 0, false);
		foreach (string effect in new[] { "PlaneExplosion", "VillageExplosion", "PlaneSmoke" })
			Host.Prefab(New(effect, null), "fx/" + effect);
	}

	static Transform Target(string name, Transform parent, string tag, float z, Vector3 size)
	{
		// The Collider is added before its size is set. The target takes the tag it is given.
		GameObject target = New(name, parent, typeof(Collider));
		target.transform.position = new Vector3(0, 0, z);
		target.tag = tag;
		target.GetComponent<Collider>().size = size;
		return target.transform;
	}

	static Transform Mission(string id, Transform parent, DroneType drone, Transform airSpawn)
	{
		// The id serves both as the object's name and as missionId.
		MissionBase mission = Add<MissionBase>(id, parent);
		mission.missionId = id;
		mission.drone = drone;
		mission.airSpawn = airSpawn;
		return mission.transform;
	}

	static T Task<T>(Transform parent, int index, Transform target) where T : TaskBase
	{
		// The object is named after the task type, so one parent holding two tasks of the same
		// type would have two children with the same name.
		T task = Add<T>(typeof(T).Name, parent);
		task.index = index;
		task.target = target;
		return task;
	}

	/// <summary>A drone prefab: flight model, missiles on launchers and a machine gun, all pointing down.</summary>
	static void Drone(string path, float cruiseSpeed, int missiles, bool machineGun)
	{
		// The name is the part after the first slash: "drones_pro/Reaper" gives "Reaper". With no
		// slash, IndexOf returns -1 and the whole path is kept.
		GameObject drone = New(path.Substring(path.IndexOf('/') + 1), null, typeof(GAircraft));
		drone.GetComponent<GAircraft>().cruiseSpeed = cruiseSpeed;
		Player player = drone.AddComponent<Player>();
		New("visual_mesh", drone.transform);
		New("physics_mesh", drone.transform);
		// Hidden from the start. Its three Rigidbody parts sit at local x = -1, 0 and 1.
		GameObject parts = Hidden(New("plane_parts", drone.transform, typeof(ExplosionParts)));
		for (int i = 0; i < 3; i++) At(New("part " + i, parts.transform, typeof(Rigidbody)), i - 1, 0, 0);
		player.missiles = missiles;
		player.missileObjects = new GameObject[missiles];
		// A drone with any missiles gets two launchers: Reaper, with 4 missiles, has 2 launchers,
		// while GlimbalHawk and AGM158, with 0 missiles, have none.
		player.guns = new GSGunAux[missiles > 0 ? 2 : 0];
		// The missiles hang under visual_mesh, which FindChild can find only because it was
		// created above.
		for (int i = 0; i < missiles; i++) player.missileObjects[i] = New("missile " + i, drone.transform.FindChild("visual_mesh"));
		for (int i = 0; i < player.guns.Length; i++) player.guns[i] = Gun("launcher " + i, drone.transform);
		player.hasMachinegun = machineGun;
		// The machine gun exists only with the flag set; otherwise player.machineGun is not
		// assigned here.
		if (machineGun) player.machineGun = Gun("machine_gun", drone.transform);
		Host.Prefab(drone, path);
	}

	static GSGunAux Gun(string name, Transform parent)
	{
		GSGunAux gun = Add<GSGunAux>(name, parent);
		// Euler(90, 0, 0) turns the mount's forward axis straight down. GSGunAux.projectileShot
		// therefore looks for the nearest collider within 2000 below the mount; for example, a
		// drone 150 up over the depot hits the depot's box.
		gun.transform.localRotation = Quaternion.Euler(90, 0, 0);
		return gun;
	}
}
