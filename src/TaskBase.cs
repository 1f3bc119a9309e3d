/*
 * Base for mission tasks. Activate clears both flags and shows the task's hint overlay, and
 * UpdateTask marks failure on a crash and returns completion. Complete marks the task done, and
 * GetTasksInChildren gathers tasks from a root's direct children.
 */
using UnityEngine;
#pragma warning disable 219, 168

public class TaskBase : MonoBehaviour
{   

    public Transform target;
    public int index;  

    protected bool _complete;
    protected bool _failed;

    public virtual void Activate()
    {
        _complete = false;
        _failed = false;
        ShowTaskHint();
    }

    protected void ShowTaskHint()
    {
        // The hint entry is found through this task's index; tasks without an entry or with an
        // empty hint show no overlay.
        TaskData taskData = GameRoot.Missions.GetTaskByIdx(this.index);
        if (taskData != null) {
            if (taskData.hint != string.Empty) {
                GameRoot.Gui.ShowHintOverlay(taskData.hint);
            }
        }
    }

    public virtual bool UpdateTask()
    {
        // A crash sets failure, but the completion flag is still returned, so callers check
        // isFailed separately.
        if (GameRoot.Player.isCrashed)
        {
            _failed = true;
        }
        return _complete;
    }

    public void Reset()
    {
        _complete = false;
        _failed = false;
    }

    public virtual void Deactivate()
    {
    }

    public virtual void Complete()
    {
        Debug.Log("Task [" + this.ToString() + "] marked as complete");
        _complete = true;
    }

    public bool isComplete {
        get
        {
            return _complete;
        }
    }
    public bool isFailed
    {
        get { return _failed; }
    }

    public static TaskBase[] GetTasksInChildren(GameObject root)
    {
        int count = root.transform.childCount;
        int taskCount = 0;
        TaskBase[] tasks = new TaskBase[count];
        for (int i = 0; i < count; i++)
        {
            Transform child = root.transform.GetChild(i);
            // Only direct children that are active themselves are taken. For example, five
            // children, two of them inactive and one lacking a TaskBase, give an array of two in
            // child order.
            if (!child.gameObject.activeSelf) {
                continue;
            }
            TaskBase childTask = child.GetComponent<TaskBase>();
            if (childTask != null)
            {
                tasks[taskCount] = childTask;
                taskCount++;
            }
        }

        System.Array.Resize(ref tasks, taskCount);
        return tasks;
    }
}
