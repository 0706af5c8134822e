using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

// The game keeps its state in statics, so its tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public static class Play
{
    /// <summary>
    /// Loads the scene (unless null) as the example does, plays the lines and gives all it printed.
    /// </summary>
    public static string Run(string scene, params string[] lines)
    {
        var output = new StringWriter();
        Console.SetOut(output);
        if (scene != null)
        {
            Host.Load(scene);
        }
        foreach (string line in lines)
        {
            output.WriteLine(Host.Play(line));
        }
        return output.ToString();
    }

    public static T Find<T>(string name)
    {
        return GameObject.Find(name).GetComponent<T>();
    }

    /// <summary>
    /// The letters of the terrain tiles laid out, in order.
    /// </summary>
    public static string Tiles()
    {
        return string.Concat(GameObject.FindGameObjectsWithTag("GeneratedTerrain").Select(tile => tile.name["Terrain".Length]));
    }
}
