/*
 * Switches between scene cameras by game mode and moves the active one after other updates each
 * frame. Awake maps each mode to a camera and deactivates them all. SwitchMode deactivates the
 * previous camera, then activates the camera for the new mode and tags it MainCamera. LateUpdate
 * positions that camera according to the mode, and menu mode leaves no camera active.
 */
using UnityEngine;
using System.Collections.Generic;

public enum CameraMode
{
    CameraFollow,
    CameraPhoto,
    CameraMenu,
    CameraCinematic
}

public class CameraManager : MonoBehaviour
{
    public Camera follow;
    public Camera photo;

    private Dictionary<CameraMode, Camera> _cameras;
    private CameraMode _currentMode;
    private Camera _currentCamera;

    private void Awake()
    {
        // Prepare list of available cameras:
        _cameras = new Dictionary<CameraMode, Camera>();
        _cameras[CameraMode.CameraFollow] = follow;
        _cameras[CameraMode.CameraPhoto] = photo;
        // Cinematic mode reuses the follow camera, so that camera appears twice among the values
        // below and is deactivated twice.
        _cameras[CameraMode.CameraCinematic] = follow;

        // Disable all cameras:
        foreach (Camera camera in _cameras.Values)
        {
            Debug.Log("CameraManager > disabling camera " + camera);
            // Only the camera chosen by SwitchMode carries the MainCamera tag.
            camera.gameObject.tag = string.Empty;
            camera.gameObject.SetActive(false);
        }
    }

    public void SwitchMode(CameraMode mode)
    {
        // Disable previously enabled cameras:
        if (_currentCamera != null)
        {
            _currentCamera.gameObject.SetActive(false);
            _currentCamera.gameObject.tag = string.Empty;
        }

        Debug.Log("CameraManager > switch camera mode " + mode);
        _currentMode = mode;

        // CameraMenu has no entry in the dictionary, so it must return before the lookup below,
        // which would throw for it.
        if (mode == CameraMode.CameraMenu)
        {
            _currentCamera = null;
            return;
        }

        _currentCamera = _cameras[mode];
        _currentCamera.gameObject.SetActive(true);
        _currentCamera.gameObject.tag = "MainCamera";
    }

    private void LateUpdate()
    {
        switch (_currentMode)
        {
            // Make regular camera follow player:
            case CameraMode.CameraFollow:
                Transform player = GameRoot.Player.transform;
                // Example: a player at the origin facing +Z puts the camera at (0, 6, -10),
                // looking at (0, 0, 3).
                _currentCamera.transform.position = player.position + Vector3.up * 6.0f - player.forward * 10.0f;
                _currentCamera.transform.LookAt(player.position + player.forward * 3.0f);
                break;

            // Make photo camera follow player:
            case CameraMode.CameraPhoto:
                player = GameRoot.Player.transform;
                if (!GameRoot.Player.isOnGround)
                    _currentCamera.transform.position = player.position + Vector3.down * 5.0f;
                break;

            // Make cinematic camera do its job:
            case CameraMode.CameraCinematic:
                player = GameRoot.Player.transform;

                // Rotate camera over player's head:
                _currentCamera.transform.RotateAround(player.position, Vector3.up, Config.CinematicCameraSpeed * Time.deltaTime);

                // Set up min/max camera distance:
                Vector3 dirToPlayer = (_currentCamera.transform.position - player.position).normalized * Config.CinematicDistance + player.position;
                _currentCamera.transform.position = Vector3.MoveTowards(_currentCamera.transform.position, dirToPlayer, Time.deltaTime * Config.CinematicCameraRadiusSpeed);

                _currentCamera.transform.LookAt(player.position);
                break;
        }
    }
}
