/// <summary>
/// Scene kind held by UIManager; SELECT is its only value.
/// </summary>
public enum SceneKind
{
    SELECT
}
