// Stand-in for the game-services client (sign-in and leaderboards): each call prints one line
// saying what it was given; nothing is sent anywhere.
using System;

public class GcsGameCircle
{
    private static GcsGameCircle instance;

    public static GcsGameCircle getInstance()
    {
        if (instance == null)
        {
            instance = new GcsGameCircle();
        }

        return instance;
    }

    public void Connect(bool achievements, bool leaderboards, bool whispersync)
    {
        Console.WriteLine("game services connect: " + achievements + ", " + leaderboards + ", " + whispersync);
    }

    public void SubmitHighscore(int score)
    {
        Console.WriteLine("game services high score: " + score);
    }

    public void SubmitHighLevel(int level)
    {
        Console.WriteLine("game services high level: " + level);
    }
}
