using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Threading.Tasks;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class Level1Tests
{
    private static PlayerControl Player
    {
        get { return Play.Find<PlayerControl>("SantaSprite"); }
    }

    private static Rigidbody2D Sleigh
    {
        get { return GameObject.Find("SantaSprite").rigidbody2D; }
    }

    private static bool Shown(string trickSign)
    {
        return GameObject.Find(trickSign).transform.FindChild(trickSign).GetComponent<SpriteRenderer>().enabled;
    }

    [Fact]
    public void StartLaysOutTheTerrainAndPlacesSanta()
    {
        Play.Run("Level1");
        Assert.Equal(0, PlayerControl.Score);
        Assert.Equal(400f, PlayerControl.currentFuel);
        Assert.Equal(450f, PlayerControl.fuelMax);
        Assert.Equal(new Vector3(0f, 6.259574f, 0f), GameObject.Find("SantaSprite").transform.position);
        Assert.StartsWith("BFFFDBEBABCDC", Play.Tiles());
        Assert.EndsWith("G", Play.Tiles());
        Assert.Equal(new Vector3(85f, -17f, 0f), GameObject.FindGameObjectsWithTag("GeneratedTerrain")[0].transform.position);

        Player.EnterLevelSelection();
        Assert.Equal("BBCBBCB", Play.Tiles());
        Assert.Equal(95f, GameObject.Find("SantaSprite").transform.position.x);
    }

    [Fact]
    public void TerrainChainsEveryFittingPatternAndLaysSavedLevelsAsGiven()
    {
        Play.Run("Level1");
        var builder = Play.Find<TerrainBuilder>("Main Camera");
        PlayerControl.LevelNumber = 0;
        var chained = new HashSet<string>();
        for (int level = 0; level < 200; level++)
        {
            builder.GenerateLevel(string.Empty);
            builder.DisplayLevel();
            string tiles = Play.Tiles();
            Assert.StartsWith("BFFFDBEBABCDC", tiles);
            Assert.EndsWith("G", tiles);
            chained.Add(tiles.Substring(13, tiles.Length - 14));
        }
        // The first pattern ends with C: each pattern starting with C may follow, less that letter.
        Assert.Equal(new[] { "AAEAFB", "B", "C", "CA", "CBDB", "FEFD", "FFD" }, chained.OrderBy(tiles => tiles, StringComparer.Ordinal));

        builder.GenerateLevel("BZB");
        builder.DisplayLevel();
        Assert.Equal("BB", Play.Tiles());
        Assert.Equal(105f, GameObject.FindGameObjectsWithTag("GeneratedTerrain")[1].transform.position.x);
    }

    [Fact]
    public void FuelRunsOutIntoTheSummaryWhoseButtonsRestartOrLeave()
    {
        Play.Run("Level1", "T", "");
        Assert.Equal(379.8f, PlayerControl.currentFuel, 3);
        PlayerControl.currentFuel = 0.05f;
        string output = Play.Run(null, "");
        Assert.Equal(GameStates.GameOver, PlayerControl.GameState);
        Assert.Contains("game services high score: " + PlayerControl.EndScore + "\ngame services high level: 1\n", output);
        Assert.True(Player.gameSummaryCanvas.enabled);
        Assert.Same(Player.playButton.gameObject, CursorSupport.CurrentObject);
        Assert.True(Player.menuButton.gameObject.activeSelf);
        Assert.False(Player.nextLevelButton.gameObject.activeSelf);

        Play.Run(null, "Space", "");
        Assert.Equal(GameStates.Playing, PlayerControl.GameState);
        Assert.False(Player.gameSummaryCanvas.enabled);

        PlayerControl.currentFuel = 0.05f;
        Play.Run(null, "", "RightArrow", "");
        Assert.Same(Player.menuButton.gameObject, CursorSupport.CurrentObject);
        Assert.Equal(Color.red, Player.menuButton.GetComponent<Image>().color);
        Assert.Matches(@"scene loaded: Title\n(.*\n)*Title\n$", Play.Run(null, "Space", ""));
    }

    [Theory]
    [InlineData("UpArrow")]
    [InlineData("DownArrow")]
    [InlineData("LeftArrow")]
    [InlineData("RightArrow")]
    public async Task ArrowsPassOverTwoInactiveButtons(string arrow)
    {
        Play.Run("Level1");
        PlayerControl.currentFuel = 0.05f;
        Play.Run(null, "");
        var hidden = new GameObject("Hidden").AddComponent<CanvasCursorSupport>();
        hidden.gameObject.SetActive(false);
        FieldInfo tab = typeof(CursorSupport).GetField(arrow.Replace("Arrow", "TabObject"));
        tab.SetValue(Player.playButton, Player.nextLevelButton.gameObject);
        tab.SetValue(Player.nextLevelButton, hidden.gameObject);
        tab.SetValue(hidden, Player.menuButton.gameObject);
        tab.SetValue(Player.menuButton, null);
        Task move = Task.Run(() => Play.Run(null, arrow, ""));
        Assert.Same(move, await Task.WhenAny(move, Task.Delay(5000)));
        Assert.Same(Player.menuButton.gameObject, CursorSupport.CurrentObject);
    }

    [Fact]
    public void SteeringTiltsAndBothSidesPushOnTheGround()
    {
        Play.Run("Level1");
        HingeJoint2D weight = GameObject.Find("SantaWeight").GetComponent<HingeJoint2D>();
        Func<string, float> spin = line =>
        {
            float before = Sleigh.angularVelocity;
            Play.Run(null, line);
            return Sleigh.angularVelocity - before;
        };
        Assert.True(spin("LeftArrow") > 0f);
        Assert.Equal(-40f, weight.limits.min);
        Assert.Equal(-50f, weight.limits.max);
        Assert.True(spin("touch:100") > 0f);
        Assert.True(spin("DPadLeft") > 0f);
        Assert.True(spin("RightArrow") < 0f);
        Assert.Equal(40f, weight.limits.min);
        Assert.Equal(50f, weight.limits.max);
        Assert.True(spin("touch:900") < 0f);

        Assert.Equal(0f, spin("touch:100 touch:900"));
        Assert.True(Sleigh.velocity.x > 0f);
        Assert.Equal(Color.red, GameObject.Find("Indicator").GetComponent<SpriteRenderer>().color);
        float speed = Sleigh.velocity.x;
        Play.Run(null, "Space air");
        Assert.Equal(speed, Sleigh.velocity.x);

        Play.Run(null, "Z");
        Assert.Equal(-0.645f, GameObject.Find("SleighBrake").transform.localPosition.y);
        Play.Run(null, "");
        Assert.Equal(0.957f, GameObject.Find("SleighBrake").transform.localPosition.y);
    }

    [Fact]
    public void AirTimeEarnsTricksAndBonusLetters()
    {
        Play.Run("Level1", "");
        // A flying sleigh moves, so it is not taken for a stuck one and flipped.
        Sleigh.velocity = new Vector2(10f, 0f);
        string output = Play.Run(null, "air", "air wait:1100", "air wait:1000", "air wait:2100");
        Assert.Matches(@"offSlopeFx[\s\S]*airTimeFx[\s\S]*laughingFx[\s\S]*merryChristmasFx", output);
        Assert.Equal(TrickState.InOrbit, Play.Find<TrickJudge>("Main Camera").LastRotation);
        Assert.Equal(1, PlayerControl.bonusLetters);
        // In orbit, a full turn still counts as a spin.
        Play.Run(null, Enumerable.Range(0, 9).Select(sector => "air z:" + sector * 45 % 360).ToArray());
        Assert.Equal(200, PlayerControl.Score);

        for (int letter = 2; letter <= 5; letter++)
        {
            Player.DeliverToGoodHouse();
        }
        Assert.Equal(0, PlayerControl.bonusLetters);
        Assert.Equal(1, PlayerControl.SantaBonuses);
        Assert.Equal(PlayerControl.fuelMax, PlayerControl.currentFuel);
    }

    [Fact]
    public void FullTurnsScoreSpinsAndBackSpins()
    {
        Play.Run("Level1", Enumerable.Range(0, 9).Select(sector => "z:" + sector * 45 % 360).ToArray());
        Assert.Equal(200, PlayerControl.Score);
        Assert.True(Shown("Trick1"));
        Assert.False(Shown("Trick2"));

        Play.Run("Level1", Enumerable.Range(0, 9).Select(sector => "z:" + (360 - sector * 45) % 360).ToArray());
        Assert.Equal(250, PlayerControl.Score);
        Assert.True(Shown("Trick2"));
        Assert.False(Shown("Trick1"));
    }

    [Fact]
    public void DeliveriesScoreOnceEach()
    {
        string output = Play.Run("Level1", "enter:Present", "enter:BadHouse", "enter:BadHouse");
        Assert.Null(GameObject.Find("Present"));
        Assert.Matches(@"sound played: collectedFx\n(.*\n)*score=25 ", output);
        Assert.Single(output.Split('\n'), line => line == "sound played: ooooffFx");
        Assert.Equal(0, PlayerControl.Score);
        Assert.Equal(1, PlayerControl.HousesVisitedBad);
        Assert.True(Shown("Trick3"));

        Player.DeliverToGoodHouse();
        Assert.Equal(100, PlayerControl.Score);
        Assert.Equal(1, PlayerControl.HousesVisitedGood);
        Assert.Equal(1, PlayerControl.bonusLetters);
    }

    [Fact]
    public void ChimneyHoldsSantaUntilHePopsOut()
    {
        Play.Run("Level1", "enter:Chimney");
        GameObject santa = GameObject.Find("SantaSprite");
        GameObject stuckSanta = GameObject.Find("StuckSanta");
        Assert.False(santa.renderer.enabled);
        Assert.True(stuckSanta.renderer.enabled);
        Assert.Equal(new Vector3(491.2f, -0.1f, 0f), stuckSanta.transform.position);
        Play.Run(null, "LeftArrow");
        Assert.Equal(0f, santa.rigidbody2D.angularVelocity);

        string output = Play.Run(null, "click:StuckSanta frames:5");
        Assert.StartsWith(string.Concat(Enumerable.Repeat("animation played: StuckSantaPushed\nSquashing him in!\n", 4)) + "animation played: SquashedDownChimney\n", output);

        PlayerControl.currentFuel = 100f;
        Play.Run(null, "send:StuckSanta.PopOutTheChimney");
        Assert.Equal(new Vector3(491.2f, 4f, 0f), santa.transform.position);
        Assert.Equal(449.9f, PlayerControl.currentFuel, 3);
        Assert.True(santa.renderer.enabled && santa.collider2D.enabled);
        Assert.False(stuckSanta.renderer.enabled);
    }

    [Fact]
    public void EndOfLevelScoresOnceAndLeadsToTheNextLevel()
    {
        Play.Run("Level1", "enter:EndOfLevel", "enter:EndOfLevel");
        Assert.Equal(1000, PlayerControl.Score);
        Assert.Equal(GameStates.LevelComplete, PlayerControl.GameState);
        Assert.Same(Player.nextLevelButton.gameObject, CursorSupport.CurrentObject);
        Assert.False(Player.playButton.gameObject.activeSelf);
        Assert.Equal("2", Player.levelText.text);
        Assert.Equal(PlayerControl.EndScore.ToString(), Player.scoreText.text);
        Assert.True(PlayerControl.EndScore >= 1000);

        Play.Run(null, "Space", "");
        Assert.Equal(2, PlayerControl.LevelNumber);
        Assert.Equal(1000, PlayerControl.Score);
        Assert.Equal(GameStates.Playing, PlayerControl.GameState);
        Assert.Equal(450f, PlayerControl.currentFuel, 0);
        Assert.True(Play.Tiles().Length >= "BFFFDBEBABCDC".Length + 3 + 1);
    }

    [Fact]
    public void StoppedSleighIsFlippedByATapOrAfterResting()
    {
        Play.Run("Level1");
        Camera camera = Camera.main;
        float pixelsPerUnit = Screen.height / (2f * camera.orthographicSize);
        Vector3 sleigh = GameObject.Find("Sleigh").transform.position;
        float x = Screen.width / 2f + (sleigh.x - camera.transform.position.x) * pixelsPerUnit;
        float y = Screen.height / 2f + (sleigh.y - camera.transform.position.y) * pixelsPerUnit;
        Play.Run(null, string.Format(CultureInfo.InvariantCulture, "tap:{0},{1}", x, y));
        Assert.True(Sleigh.velocity.y < 0f);

        Play.Run("Level1", "");
        Assert.Equal(0f, Sleigh.velocity.magnitude);
        Play.Run(null, "wait:3100");
        Assert.True(Sleigh.velocity.y < 0f);
    }

    [Fact]
    public void IdleControlsShowUntilInputOrGameOver()
    {
        Play.Run("Level1", "");
        GameObject controls = Player.GameControls;
        Assert.True(controls.activeSelf);
        Assert.True(controls.transform.FindChild("AmazonControls").gameObject.activeSelf);
        Assert.False(controls.transform.FindChild("TouchControls").gameObject.activeSelf);
        PlayerControl.currentFuel = 0.05f;
        Play.Run(null, "", "");
        Assert.False(controls.activeSelf);

        Play.Run("Level1", "LeftArrow");
        Assert.False(Player.GameControls.activeSelf);
    }

    [Fact]
    public void ShortcutsMoveSantaReloadOrLeave()
    {
        Play.Run("Level1", "E", "");
        Assert.Equal(400f, GameObject.Find("SantaSprite").transform.position.x);
        Assert.EndsWith("scene loaded: Level1\nLinked indication renderer\nLinked indication renderer\nscore=0 fuel=400 state=Playing level=1 distance=0 nice=0 naughty=0\n",
            Play.Run(null, "touch:1 touch:2 touch:3 touch:4"));
        Assert.Matches(@"scene loaded: Title\n(.*\n)*Title\n$", Play.Run(null, "touch:1 touch:2 touch:3 touch:4 touch:5"));
    }

    [Fact]
    public void CameraFollowsSantaAndZoomsWithSpeed()
    {
        Play.Run("Level1", "");
        Transform camera = GameObject.Find("Main Camera").transform;
        Assert.True(camera.position.x < 0f && camera.position.y > 6f);
        Assert.True(Camera.main.orthographicSize < 10f);
        Assert.Equal(Camera.main.orthographicSize, GameObject.Find("Background").transform.localScale.x);

        Play.Run(null, "frames:100");
        Assert.True((camera.position - new Vector3(-5f, 8.259574f, -10f)).magnitude < 0.01f);
        Assert.Equal(2f, Camera.main.orthographicSize);

        Play.Run(null, "Space frames:60");
        Assert.Equal(18f, Camera.main.orthographicSize);
    }

    [Fact]
    public void SleighIndicatorTurnsRedOnGround()
    {
        Play.Run("Level1");
        SpriteRenderer indicator = GameObject.Find("Indicator").GetComponent<SpriteRenderer>();
        Assert.Equal(Color.green, indicator.color);
        var snow = new GameObject("Snow").AddComponent<Collider2D>();
        GameObject.Find("Sleigh").SendMessage("OnCollisionEnter2D", new Collision2D { collider = snow });
        Assert.Equal(Color.green, indicator.color);
        snow.tag = "Ground";
        GameObject.Find("Sleigh").SendMessage("OnCollisionEnter2D", new Collision2D { collider = snow });
        Assert.Equal(Color.red, indicator.color);

        Play.Run("Level1");
        indicator = GameObject.Find("Indicator").GetComponent<SpriteRenderer>();
        GameObject.Find("SantaSprite").SendMessage("OnTriggerEnter2D", GameObject.Find("Ground").collider2D);
        Assert.Equal(Color.red, indicator.color);
    }
}
