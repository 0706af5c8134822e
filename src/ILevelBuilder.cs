/*
 * Declares a builder whose adding calls each return a builder, so the calls chain, and whose
 * ListLevels gives the Level objects built so far.
 */
using System.Collections.Generic;

/// <summary>
/// The fluent calls that build a tree of levels.
/// </summary>
public interface ILevelBuilder
{
    ILevelBuilder AddSibling(string levelName, string levelPattern, LevelBackgrounds levelBackground, LevelStyles levelStyle);

    ILevelBuilder AddChild(string levelName, string levelPattern, LevelBackgrounds levelBackground, LevelStyles levelStyle);

    ILevelBuilder AddPortal();

    ILevelBuilder AddLevel(string levelName, string levelPattern, LevelBackgrounds levelBackground, LevelStyles levelStyle);

    List<Level> ListLevels();

    ILevelBuilder Parent();
}
