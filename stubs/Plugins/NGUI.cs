// Stand-in for the NGUI widgets the menus and HUD use. Nothing is drawn: widgets hold their
// values, send their events by message, and lay out or centre their children.
using UnityEngine;

public class UIPanel : MonoBehaviour { }

public class UIImageButton : MonoBehaviour { }

public class UILabel : MonoBehaviour
{
	public string text = string.Empty;
}

public class UISprite : MonoBehaviour
{
	public Color color = Color.white;
}

/// <summary>OnClick toggles; a change sends functionName(bool) to eventReceiver.</summary>
public class UICheckbox : MonoBehaviour
{
	public GameObject eventReceiver;
	public string functionName = "OnActivate";
	bool _checked;

	public bool isChecked {
		get { return _checked; }
		set {
			if (value == _checked) return;
			_checked = value;
			if (eventReceiver != null) eventReceiver.SendMessage(functionName, value);
		}
	}

	void OnClick() { isChecked = !isChecked; }
}

/// <summary>sliderValue runs 0 to 1; a change sends functionName(float) to eventReceiver.</summary>
public class UISlider : MonoBehaviour
{
	public GameObject eventReceiver;
	public string functionName = "OnSliderChange";
	float _value;

	public float sliderValue {
		get { return _value; }
		set {
			value = Mathf.Clamp(value, 0, 1);
			if (value == _value) return;
			_value = value;
			if (eventReceiver != null) eventReceiver.SendMessage(functionName, value);
		}
	}
}

/// <summary>Lays the active children in a column (or a row), one cell apart.</summary>
public class UIGrid : MonoBehaviour
{
	public bool horizontal;
	public float cellWidth = 200, cellHeight = 200;

	public void Reposition()
	{
		int i = 0;
		for (int c = 0; c < transform.childCount; c++) {
			Transform child = transform.GetChild(c);
			if (!child.gameObject.activeSelf) continue;
			child.localPosition = horizontal ? new Vector3(i * cellWidth, 0, 0) : new Vector3(0, -i * cellHeight, 0);
			i++;
		}
	}
}

/// <summary>The push that the next UICenterOnChild.Recenter on the same object uses.</summary>
public class UIDraggablePanel : MonoBehaviour
{
	public Vector3 currentMomentum;
}

/// <summary>Moves its object so that one active child sits at the parent's centre.</summary>
public class UICenterOnChild : MonoBehaviour
{
	public delegate void OnFinished();
	public OnFinished onFinished;
	GameObject _centered;

	public GameObject centeredObject { get { return _centered; } }

	void OnEnable() { Recenter(); }

	/// <summary>Centres the child nearest the centre or, after a push, its neighbour in the push's
	/// direction (content pushed up or left brings the next child); then clears the push.</summary>
	public void Recenter()
	{
		Transform nearest = Nearest(-transform.localPosition, Vector3.zero);
		if (nearest == null) return;
		UIDraggablePanel panel = GetComponent<UIDraggablePanel>();
		if (panel != null && panel.currentMomentum.magnitude > 0) {
			Transform next = Nearest(nearest.localPosition, panel.currentMomentum);
			if (next != null) nearest = next;
			panel.currentMomentum = Vector3.zero;
		}
		transform.localPosition = -nearest.localPosition;
		_centered = nearest.gameObject;
		if (onFinished != null) onFinished();
	}

	/// <summary>The active child nearest point; with a push, only children lying against it.</summary>
	Transform Nearest(Vector3 point, Vector3 push)
	{
		Transform best = null;
		for (int c = 0; c < transform.childCount; c++) {
			Transform child = transform.GetChild(c);
			Vector3 offset = child.localPosition - point;
			if (!child.gameObject.activeSelf || (push.magnitude > 0 && Vector3.Dot(offset, push) >= 0)) continue;
			if (best == null || offset.magnitude < (best.localPosition - point).magnitude) best = child;
		}
		return best;
	}
}

/// <summary>Places its object at relativeOffset, a fraction of the screen from the centre.</summary>
public class UIAnchor : MonoBehaviour
{
	public Vector2 relativeOffset;

	void LateUpdate()
	{
		transform.localPosition = new Vector3(relativeOffset.x * Screen.width, relativeOffset.y * Screen.height, 0);
	}
}
