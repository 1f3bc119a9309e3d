/*
 * Completes a bombing objective when the player's bomb event reports a hit on an object tagged
 * like the target. Activate shows a hint and a target frame and subscribes to the event, and
 * Deactivate undoes all three. The two calls must stay paired, or the handler runs twice. Crash
 * failure and the returned result come from TaskBase.UpdateTask.
 */
using UnityEngine;
#pragma warning disable 168, 219

public class BombTask : TaskBase
{

    private float _lastTimeCheckedMissiles;
    private GameObject _frame;

    public override void Activate()
    {
        GameRoot.ShowHint(Strings.BombHint);
        GameRoot.Player.OnBombEvent += HandleOnBombEvent;
        // Kept so Deactivate can hide this same frame.
        _frame = GameRoot.Gui.ShowTargetFrame(target.transform.position);
        _complete = false;
        base.Activate();
    }

    private void HandleOnBombEvent(GameObject hitObject)
    { 
        if (hitObject.CompareTag(target.tag))
        {
             _complete = true;
            GameRoot.World.AddVillageExplosion(this.target.position);
            GameRoot.ShowHint(Strings.TargetDestroyed); 
        }
    }

    public override bool UpdateTask()
    {
        if (GameRoot.Player.missiles == 0 &&  _lastTimeCheckedMissiles == 0)
        { 
            _lastTimeCheckedMissiles = Time.deltaTime;   
        }

        return base.UpdateTask();
    }


  
    public override void Deactivate()
    { 
        GameRoot.ClearHint();
        GameRoot.Player.OnBombEvent -= HandleOnBombEvent;
        GameRoot.Gui.HideTargetFrame(_frame);
     }
 
}
