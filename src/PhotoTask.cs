/*
 * On every update, shows the spy button while the player is within activationRadius of the target
 * and hides it outside that radius. Completion is set only through Complete. Deactivate hides the
 * frame and the button and clears completion.
 */
using UnityEngine;

public class PhotoTask : TaskBase
{

    public float activationRadius = 100f;
    private GameObject _frame;

    public override void Activate()
    {
        GameRoot.ShowHint(Strings.PhotoHint);
        _frame = GameRoot.Gui.ShowTargetFrame(this.target.position);
        _complete = false;
        base.Activate();
    }

    public override bool UpdateTask()
    {
        float distance = Vector3.Distance(GameRoot.Player.position, target.position);
        if (distance <= activationRadius)
        {
            GameRoot.Gui.ShowSpyButton();
        }
        else
        {
            GameRoot.Gui.HideSpyButton();
        }
        return base.UpdateTask();

    }

    public override void Deactivate()
    {
        GameRoot.ClearHint();
        GameRoot.Gui.HideTargetFrame(_frame);
        _complete = false;
        GameRoot.Gui.HideSpyButton();
    }
}
