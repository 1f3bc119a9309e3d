/*
 * Base for game states. EnterState and LeaveState toggle isActive, and overrides call the base
 * versions to keep it correct.
 */
using UnityEngine;

public enum StateEnum
{
    GameState,
    MenuState
}

public class StateBase : MonoBehaviour
{
    public StateEnum stateType;
    private bool _isActive = false;

    public bool isActive
    {
        get { return _isActive; }
    }

    public virtual void EnterState()
    {
        _isActive = true;
    }

    public virtual void LeaveState()
    {
        _isActive = false;
    }
}
