/// <summary>
/// Lists the three movement states a character can be in.
/// </summary>
public enum CharState
{
    Idle,
    Run,
    Jump
}
