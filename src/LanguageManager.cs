/*
 * Loads the localised string table and the game design data when the object wakes, then serves
 * both to other code. Both language choices use the English table. The design data is read from
 * the Resources text asset "gamedesign" and deserialised into GameDesignData with XmlSerializer.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Xml;
using System.Xml.Serialization;

public enum Language
{
    Default,
    EN_US
}

public class LanguageManager : MonoBehaviour
{
    public Language language;

    private GameDesignData _gameDesign;
    private Dictionary<Strings, string> _strings;

    private void Awake()
    {
        // Load strings from language class:
        switch (language)
        {
            case Language.Default:
                _strings = LanguageEnUs.GetStrings();
                break;
            case Language.EN_US:
                _strings = LanguageEnUs.GetStrings();
                break;
        }

        // Load game design from Resources:
        XmlSerializer serializer = new XmlSerializer(typeof(GameDesignData));
        TextAsset gameDesignRaw = Resources.Load("gamedesign", typeof(TextAsset)) as TextAsset;

        // If the asset is missing, Awake stops here and gameDesign stays null for later readers
        // such as MissionManager.Initialize.
        if (gameDesignRaw == null)
        {
            Debug.LogError("gamedesign.xml not found");
            return;
        }

        Debug.Log("Language > loaded string data " + gameDesignRaw.text.Length + " symbols");

        System.IO.StringReader stringReader = new System.IO.StringReader(gameDesignRaw.text);
        // With XmlResolver set to null, the reader does not resolve external resources such as a
        // DTD.
        XmlReader xmlReader = new XmlTextReader(stringReader) { XmlResolver = null };

        _gameDesign = (GameDesignData)serializer.Deserialize(xmlReader);

        stringReader.Close();
        xmlReader.Close();

        Debug.Log("Language > loaded game design data:\n" + _gameDesign.GetStats());
    }

    public GameDesignData gameDesign
    {
        get { return _gameDesign; }
    }

    public string GetString(Strings stringId)
    {
        // Throws KeyNotFoundException if the id has no entry.
        return _strings[stringId];
    }

    public string GetDroneName(DroneType droneType)
    {
        switch (droneType)
        {
            case DroneType.GlobalHawk: return GetString(Strings.DroneGlobalHawk);
            case DroneType.Reaper: return GetString(Strings.DroneReaper);
            case DroneType.Predator: return GetString(Strings.DronePredator);
            case DroneType.X47: return GetString(Strings.DroneX47);
            case DroneType.AGM158: return GetString(Strings.DroneAGM158);
            // Reached only for values outside the DroneType enum, since every declared member has
            // a case.
            default: return "{drone undefined}";
        }
    }
}
