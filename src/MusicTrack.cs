/// <summary>
/// Identifies the two music tracks: title screen and in-game.
/// </summary>
public enum MusicTrack
{
    TitleMusic,
    GameMusic,
}
