/*
 * Completes when the player crashes at least crashRadius from the target, and fails when the crash
 * is closer. A location hint of that radius is shown meanwhile. UpdateTask replaces the base
 * check, so a crash is judged by distance rather than failing outright.
 */
using UnityEngine;

public class CrashTask : TaskBase {

    public float crashRadius = 100f;
    private GameObject _hint;

    public override void Activate()
    {
        GameRoot.ShowHint(Strings.CrashHint);
        _hint = GameRoot.Gui.ShowLocationHint(target.position, crashRadius);
        _complete = false;
        base.Activate();
    }

    public override bool UpdateTask()
    {
        if (GameRoot.Player.isCrashed == true) {
                        
            float distance = Vector3.Distance(target.transform.position, GameRoot.Player.transform.position);
            Debug.Log("CrashTask > crashed drone " + distance + " m from target");
            
            // For example, with crashRadius 100 a crash 150 m away completes the task, and one at
            // 60 m fails it.
            if (distance >= crashRadius) {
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
        GameRoot.Gui.HideLocationHint(_hint);
    }
}
