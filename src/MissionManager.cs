/*
 * Runs the lifecycle of the selected mission and holds the game design lookups for missions.
 * Initialize needs GameRoot.Language to have loaded the design data; it gathers the child
 * MissionBase components and loads saved operation and mission progress from PlayerPrefs. A
 * mission is chosen with SelectMission, started with StartMission and set running with
 * LoadMission. From then on, LateUpdate updates it each frame until it succeeds, fails or times
 * out. The result flags stay set until Reset, which MenuState calls after showing the result.
 */
using UnityEngine;
using System.Collections.Generic;

public class MissionManager : MonoBehaviour
{
    /// <summary>
    /// Filled by Initialize, which includes only active children.
    /// </summary>
    [HideInInspector]
    public MissionBase[] missions; 

    private bool _missionComplete;
    private bool _missionFailed;
    private float _currentTimer;
    /// <summary>
    /// A timeout of zero or less means the mission has no time limit.
    /// </summary>
    private float _currentTimeout;
    private MissionFailReason _failReason;
  
    public GameObject operationTerrain;

    private OperationData _currentOperation;
    private MissionBase _selectedMission;
    /// <summary>
    /// Gates LateUpdate: only LoadMission sets it, and success, failure and timeout clear it, so a
    /// finished mission is no longer updated.
    /// </summary>
    private bool _missionStarted = false;
    private Dictionary<string, OperationProgress> _operationProgress;
    private Dictionary<string, MissionProgress> _missionProgress;
    private Dictionary<string, MissionData> _missionData;
    private MissionBase _freeFlightMission;

    private void Awake()
    {
        _currentTimeout = 0.0f;
        _missionStarted = false;
    }

    public void Initialize()
    {
        // Get the list of available missions:
        missions = GetComponentsInChildren<MissionBase>(false);

        // With no missions, Initialize stops before building the progress and data lookups.
        if (missions.Length == 0)
        {
            Debug.LogWarning("MissionManager > missions not found in children");
            return;
        }

        // Find free flight mission:
        foreach (MissionBase mission in missions)
        {
            // The first mission with id "free" serves free flight; if there is none,
            // _freeFlightMission stays null.
            if (mission.missionId == "free")
            {
                _freeFlightMission = mission;
                break;
            }
        }

        // Load operation and mission progress:
        _operationProgress = new Dictionary<string, OperationProgress>();
        _missionProgress = new Dictionary<string, MissionProgress>();
        _missionData = new Dictionary<string, MissionData>();
        GameDesignData gameDesign = GameRoot.Language.gameDesign;

        foreach (OperationData operation in gameDesign.operations)
        {
            // Operation progress:
            OperationProgress operationProgress = OperationProgress.LoadFromPlayerPrefs(operation.operationId);
            // Ids are used as keys, so a later operation or mission with a repeated id replaces
            // the earlier entry.
            _operationProgress[operation.operationId] = operationProgress;

            foreach (MissionData mission in operation.missions)
            {
                // Mission progress:
                MissionProgress missionProgress = MissionProgress.LoadFromPlayerPrefs(mission.missionId);
                _missionProgress[mission.missionId] = missionProgress;
                _missionData[mission.missionId] = mission;
            }
        }

        // The first operation in the design becomes current, and GetMissionList returns its
        // missions.
        _currentOperation = GameRoot.Language.gameDesign.operations[0];
    }

    public void StartMission()
    {
        StartMission(_selectedMission);
    }

    /// <summary>
    /// Resets the result flags and the timer but leaves _missionStarted unchanged, so LateUpdate
    /// picks the mission up only after LoadMission.
    /// </summary>
    public void StartMission(MissionBase mission)
    {
        Debug.Log("MissionManager > start mission " + mission.name);
        _selectedMission = mission;
        mission.Activate();
        _missionComplete = false;
        _missionFailed = false;
        _currentTimeout = _selectedMission.timerSeconds;
        _currentTimer = 0.0f;
    }

    public void StartFreeFlight(DroneType drone)
    {
        Debug.Log("MissionManager > start free flight with \"" + drone + "\""); 
        _freeFlightMission.drone = drone;
        // Only Predator and AGM158 get airStart true; every other drone gets false.
        _freeFlightMission.airStart = drone == DroneType.Predator || drone == DroneType.AGM158;
        StartMission(_freeFlightMission);
    }

    /// <summary>
    /// Marks the mission complete without setting it failed and removes temporary GUI objects;
    /// _missionStarted keeps its value.
    /// </summary>
    public void EndMission()
    {
        GameRoot.Gui.RemoveTempObjects();
        _missionComplete = true;
    }

    #region UI States

    /// <summary>
    /// Clears the result flags and the started gate, and resets every mission in the array.
    /// </summary>
    public void Reset()
    {
        Debug.Log("MissionManager > reset");
        _missionComplete = false;
        _missionFailed = false;
        _missionStarted = false;

        foreach (MissionBase mission in missions)
            mission.Reset();
    }

