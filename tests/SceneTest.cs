/*
 * Gives each test a fresh start. The constructor calls Engine.Clear and drops the static
 * singletons so the next scene registers its own. It also restores the social and Play Games state
 * and the report flag, marks the network reachable, and points persistentDataPath at a new
 * temporary folder. Because this state is static and Log swaps the console, the assembly runs
 * tests one at a time. The helpers make named objects at given positions, including triangles and
 * sticky holders that default to sitting under GameplayTriangles.
 */
using System;
using System.IO;
using Assets.Scripts.Gameplay;
using GooglePlayGames;
using GooglePlayGames.BasicApi;
using UnityEngine;
using UnityEngine.SocialPlatforms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts on an empty scene with no scene singletons, as a fresh start of the game would.
/// </summary>
public abstract class SceneTest
{
    protected SceneTest()
    {
        Engine.Clear();
        GameState.GS = null;
        GameController.GC = null;
        StatsManager.StatMan = null;
        AchievementManager.Achievements = null;
        Social.Active = new Local();
        PlayGamesPlatform.InitializeInstance(new PlayGamesClientConfiguration.Builder().Build());
        PlayerPrefs.SetInt("achieve_not_reported", 0);
        Application.internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork;
        // A new folder for each test, so a stats.json written by one test is never loaded by
        // another.
        Application.persistentDataPath = Directory.CreateTempSubdirectory().FullName;
    }

    /// <summary>
    /// Sends both console streams into one writer, which keeps their order, and restores the old
    /// streams in finally even when the action throws.
    /// </summary>
    protected static string Log(Action action)
    {
        TextWriter output = Console.Out, error = Console.Error;
        StringWriter log = new StringWriter();
        Console.SetOut(log);
        Console.SetError(log);
        try
        {
            action();
        }
        finally
        {
            Console.SetOut(output);
            Console.SetError(error);
        }
        return log.ToString();
    }

    /// <summary>
    /// Without a parent, the triangle goes under the object named GameplayTriangles and gets the
    /// normal-triangle tag unless another tag is given.
    /// </summary>
    protected static GameObject AddTriangle(string name, float x, float y, GameObject parent = null, string tag = Constants.TAG_NORMAL_TRIANGLE)
    {
        GameObject triangle = At(name, x, y, parent ?? GameObject.Find("GameplayTriangles"));
        triangle.tag = tag;
        triangle.AddComponent<TriangleType>();
        triangle.AddComponent<SpriteRenderer>();
        return triangle;
    }

    protected static GameObject Holder(string name, GameObject parent = null)
    {
        GameObject holder = At(name, 0, 0, parent ?? GameObject.Find("GameplayTriangles"));
        holder.tag = Constants.TAG_STICKY_PARENT;
        holder.AddComponent<StickyParentScript>();
        return holder;
    }

    protected static GameObject At(string name, float x, float y, GameObject parent = null)
    {
        GameObject go = new GameObject(name);
        go.transform.parent = parent?.transform;
        go.transform.position = new Vector2(x, y);
        return go;
    }
}
