/*
 * Completes on the first update in which the player is off the ground, after showing a takeoff
 * hint. The base call still fails the task on a crash.
 */
using UnityEngine;

public class TakeoffTask : TaskBase {

    public override void Activate()
    {
        GameRoot.ShowHint(Strings.TakeOffHint);
        _complete = false;
        base.Activate();
    }

    public override bool UpdateTask()
    {
        if (!GameRoot.Player.isOnGround)
        {
            Debug.Log("TakeoffTask > complete");
            _complete = true;
        }
        return base.UpdateTask();
    }

    public override void Deactivate()
    {
        GameRoot.ClearHint();
    }
}