    /// <summary>
    /// Clears _missionStarted, so LateUpdate stops updating the mission after this.
    /// </summary>
    public void FailMission(MissionFailReason missionFailReason)
    {
        Debug.Log("MissionManager > mission failed");
        GameRoot.ShowHint(Strings.MissionFailedHint);
        _missionFailed = true;
        _missionComplete = true;
        _missionStarted = false;
        _failReason = missionFailReason;
    }

    #endregion

    /// <summary>
    /// Success is checked before failure, and failure before timeout, so a mission that completes
    /// on the same frame its time runs out counts as a success.
    /// </summary>
    private void LateUpdate()
    {
        if (_selectedMission == null || !_missionStarted)
            return;

        // Check for mission success:
        bool missionComplete = _selectedMission.UpdateMission();

        if (missionComplete)
        {
            Debug.Log("MissionManager > mission " + _selectedMission.name + " is complete");
            _missionFailed = false;
            _missionComplete = true;
            _missionStarted = false;
            return;
        }

        if (_selectedMission.isFailed)
        {
            Debug.Log("MissionManager > mission failed");
            GameRoot.ShowHint(Strings.MissionFailedHint);
            _missionFailed = true;
            _missionComplete = true;
            _missionStarted = false;

            // The fail reason separates a crash from any other failure the mission reports.
            if (GameRoot.Player.isCrashed)
                _failReason = MissionFailReason.PlaneCrashed;
            else
                _failReason = MissionFailReason.PrimaryTaskFailed;

            return;
        }

        // Check for timeout:
        if (_currentTimeout > 0.0f)
        {
            // Example: with a 60-second timeout, the mission fails on the first frame where the
            // summed frame times reach 60.
            _currentTimer += Time.deltaTime;

            if (_currentTimer >= _currentTimeout && _currentTimeout > 0.0f)
            {
                GameRoot.ShowHint(Strings.MissionTimeoutHint);
                _failReason = MissionFailReason.Timeout;
                _missionFailed = true;
                _missionComplete = true;
                _missionStarted = false;
            }
        }
    }

    public void MarkedTarget(TaskBase task)
    {
        GameRoot.Gui.ShowLocationMarkerAt(task.target.position);
        task.Complete();
    }

    public void TakeScreenShot()
    {
        Debug.Log("Missions > take screenshot :: " + _selectedMission);
        _selectedMission.currentTask.Complete();
    }

    public Vector3 nextTargetPosition
    {
        get
        {
            // Callers get Vector3.zero when there is no selected mission or no current target.
            if (_selectedMission == null)
                return Vector3.zero;

            Transform target = _selectedMission.currentTarget;

            if (target == null)
                return Vector3.zero;

            return target.position;
        }
    }

    public MissionBase selectedMission
    {
        get { return _selectedMission; }
    }

    public bool isComplete
    {
        get { return _missionComplete; }
    }

    public bool isFailed
    {
        get { return _missionFailed; }
    }

    public float timeLeft
    {
        get
        {
            // A zero timeout means no limit and reports 0. Otherwise the remainder is clamped at
            // 0, so a 60-second limit gives 15 after 45 seconds and 0 after 70.
            if (_currentTimeout == 0.0f)
                return 0.0f;
            else
            {
                return Mathf.Max(0.0f, _currentTimeout - _currentTimer);
            }
        }
    }

    public MissionFailReason failReason
    {
        get
        {
            return _failReason;
        }
    }

    public void SelectMission(string missionId)
    {
        // Linear search by id; on a match, the mission data and its timer are assigned to the
        // mission before returning.
        foreach (MissionBase mission in missions)
        {
            if (mission.missionId == missionId)
            {
                _selectedMission = mission;
                _selectedMission.missionData = GetMissionData(missionId);
                _selectedMission.timerSeconds = _selectedMission.missionData.timer;
                return;
            }
        }

        Debug.LogError("MissionManager > can't find the mission with id \"" + missionId + "\"");
    }

    public MissionData GetMissionData(string missionId)
    {
        // Throws KeyNotFoundException for an id that Initialize did not load from the design data.
        return _missionData[missionId];
    }

    public void LoadMission()
    {
        Debug.Log("MissionManager > loading selected mission");
        _missionStarted = true;
    }

    public MissionData[] GetMissionList()
    {
        return _currentOperation.missions;
    }

    public TaskData[] GetTaskList()
    {
        return _selectedMission.missionData.tasks;
    }

    public TaskData GetTaskByIdx(int idx)
    {
        // Returns the first task whose idx matches, or null when the mission has no data or no
        // task matches.
        if (_selectedMission.missionData == null)
            return null;

        foreach (TaskData task in _selectedMission.missionData.tasks)
            if (task.idx == idx)
                return task;

        return null;
    }
}
