/// <summary>
/// Background choices for a level; SnowIce is the only one.
/// </summary>
public enum LevelBackgrounds
{
    SnowIce
}
