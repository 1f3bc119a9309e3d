/*
 * Once the player is on the ground, completes if the world reports the position as a valid airport
 * and fails otherwise. The base call still fails the task on a crash and returns the completion
 * flag.
 */
using UnityEngine;

public class LandTask : TaskBase
{

    private GameObject _frame;

    public override void Activate()
    {
        GameRoot.ShowHint(Strings.RelandHint);
        _frame = GameRoot.Gui.ShowTargetFrame(target.position);
        base.Activate();
    }

    public override bool UpdateTask()
    {
        if (GameRoot.Player.isOnGround)
        {
            if (GameRoot.World.CheckValidAirport(GameRoot.Player.position))
            {
                _complete = true;
            }
            else
            {
                _failed = true;
            }
        }
        return base.UpdateTask();
    }

    public override void Deactivate()
    {
        GameRoot.ClearHint();
        GameRoot.Gui.HideTargetFrame(_frame);
    }

}
