/// <summary>
/// Style choices for a level; Ice is the only one.
/// </summary>
public enum LevelStyles
{
    Ice
}
