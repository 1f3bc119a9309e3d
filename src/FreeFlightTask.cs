/*
 * Shows a free-flight hint; only a call to Complete marks it done, and a crash fails it.
 */
using UnityEngine;

public class FreeFlightTask : TaskBase {

    public override void Activate()
    {
        GameRoot.ShowHint(Strings.FreeFlightHint);
        base.Activate();
    }

    public override void Deactivate()
    {
        GameRoot.ClearHint();
    }

}
