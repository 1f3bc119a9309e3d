/*
 * Asks the player to find a target: a marker button is offered while the player is within
 * locateRadius and withdrawn on leaving. The task never sets completion to true itself, so it ends
 * through Complete.
 */
using UnityEngine;

public class LocateTask : TaskBase
{

    public float locateRadius = 100f;
    public bool showLocationHint = true;
    private bool _buttonActive;
    private GameObject _locationHint;

    /// <summary>
    /// Skips base.Activate, so the task hint overlay appears only on first entering the radius.
    /// </summary>
    public override void Activate()
    {
        GameRoot.ShowHint(Strings.LocateHint);
        if (showLocationHint)
        {
            _locationHint = GameRoot.Gui.ShowLocationHint(target.position, locateRadius);
        }
        else
        {
            _locationHint = null;
        }
        _buttonActive = false;
        _complete = false;
        _failed = false;
    }

    public override bool UpdateTask()
    {
        if (_complete) return true;

        float distance = Vector3.Distance(GameRoot.Player.transform.position, target.position);
        // _buttonActive makes show and hide fire once per crossing: with radius 100, moving from
        // 120 m to 80 m shows the button once, and moving back out hides it once.
        if (distance <= locateRadius && _buttonActive == false)
        {
            GameRoot.Gui.ShowMarkerButton(this);
            GameRoot.ShowHint(Strings.MarkerHint);
            _buttonActive = true;
            ShowTaskHint();

        }
        else if (distance > locateRadius && _buttonActive == true)
        {
            GameRoot.Gui.HideMarkerButton();
            GameRoot.ShowHint(Strings.LocateHint);
            _buttonActive = false;
        }
        return base.UpdateTask();
    }

    public override void Deactivate()
    {
        if (_locationHint != null)
        {
            GameRoot.Gui.HideLocationHint(_locationHint);
        }
        GameRoot.ClearHint();
    }
}
