/*
 * Holds the current game state and switches between the menu and game states, calling LeaveState
 * on the old state before EnterState on the new one.
 */
using UnityEngine;

public class StateManager : MonoBehaviour
{
    public StateBase menuState;
    public StateBase gameState;

    private StateBase _state;

    public StateEnum state
    {
        // Throws until ChangeState has set a state.
        get { return _state.stateType; }
    }

    public void ChangeState(StateEnum state)
    {
        Debug.Log("GameRoot > enter state : " + state);

        if (_state != null)
            _state.LeaveState();

        StateBase nextState = null;

        switch (state)
        {
            case StateEnum.GameState:
                nextState = gameState;
                break;

            case StateEnum.MenuState:
                nextState = menuState;
                break;
        }

        _state = nextState;
        _state.EnterState();
    }
}
