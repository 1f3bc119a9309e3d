/*
 * Menu game state. On entry it shows the menu background, disables plane controls and the scene
 * cameras, then shows either the title screen or the result of the mission that just ended.
 */
using UnityEngine;

public class MenuState : StateBase
{
    public UIPanel commonBack;

    private void Awake()
    {
        GameRoot.Gui.HidePanels(ScreenType.MissionFail, ScreenType.MissionSuccess);
    }

    public override void EnterState()
    {
        commonBack.gameObject.SetActive(true);
        GameRoot.ActivatePlaneControls(false);
        GameRoot.Cameras.SwitchMode(CameraMode.CameraMenu);

        if (!GameRoot.Missions.isComplete)
            GameRoot.Gui.ShowPanel(ScreenType.Title);
        else
        {
            if (GameRoot.Missions.isFailed)
                GameRoot.Gui.ShowPanel(ScreenType.MissionFail);
            else
                GameRoot.Gui.ShowPanel(ScreenType.MissionSuccess);

            // Reset runs after isFailed has been read and clears the result, so the next entry to
            // the menu shows the title.
            GameRoot.Missions.Reset();
        }

        base.EnterState();
    }

    public override void LeaveState()
    {
        commonBack.gameObject.SetActive(false);
        GameRoot.Gui.HidePanels(ScreenType.Briefing, ScreenType.SelectAircraft);
        base.LeaveState();
    }
}
