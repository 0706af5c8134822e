/*
 * Builds a tree of levels through a fluent chain where each call returns the node the next call
 * acts on. AddChild descends into the new child, AddSibling adds under the parent, and AddPortal
 * adds a portal child then climbs to the parent. A node with no parent counts as its own parent.
 */
using System.Collections.Generic;

public class Level : ILevelBuilder
{
    public Level(string worldName)
    {
        LevelName = worldName;
    }

    public string LevelName { get; set; }

    public string LevelPattern { get; set; }

    public LevelBackgrounds LevelBackground { get; set; }

    public LevelStyles LevelStyle { get; set; }

    public bool IsPortal { get; set; }

    private Level parent;
    private List<Level> childLevels = new List<Level>();

    public ILevelBuilder AddSibling(string levelName, string levelPattern, LevelBackgrounds levelBackground, LevelStyles levelStyle)
    {
        // On the root, Parent returns the root itself, so the "sibling" becomes a child of the
        // root.
        this.Parent().AddChild(levelName, levelPattern, levelBackground, levelStyle);

        return this;
    }

    private ILevelBuilder AddChild(string levelName, string levelPattern, LevelBackgrounds levelBackground, LevelStyles levelStyle, bool isPortal)
    {
        var level = new Level(levelName);
        level.LevelPattern = levelPattern;
        level.LevelBackground = levelBackground;
        level.LevelStyle = levelStyle;
        level.IsPortal = isPortal;
        // This link is what lets Parent, AddSibling and AddPortal climb out of the new level.
        level.parent = this;
        this.childLevels.Add(level);

        return level;
    }

    public ILevelBuilder AddChild(string levelName, string levelPattern, LevelBackgrounds levelBackground, LevelStyles levelStyle)
    {
        return this.AddChild(levelName, levelPattern, levelBackground, levelStyle, false);
    }

    public ILevelBuilder AddPortal()
    {
        this.AddChild("Portal", string.Empty, LevelBackgrounds.SnowIce, LevelStyles.Ice, true);
        
        return this.Parent();
    }

    public ILevelBuilder AddLevel(string levelName, string levelPattern, LevelBackgrounds levelBackground, LevelStyles levelStyle)
    {
        this.AddChild(levelName, levelPattern, levelBackground, levelStyle);
        
        // Unlike AddChild, which descends into the new level, this keeps the chain at this level.
        return this;
    }

    public List<Level> ListLevels()
    {
        // Returns the live list, so callers that change it change this level's children.
        return this.childLevels;
    }

    public ILevelBuilder Parent()
    {
        if (this.parent == null)
        {
            return this;
        }

        return this.parent;
    }
}
