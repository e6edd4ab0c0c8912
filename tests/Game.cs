using GroveChildren;
using RoR2;
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

// The plug-in's state is static and its Start runs once in a process, so the tests share one start
// and take turns.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>The plug-in started once by the example's host, with every body it names.</summary>
static class Game
{
    public static readonly GameObject[] Bodies = Host.BuildBodies();
    public static readonly string StartLog = Log(() => Host.Start(Bodies));

    /// <summary>So that the start comes before any member is used, fields or not.</summary>
    static Game()
    {
    }

    public static GameObject Model(string bodyName) => Host.Model(Bodies.First(b => b.name == bodyName));

    public static SkinDef[] Skins(string bodyName) => BodyCatalog.GetBodySkins(BodyCatalog.FindBodyIndex(bodyName));

    /// <summary>What the plug-in logs while action runs.</summary>
    public static string Log(Action action)
    {
        TextWriter console = Console.Out;
        StringWriter log = new StringWriter();
        Console.SetOut(log);
        try
        {
            action();
        }
        finally
        {
            Console.SetOut(console);
        }
        return log.ToString();
    }

    /// <summary>The plug-in's catalog callback run again over other bodies; the started catalog is put back after.</summary>
    public static string BodyCatalogInit(GameObject[] bodies)
    {
        try
        {
            BodyCatalog.SetBodyPrefabs(bodies);
            return Log(() => typeof(GroveChildrenPlugin).GetMethod("BodyCatalogInit", BindingFlags.NonPublic | BindingFlags.Static).Invoke(null, null));
        }
        finally
        {
            BodyCatalog.SetBodyPrefabs(Bodies);
        }
    }
}
