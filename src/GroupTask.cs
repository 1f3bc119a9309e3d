/*
 * Runs its active child tasks in parallel as one task. Awake collects them and Activate starts
 * each. UpdateTask updates all children and deactivates those reporting done. It returns true only
 * when every child reports done in the same pass, and a failed child fails the group at once.
 */
using UnityEngine;
#pragma warning disable 219, 168

public class GroupTask : TaskBase
{

    [HideInInspector]
    public TaskBase[] tasks;

    void Awake()
    {
        tasks = GetTasksInChildren(this.gameObject);
        Debug.Log("GroupTask [" + this.ToString() + "] > found " + tasks.Length + " task(s)");
    }

    public override void Activate()
    {
        _complete = false;
        _failed = false;
        foreach (TaskBase child in tasks)
        {
            if (child != this)
                child.Activate();
        }
        base.Activate();
    }

    public override bool UpdateTask()
    {
        bool finished = true;
        bool reached;

        foreach (TaskBase child in tasks)
        {
            reached = child.UpdateTask();
            if (reached)
                child.Deactivate();
            if (!reached)
                finished = false;

            if (child.isFailed)
            {
                _failed = true; 
                // Children after the failed one are not updated on this pass.
                return false;
            }
        }

        return finished;
    }

    public override void Deactivate()
    {
        foreach (TaskBase child in tasks)
        {
            child.Deactivate();
        }
    }

}
