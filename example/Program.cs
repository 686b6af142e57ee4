using System;
using Assets.Scripts.Gameplay;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Plays Unity's part: builds the gameplay scene in code, as the scene file would hold it.
/// </summary>
public static class GameplayScene
{
    public static OpenSceneScript Build(int world, int level)
    {
        new GameObject("GameState").AddComponent<GameState>();
        new GameObject("GameplayState").AddComponent<GameplayState>();
        new GameObject("GameController").AddComponent<GameController>();
        new GameObject("StatsManager").AddComponent<StatsManager>();
        new GameObject("AchievementManager").AddComponent<AchievementManager>();
        new GameObject("InputWrapper").AddComponent<InputWrapper>();
        new GameObject("GameplayController").AddComponent<GameplayController>();
        new GameObject("TriangleController").AddComponent<TriangleController>();
        new GameObject("Script_AnimationManager").AddComponent<AnimationManager>();
        new GameObject("GameplayTriangles");
        new GameObject("Canvas_LevelEditor");

        GameObject slideButton = new GameObject("Button_Slide");
        slideButton.AddComponent<Animator>();
        slideButton.AddComponent<SlideMode>();
        GameObject switchButton = new GameObject("Button_3D");
        switchButton.AddComponent<Animator>();
        switchButton.AddComponent<SwitchTo3DScript>();
        new GameObject("AnimationTrigger").AddComponent<StatelessAnimationTrigger>();

        GameObject titleCanvas = new GameObject("Canvas_LevelTitle");
        OpenSceneScript openScene = new GameObject("OpenScene").AddComponent<OpenSceneScript>();
        openScene.defaultWorldNumber = world;
        openScene.defaultLevelNumber = level;
        openScene.levelTitleCanvas = titleCanvas;
        openScene.levelTitle = AddText("Text_LevelTitle", titleCanvas);
        openScene.worldTitle = AddText("Text_WorldTitle", titleCanvas);
        openScene.levelText = AddText("Text_Level", null);
        return openScene;
    }

    static Text AddText(string name, GameObject parent)
    {
        GameObject text = new GameObject(name);
        if (parent != null)
        {
            text.transform.parent = parent.transform;
        }
        return text.AddComponent<Text>();
    }
}

public static class Program
{
    public static void Main()
    {
        OpenSceneScript openScene = GameplayScene.Build(1, 1);
        Engine.PlayFrame();
        Console.WriteLine("Title: " + openScene.levelTitle.text);

        openScene.CanvasLevelTitleTouched();
        Engine.PlayFrame();
        Console.WriteLine("Level: " + openScene.levelText.text);
    }
}
