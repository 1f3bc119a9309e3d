/*
 * Mirrors the player's missile count on a button that fires one missile per click while enabled;
 * Update sets that state each frame from ground contact and the remaining count.
 */
using UnityEngine;

public class MissileButton : MonoBehaviour {

    UILabel _label;
    UISprite _background;
    int _missilesLeft;
    bool _enabled = true;

    void Awake() {
        _background = this.GetComponentInChildren<UISprite>();
        _label = this.GetComponentInChildren<UILabel>();
    }

    void OnEnable() {
        // Setting -1 forces the next Update to rewrite the label, unless the count is itself -1.
        _missilesLeft = -1;
    }

    void Update() {
        int missilesLeft = GameRoot.Player.missilesLeft;
        if (GameRoot.Player.isOnGround) {
            DisableButton();
        }
        else if (missilesLeft > 0) {
            EnableButton();
        }
        // Unlike the machine-gun button, grounding does not return early, so the label still
        // refreshes here.
        if (missilesLeft != _missilesLeft) {
            _missilesLeft = missilesLeft;
            _label.text = GameRoot.Language.GetString(Strings.Missiles) + " x" + missilesLeft;
            if (missilesLeft == 0) {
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

    void OnClick() {
        if (!_enabled) return;
        GameRoot.Player.FireMissile();
    }
}
