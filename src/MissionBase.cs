/*
 * Drives one mission as a sequence of the task components on its active children, run one at a
 * time in index order. Activate spawns the drone, then after a fixed update resets the player and
 * starts the first task. UpdateMission is called repeatedly: it advances when the current task
 * reports done and flags the mission failed when that task fails. Reset clears the mission and
 * every task's flags.
 */
using UnityEngine;
using System.Collections;
#pragma warning disable 168, 219

public class MissionBase : MonoBehaviour
{

    [HideInInspector]
    public TaskBase[] tasks;
    [HideInInspector]
    public MissionData missionData;
    [HideInInspector]
    public float timerSeconds;
    private TaskBase _currentTask;
    private int _currentIdx = 0;

    public string missionId;
    public bool airStart;
    public Transform airSpawn;
    public DroneType drone;

    private bool _failed;

    void Awake()
    {
        tasks = GetTasksInChildren(this.gameObject);
        Debug.Log("Mission [" + this.ToString() + "] > found " + tasks.Length + " task(s)");
        System.Array.Sort(tasks, CompareTasks);
    }

    private static TaskBase[] GetTasksInChildren(GameObject root)
    {
        return TaskBase.GetTasksInChildren(root);
    }

    /// <summary>
    /// Orders tasks by ascending index, so indexes 3, 1, 2 run as 1, 2, 3. Array.Sort is not
    /// stable, so tasks with equal indexes run in no guaranteed order.
    /// </summary>
    public static int CompareTasks(TaskBase task1, TaskBase task2)
    {
        if (task1.index < task2.index) {
            return -1;
        } else if (task1.index > task2.index) {
            return 1;
        }
        return 0;
    }

    public void Activate()
    {
        _failed = false;
        GameRoot.CreatePlane(drone);
        // Needs at least one task; with none, this indexing throws.
        _currentTask = tasks[0];
        _currentIdx = 0;
        if (timerSeconds != 0)
        {
            GameRoot.Gui.ShowTimer();
        }
        // The first task is set now but only activated in the coroutine, after the player reset.
        StartCoroutine(ResetPlayerLater());
        // The hint comes from the mission selected in GameRoot.Missions, not from this component's
        // missionData field.
        MissionData selectedMissionData = GameRoot.Missions.selectedMission.missionData;
        if (selectedMissionData != null) {
            if (selectedMissionData.hint != string.Empty && selectedMissionData.hint != null) {
                StartCoroutine(ShowMissionHintLater(selectedMissionData.hint));
            }
        }
    }

    private IEnumerator ShowMissionHintLater(string hint) {
        yield return new WaitForSeconds(2.0F);
        GameRoot.Gui.ShowHintOverlay(hint);
    }

    private IEnumerator ResetPlayerLater()
    {
        yield return new WaitForFixedUpdate();
        ResetPlayer();
        Debug.Log("Mission Base > activate task #" + _currentIdx + ": " + _currentTask);
        _currentTask.Activate();
    }

    public void Reset()
    {
        _failed = false;
        _currentTask = null;
        _currentIdx = 0;
        foreach (TaskBase task in tasks)
        {
            task.Reset();
        }
    }

    private void ResetPlayer()
    {
        if (airStart)
        {
            GameRoot.Player.ResetToAir(airSpawn);
        }
        else
        {
            GameRoot.Player.ResetToAirport();
        }
    }

    public TaskBase currentTask
    {
        get { return _currentTask; }
    }

    public Transform currentTarget
    {
        // Throws when there is no current task, as after Deactivate, Reset or completion.
        get { return _currentTask.target; }
    }

    public bool isFailed
    {
        get { return _failed; }
    }

    public void Deactivate()
    {
        _currentTask = null;
        GameRoot.Gui.HideTimer();
    }

    public bool UpdateMission()
    {
        // A null task means the sequence ran out or the mission was reset or deactivated, so the
        // mission reports done.
        if (_currentTask == null)
        {
            return true;
        }

        bool reached = _currentTask.UpdateTask();
        if (reached)
        {
            if (NextTask() == false)
            {
                Debug.Log("MissionBase > no more tasks, complete");
                return true;
            }
        }
        // Returns false both while running and on failure, so callers must read isFailed to tell
        // the two apart.
        if (_currentTask.isFailed)
        {
            _failed = true;
            return false;
        }
        return false;
    }

    private bool NextTask()
    {
        if (_currentTask != null)
        {
            _currentTask.Deactivate();
        }            
        
        // With two tasks, finishing task 0 moves to task 1. Finishing task 1 makes the index 2,
        // equal to the length, so the mission completes.
        _currentIdx++;
        if (_currentIdx == tasks.Length)
        {
            _currentTask = null;
            return false;
        }
        _currentTask = tasks[_currentIdx];
        _currentTask.Activate();

        Debug.Log("MissionBase > new task: #" + _currentIdx + ", " + _currentTask.name);
        return true;
    }

}
