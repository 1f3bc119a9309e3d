/*
 * Counts machine-gun hits on objects tagged like the target and completes once the count reaches
 * totalTargets. A localized progress hint is refreshed on each hit. Activate subscribes to the
 * player's event and Deactivate unsubscribes, so the two must stay paired.
 */
using UnityEngine;
#pragma warning disable 219, 168

public class MachineGunTask : TaskBase
{

    public int totalTargets = 0;
    private int _eliminatedTargets = 0;
    private GameObject _frame;

    public override void Activate()
    {
        _eliminatedTargets = 0;
        // Objects counted in an earlier play get the target's tag back.
        for (int i = 0; i < target.childCount; i++)
            target.GetChild(i).tag = target.tag;
        GameRoot.Player.OnMachineGunEvent += HandleOnMachineGunEvent;
        _complete = false;
        _frame = GameRoot.Gui.ShowTargetFrame(target.transform.position);
        UpdateHint();
        base.Activate();
    }

    private void HandleOnMachineGunEvent(GameObject hitObject)
    {
        if (hitObject.CompareTag(target.tag))
        {
            GameRoot.World.AddVillageExplosion(this.target.position);
            // Clearing the tag stops one object from being counted twice; Activate gives the
            // target's children their tag again.
            hitObject.tag = string.Empty;
            _eliminatedTargets ++;
            UpdateHint();

            // For example, with totalTargets 3 the count goes 1, 2, 3, and the third hit completes
            // the task.
            if (_eliminatedTargets == totalTargets) 
            {
                _complete = true;            
            }
        }
    }

    private void UpdateHint() 
    {
        // The localized format string takes the hit count as argument 0 and totalTargets as
        // argument 1.
        GameRoot.ShowHint(string.Format(GameRoot.Language.GetString(Strings.MachineGunHint), _eliminatedTargets, totalTargets));
    }

    public override bool UpdateTask()
    {
        return base.UpdateTask();
    }

    public override void Deactivate()
    {
        GameRoot.ClearHint();
        GameRoot.Player.OnMachineGunEvent -= HandleOnMachineGunEvent;
        GameRoot.Gui.HideTargetFrame(_frame);
    }

}
