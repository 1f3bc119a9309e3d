/*
 * Completes when the player crashes within crashRadius of the target, and fails when the crash is
 * farther away. A target frame is shown meanwhile. UpdateTask replaces the base check, so a crash
 * is judged by distance instead of failing outright.
 */
using UnityEngine;

public class NukeTask : TaskBase {

    public float crashRadius = 100f;
    private GameObject _frame;

    public override void Activate()
    {
        GameRoot.ShowHint(Strings.NukeHint);
        _frame = GameRoot.Gui.ShowTargetFrame(this.target.position);
        _complete = false;
        base.Activate();
    }

    public override bool UpdateTask()
    {
        if (GameRoot.Player.isCrashed == true) {
                        
            float distance = Vector3.Distance(target.transform.position, GameRoot.Player.transform.position);
            Debug.Log("CrashTask > crashed drone " + distance + " m from target");
            
            // With crashRadius 100, a crash 40 m away completes the task, and one at 150 m fails
            // it.
            if (distance <= crashRadius) {
                GameRoot.ShowHint(Strings.MissionCompleteHint);
                _complete = true;
                _failed = false;
                return true;
            } else {
                _failed = true;
                return false;
            }

            
        }

        return _complete;
    }

    public override void Deactivate()
    {
        GameRoot.ClearHint();
        GameRoot.Gui.HideTargetFrame(_frame);
    }
}
