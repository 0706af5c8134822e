/*
 * Plays scenes through Play.Run and matches the lines they print, for the splash, Santa on the
 * title screen, the play button, Facebook and a falling snowflake. A null scene keeps playing
 * whatever an earlier Run loaded. Facebook tests set a signed-in user and canned graph answers on
 * FB first, then clear them in finally so later tests start signed out.
 */
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Facebook;
using UnityEngine;
using Xunit;

public class StartTests
{
    [Theory]
    [InlineData("send:Splash.MovieEnded")]
    [InlineData("click:Splash")]
    public void SplashKeepsTheScreenAwakeAndGoesToTheTitle(string line)
    {
        // Zeroing it first means the -1 read afterwards, Unity's never-sleep value, must have been
        // set by the splash.
        Screen.sleepTimeout = 0;
        string output = Play.Run("Splash", line);
        Assert.Equal(-1, Screen.sleepTimeout);
        // The closing "Title" is what playing the line returned, so the line must end on the title
        // scene.
        Assert.Matches(@"^scene loaded: Splash\n(.*\n)*scene loaded: Title\n(.*\n)*Title\n$", output);
    }

    [Fact]
    public void TitleRevealsSantaWithHisSoundThenQueuesHisAnimations()
    {
        Play.Run("Title");
        Assert.Null(GameObject.Find("Santa SkeletonAnimation"));
        // Santa is absent right after loading and is only found after the 6300 wait; his laugh
        // sound is the first thing printed.
        string output = Play.Run(null, "wait:6300", "", "", "click:Santa_SkeletonAnimation");
        Assert.NotNull(GameObject.Find("Santa SkeletonAnimation"));
        Assert.StartsWith("sound played: hoHoHoFx\n", output);
        Assert.Contains("Title\nanimation queued: Cool\nanimation queued: Blink\n", output);
        Assert.Contains("animation queued: Wave\nanimation queued: Blink\nTitle\nTitle\nanimation tracks cleared\nanimation queued: ", output);
    }

    [Fact]
    public void ClickedSantaPlaysEachOfTheFiveReactionsWithItsSound()
    {
        // Each entry is what follows the first "animation queued: " of a click's output; Look Left
        // queues its animation four times, so its text is four such lines with the first prefix
        // cut, then the sleigh bells.
        var reactions = new[]
        {
            "Blink\n",
            "Cool\n",
            "Ho Ho Ho\nsound played: hoHoHoFx\n",
            string.Concat(Enumerable.Repeat("animation queued: Look Left and Back\n", 4)).Substring("animation queued: ".Length) + "sound played: sleighBellsFx\n",
            "Wave\nsound played: laughingFx\n",
        };
        Play.Run("Title", "wait:300", "");
        var seen = new HashSet<string>();
        for (int click = 0; click < 100; click++)
        {
            string output = Play.Run(null, "click:Santa_SkeletonAnimation");
            // Single fails if an output matches none of the five, so every click must print
            // exactly: tracks cleared, one reaction, then the Title line; all five must appear
            // within 100 clicks.
            string reaction = reactions.Single(expected => output == "animation tracks cleared\nanimation queued: " + expected + "Title\n");
            seen.Add(reaction);
        }
        Assert.Equal(5, seen.Count);
    }

    [Theory]
    [InlineData("Action1")]
    [InlineData("Space")]
    [InlineData("click:Play")]
    public void PlayConnectsGameServicesThenShowsTheIntroAndLevel1(string line)
    {
        string output = Play.Run("Title", line, "");
        Assert.Matches(@"game services connect: True, False, False\n(.*\n)*scene loaded: IntroMovie\n(.*\n)*scene loaded: Level1\n", output);
        Assert.NotNull(GameObject.Find("SantaSprite"));
    }

    [Fact]
    public void FacebookButtonOpensThePage()
    {
        Assert.Contains("URL opened: https://www.facebook.com/pages/Super-Santa/", Play.Run("Title", "click:Facebook"));
    }

    [Fact]
    public void FacebookSignInStopsWithNobodySignedIn()
    {
        string output = Play.Run("Title", "");
        Assert.StartsWith("scene loaded: Title\nFB.Init completed: Is user logged in? False\nLoginCallback\n", output);
        Assert.DoesNotContain("Logged in", output);
    }

    [Fact]
    public void FacebookSignInGetsTheProfileFriendsAndPicture()
    {
        var picture = new Texture();
        FB.SignIn("42");
        // The query must match exactly what the title code sends, including the friends limit of
        // 100.
        FB.Answer("/me?fields=id,first_name,friends.limit(100).fields(first_name,id)",
            new FBResult("{\"id\":\"42\",\"first_name\":\"Kris\",\"friends\":{\"data\":[{\"first_name\":\"Ann\",\"id\":\"7\"}]}}"));
        FB.Answer("/me/picture?width=128&height=128", new FBResult(null, null, picture));
        try
        {
            Play.Run("Title");
            // The profile and friends results live in private statics, so they are read by
            // reflection.
            FieldInfo[] results = { typeof(TitleFacebook).GetField("profile", BindingFlags.NonPublic | BindingFlags.Static), typeof(TitleFacebook).GetField("friends", BindingFlags.NonPublic | BindingFlags.Static) };
            Assert.Equal("Kris", ((Dictionary<string, string>)results[0].GetValue(null))["first_name"]);
            Assert.Single((List<object>)results[1].GetValue(null));
            Assert.Same(picture, GameObject.Find("playerFacebookImage").renderer.material.GetTexture("FacebookImage"));
        }
        finally
        {
            FB.SignIn(null);
            FB.Logout();
        }
    }

    [Fact]
    public void FacebookSignInGivesUpOnRequestsThatKeepFailing()
    {
        FB.SignIn("42");
        FB.Answer("/me?fields=id,first_name,friends.limit(100).fields(first_name,id)", new FBResult(null, "no network"));
        FB.Answer("/me/picture?width=128&height=128", new FBResult(null, "no network"));
        try
        {
            string output = Play.Run("Title");
            // With both requests failing, the title code stops after exactly eight error lines in
            // all.
            Assert.Equal(8, output.Split('\n').Count(line => line == "error: no network"));
        }
        finally
        {
            FB.SignIn(null);
            FB.Logout();
        }
    }

    [Fact]
    public void SnowflakeFallsAndJumpsBackToTheTop()
    {
        Play.Run("Title", "frames:2");
        Transform flake = GameObject.Find("Snowflake").transform;
        Assert.Equal(5f, flake.position.y);
        // Moving the flake below the screen makes the next played line put it back at height 6.
        flake.position = new Vector3(2f, -6.5f, 0f);
        Play.Run(null, "");
        Assert.Equal(6f, flake.position.y);
    }
}
