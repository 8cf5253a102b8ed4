/// <summary>
/// Input state; CantTouch makes GameCtrl ignore taps and Undo.
/// </summary>
public enum GameState
{
    Teaching,
    WaitForTouch,
    CantTouch
}
