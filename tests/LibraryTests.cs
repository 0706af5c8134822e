/*
 * Checks library pieces directly, without loading a scene: the level tree builder, the state
 * machine's rules for configuring states, the touch support flag and the helpers that build graph
 * paths and read JSON answers.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Xunit;

public class LibraryTests
{
    [Fact]
    public void LevelTreeBuilderGoesDownUpAndBeside()
    {
        var world = new Level("World");
        // The chain goes down into "1" and "1a", adds two levels and a portal under "1a", and puts
        // "1b" beside "1" under the world; the asserts below show it returns level "1".
        ILevelBuilder last = world.AddChild("1", "BB", LevelBackgrounds.SnowIce, LevelStyles.Ice)
            .AddChild("1a", "CC", LevelBackgrounds.SnowIce, LevelStyles.Ice)
            .AddLevel("1a-i", "CB", LevelBackgrounds.SnowIce, LevelStyles.Ice)
            .AddLevel("1a-ii", "CA", LevelBackgrounds.SnowIce, LevelStyles.Ice)
            .AddPortal()
            .AddSibling("1b", "EC", LevelBackgrounds.SnowIce, LevelStyles.Ice);
        Level first = world.ListLevels()[0];
        Assert.Same(first, last);
        // The root level is its own parent.
        Assert.Same(world, world.Parent());
        Assert.Equal(new[] { "1", "1b" }, world.ListLevels().Select(level => level.LevelName));
        Assert.Equal(new[] { "1a" }, first.ListLevels().Select(level => level.LevelName));
        List<Level> levels = first.ListLevels()[0].ListLevels();
        Assert.Equal(new[] { "1a-i", "1a-ii", "Portal" }, levels.Select(level => level.LevelName));
        Assert.True(levels[2].IsPortal);
        Assert.Equal("CB", levels[0].LevelPattern);
    }

    [Fact]
    public void StateMachineConfiguresKnownStatesOnly()
    {
        var machine = new StateMachine<string, int>("Idle");
        Assert.Same(machine, machine.Configure("Idle").Permit(1, "Riding").Permit(2, "Idle"));
        // Assert.Throws matches the exact type, so both calls must throw plain Exception: "Riding"
        // appears only as a Permit target, and a machine built without a start state knows no
        // states.
        Assert.Throws<Exception>(() => machine.Configure("Riding"));
        Assert.Throws<Exception>(() => new StateMachine<string, int>().Configure("Idle"));
    }

    [Fact]
    public void ThisDesktopHasNoTouchSupport()
    {
        Assert.False(CoreMediator.HasTouchSupport);
    }

    [Fact]
    public void UtilReadsGraphAnswers()
    {
        // Width comes before height in the query, in the order the arguments are given.
        Assert.Equal("/me/picture?width=128&height=64", Util.GetPictureURL("me", 128, 64));
        string answer = "{\"id\":\"42\",\"first_name\":\"Kris\",\"friends\":{\"data\":[{\"first_name\":\"Ann\",\"id\":\"7\"},{\"first_name\":\"Bo\",\"id\":\"8\"}]}}";
        Dictionary<string, string> profile = Util.DeserializeJSONProfile(answer);
        Assert.Equal("42", profile["id"]);
        Assert.Equal("Kris", profile["first_name"]);
        List<object> friends = Util.DeserializeJSONFriends(answer);
        Assert.Equal(new[] { "Ann", "Bo" }, friends.Select(friend => ((Dictionary<string, string>)friend)["first_name"]));
        // An answer with no friends key gives an empty list rather than null or an exception.
        Assert.Empty(Util.DeserializeJSONFriends("{\"id\":\"42\"}"));
    }
}
