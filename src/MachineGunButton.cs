/*
 * Mirrors the player's machine-gun ammo on an on-screen button: each frame Update reads the count,
 * dims and blocks the button while grounded or empty, and fires continuously while a press is
 * held.
 */
using UnityEngine;

public class MachineGunButton : MonoBehaviour {

    UILabel _label;
    UISprite _background;
    int _ammoLeft;
    bool _hold;
    bool _enabled = true;

    void Awake() {
        _background = this.GetComponentInChildren<UISprite>();
        _label = this.GetComponentInChildren<UILabel>();
    }

	void OnEnable () {
        // Setting -1 makes the next Update see a change and rewrite the label, unless the count is
        // itself -1.
        _ammoLeft = -1;
	}

    void Update() {
        int ammoLeft = GameRoot.Player.machineGunAmmo;
        if (GameRoot.Player.isOnGround) {
            // Returning early also skips firing and the label refresh until the player is
            // airborne.
            DisableButton();
            return;
        }
        if (ammoLeft > 0) EnableButton();
        if (_hold && ammoLeft > 0) GameRoot.Player.FireMachineGun();
        if (ammoLeft != _ammoLeft) {
            _ammoLeft = ammoLeft;
            _label.text = GameRoot.Language.GetString(Strings.Ammo) + " x" + ammoLeft;
            if (ammoLeft == 0) {
                DisableButton();
            }
            else {
                EnableButton();
            }
        }
    }

    void DisableButton() {
        _background.color = new Color(1, 1, 1, 0.5f);
        _enabled = false;
    }

    void EnableButton() {
        _background.color = new Color(1, 1, 1, 1);
        _enabled = true;
    }

    void OnPress(bool hold) {
        // A disabled button takes no new press, but a release always ends the hold.
        if (!_enabled && hold) return;
        _hold = hold;
    }
}
