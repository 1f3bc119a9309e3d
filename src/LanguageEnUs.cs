/*
 * Defines the ids of all user-facing text and builds their English versions. GetStrings returns a
 * new dictionary on each call, with an entry for every Strings member. LanguageManager stores that
 * dictionary and reads from it by id.
 */
using System.Collections.Generic;

public enum Strings
{
    MarkerHint,
    RelandHint,
    LocateHint,
    CrashHint,
    PhotoHint,
    BombHint,
    TakeOffHint,
    MachineGunHint,
    NukeHint,
    FreeFlightHint,
    TargetDestroyed,
    MissionFailedHint,
    MissionCompleteHint,
    MissionTimeoutHint,
    DroneGlobalHawk,
    DroneReaper,
    DronePredator,
    DroneX47,
    DroneAGM158,
    Missiles,
    Ammo
}

public class LanguageEnUs
{
    public static Dictionary<Strings, string> GetStrings()
    {
        // Every member needs an entry because LanguageManager.GetString uses the indexer, which
        // throws KeyNotFoundException for an id with no entry.
        Dictionary<Strings, string> strings = new Dictionary<Strings, string>();

        // Tooltips:
        strings[Strings.LocateHint] = "Locate target in the specified area";
        strings[Strings.MarkerHint] = "When target is in sight, tap & hold it until the marker is deployed";
        strings[Strings.RelandHint] = "Reland the plane to complete the mission";
        strings[Strings.CrashHint] = "Crash the drone outside force field to complete mission";
        // The \n splits the hint over two lines.
        strings[Strings.PhotoHint] = "Make a photo of the location.\nFly above target and press the photo button";
        strings[Strings.BombHint] = "Bomb the target.\nDon't run out of missiles!";
        strings[Strings.TakeOffHint] = "Perform a successful take-off";
        // With string.Format, the counts 2 and 5 fill the placeholders to give "Eleminated 2 of
        // 5".
        strings[Strings.MachineGunHint] = "Machine gun the targets.\nEleminated {0} of {1}";
        strings[Strings.NukeHint] = "Nuke the target by crashing into it";
        strings[Strings.FreeFlightHint] = "Free flight mode\nExit the mission by crashing or aborting";

        // Other:
        strings[Strings.TargetDestroyed] = "Target destroyed";
        strings[Strings.MissionCompleteHint] = "Mission complete";
        strings[Strings.MissionFailedHint] = "Mission failed";
        strings[Strings.MissionTimeoutHint] = "Time out!";

        // Drone type titles:
        strings[Strings.DroneGlobalHawk] = "Global Hawk";
        strings[Strings.DronePredator] = "Predator";
        strings[Strings.DroneReaper] = "Reaper";
        strings[Strings.DroneX47] = "X47B";
        strings[Strings.DroneAGM158] = "AGM-158";

        // GUI:
        strings[Strings.Missiles] = "Missiles";
        strings[Strings.Ammo] = "Ammo";

        return strings;
    }
}
