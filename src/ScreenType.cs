/// <summary>
/// Identifies the GUI screens and panels that are shown or hidden through GameRoot.Gui.
/// </summary>
public enum ScreenType
{
    Title,
    GameType,
    MissionSelect,
    Briefing,
    MissionFail,
    MissionSuccess,
    SelectAircraft,
    PauseOverlay,
    Settings,
    HUD
}
