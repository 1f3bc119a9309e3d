using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Shows one menu panel at a time (overlays keep the panel under them), and drives the HUD: hint
/// label, hint overlay, target frames, location hints and markers, marker and shot buttons, photo
/// panel, timer, throttle slider and steering buttons.
/// </summary>
public class UIManager : MonoBehaviour
{
    // Indexed by ScreenType.
    public GameObject[] panels;

    public UILabel hintLabel;
    public HintOverlay hintOverlay;

    public Transform targetFrameParent;
    public GameObject targetFramePrefab;
    public GameObject locationHintPrefab;
    public GameObject locationMarkerPrefab;

    public MarkerButton markerButton;
    public GameObject shotButton;
    public GameObject photoPanel;
    public UISlider photoProgress;
    public GameObject timerGroup;

    public UISlider throttleSlider;
    public GameObject[] steeringButtons;
    public MachineGunButton gunButton;
    public MissileButton missileButton;

    private ScreenType _current;
    private bool _hasCurrent = false;
    private Stack<ScreenType> _history = new Stack<ScreenType>();
    private List<GameObject> _tempObjects = new List<GameObject>();

    private void Start()
    {
        UpdateButtons();
    }

    /// <summary>
    /// The panel shown before is remembered for ChangePanelBack; with hideCurrent false it stays
    /// visible under the new one. A panel already remembered is gone back to.
    /// </summary>
    public void ShowPanel(ScreenType type, bool hideCurrent = true)
    {
        if (_hasCurrent)
        {
            if (hideCurrent)
                panels[(int)_current].SetActive(false);
            if (_history.Contains(type))
                while (_history.Pop() != type) { }
            else
                _history.Push(_current);
        }
        _current = type;
        _hasCurrent = true;
        panels[(int)type].SetActive(true);
    }

    public void ChangePanelBack()
    {
        if (_history.Count == 0)
            return;
        panels[(int)_current].SetActive(false);
        _current = _history.Pop();
        panels[(int)_current].SetActive(true);
    }

    /// <summary>
    /// Hiding the current panel shows the one remembered before it again.
    /// </summary>
    public void HidePanel(ScreenType type)
    {
        panels[(int)type].SetActive(false);
        if (_hasCurrent && type == _current && _history.Count > 0)
        {
            _current = _history.Pop();
            panels[(int)_current].SetActive(true);
        }
    }

    public void HidePanels(params ScreenType[] types)
    {
        foreach (ScreenType type in types)
            HidePanel(type);
    }

    public void ShowHint(string text)
    {
        hintLabel.text = text;
    }

    public void ClearHint()
    {
        hintLabel.text = string.Empty;
    }

    public void ShowHintOverlay(string text)
    {
        hintOverlay.SetHintText(text);
        hintOverlay.gameObject.SetActive(true);
    }

    /// <summary>
    /// The frame follows the current target by itself (TargetFrame), so the position is not kept.
    /// </summary>
    public GameObject ShowTargetFrame(Vector3 position)
    {
        GameObject frame = AddTempObject(targetFramePrefab);
        frame.transform.parent = targetFrameParent;
        return frame;
    }

    public void HideTargetFrame(GameObject frame)
    {
        RemoveTempObject(frame);
    }

    public GameObject ShowLocationHint(Vector3 position, float radius)
    {
        GameObject hint = AddTempObject(locationHintPrefab);
        hint.transform.position = position;
        hint.transform.localScale = new Vector3(radius, radius, radius);
        return hint;
    }

    public void HideLocationHint(GameObject hint)
    {
        RemoveTempObject(hint);
    }

    public void ShowLocationMarkerAt(Vector3 position)
    {
        AddTempObject(locationMarkerPrefab).transform.position = position;
    }

    /// <summary>
    /// Clears the target frames, location hints and markers still standing.
    /// </summary>
    public void RemoveTempObjects()
    {
        foreach (GameObject tempObject in _tempObjects.ToArray())
            RemoveTempObject(tempObject);
    }

    private GameObject AddTempObject(GameObject prefab)
    {
        GameObject tempObject = (GameObject)Instantiate(prefab);
        _tempObjects.Add(tempObject);
        return tempObject;
    }

    /// <summary>
    /// Hidden at once, so it does not run on in this frame before Destroy takes effect.
    /// </summary>
    private void RemoveTempObject(GameObject tempObject)
    {
        _tempObjects.Remove(tempObject);
        tempObject.SetActive(false);
        Destroy(tempObject);
    }

    public void ShowMarkerButton(TaskBase task)
    {
        markerButton.task = task;
        markerButton.gameObject.SetActive(true);
    }

    public void HideMarkerButton()
    {
        markerButton.gameObject.SetActive(false);
    }

    public void ShowSpyButton()
    {
        shotButton.SetActive(true);
    }

    public void HideSpyButton()
    {
        shotButton.SetActive(false);
    }

    public void ShowPhotoPanel()
    {
        photoPanel.SetActive(true);
    }

    public void HidePhotoPanel()
    {
        photoPanel.SetActive(false);
    }

    public void ShowTimer()
    {
        timerGroup.SetActive(true);
    }

    public void HideTimer()
    {
        timerGroup.SetActive(false);
    }

    public void SetThrottle(float throttle)
    {
        throttleSlider.sliderValue = throttle;
    }

    /// <summary>
    /// Steering buttons show only when the accelerometer does not steer.
    /// </summary>
    public void UpdateButtons()
    {
        foreach (GameObject button in steeringButtons)
            button.SetActive(!Config.USE_ACCELEROMETER);
    }
}
