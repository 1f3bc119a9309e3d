/*
 * Represents one mission list entry and keeps its label text, mission id and locked state in
 * fields until Start has found its child parts, then applies them. Setters called earlier, as
 * MissionSelectList does right after instantiation, only store the value. Start then pushes the
 * label and the id onto the skins' SelectMissionCommand and shows the disabled skin if the entry
 * is locked.
 */
using UnityEngine;

public class MissionListItem : MonoBehaviour
{
	UILabel _label;
	string _labelText;
	GameObject _normalSkin;
	GameObject _disabledSkin;
	GameObject _completedSkin;
	GameObject _lockIcon;
	string _missionId;
	
	public int index;
	
	bool _locked;
	
	// Use this for initialization
	void Start ()
	{
		_normalSkin = transform.FindChild("Normal").gameObject;
		_completedSkin = transform.FindChild("Completed").gameObject;
		_disabledSkin = transform.FindChild("Disabled").gameObject;
		
		_label = transform.FindChild("Label").gameObject.GetComponent<UILabel>();
		_lockIcon = transform.FindChild("Lock").gameObject;
		
		_normalSkin.SetActive(true);
		_disabledSkin.SetActive(false);
		_completedSkin.SetActive(false);
		
		transform.localScale = new Vector3(1f,1f,1f);
		
		_label.text = _labelText;
		
		if(_normalSkin != null)
		{
			_normalSkin.GetComponent<SelectMissionCommand>().missionId = missionId;
		}
		
		if(_completedSkin != null)
		{
			_completedSkin.GetComponent<SelectMissionCommand>().missionId = missionId;
		}
		
		if(_locked) {
			Lock();
		}
	}
	
	public void Lock()
	{
		// Before Start the parts are still unset, so Lock only records _locked, and Start calls it
		// again.
		if(_lockIcon != null) {
			_disabledSkin.SetActive(true);
			_normalSkin.SetActive(false);
			_completedSkin.SetActive(false);
		}
		
		_locked = true;		
	}
	
	public string label
	{
		get
		{
			return _labelText;
		}
		
		set
		{
			_labelText = value;
			if(_label != null)
			{
				_label.text = _labelText;
			}
		}
	}
	
	public string missionId
	{
		get
		{
			return _missionId;
		}
		
		set
		{
			_missionId = value;
			if(_normalSkin != null)
			{
				_normalSkin.GetComponent<SelectMissionCommand>().missionId = missionId;
			}
			
			if(_completedSkin != null)
			{
				_completedSkin.GetComponent<SelectMissionCommand>().missionId = missionId;
			}
		}
	}
}
