/*
 * Tests the level title card that OpenSceneScript shows: where its title comes from, what a touch
 * on it does, and hiding the level editor canvas.
 */
using System.IO;
using Assets.Scripts.Gameplay;
using UnityEngine;
using Xunit;

public class TitleCardTests : SceneTest
{
    [Fact]
    public void DefaultLevelIsReadFromItsFileAndATouchStartsGameplayOnce()
    {
        string path = Path.Combine(Application.streamingAssetsPath, "Levels", "1-2.bytes");
        // streamingAssetsPath is not reset for each test, so the finally block deletes this file.
        File.WriteAllBytes(path, new byte[] { 2, 0, 0, 0 });
        int started = 0;
        EventManager.GameplayStartedAction onStarted = () => started++;
        EventManager.OnGameplayStarted += onStarted;
        try
        {
            OpenSceneScript openScene = GameplayScene.Build(1, 2);
            Engine.PlayFrame();
            Assert.Equal("1-2", openScene.levelTitle.text);
            Assert.True(openScene.levelTitleCanvas.activeSelf);

            // The first touch hides the card and fills in the level text. The second touch must
            // not start gameplay again.
            openScene.CanvasLevelTitleTouched();
            Assert.False(openScene.levelTitleCanvas.activeSelf);
            Assert.Equal("1-2", openScene.levelText.text);
            openScene.CanvasLevelTitleTouched();
            Assert.Equal(1, started);
        }
        finally
        {
            EventManager.OnGameplayStarted -= onStarted;
            File.Delete(path);
        }
    }

    [Fact]
    public void ChosenLevelIsNotReadAgainAndTheLevelEditorCanvasIsHidden()
    {
        OpenSceneScript openScene = GameplayScene.Build(9, 99);
        GameObject editorCanvas = GameObject.Find("Canvas_LevelEditor");
        // State set after the build but before the first frame wins, so the title reads 3-4, not
        // the 9-99 given to Build.
        GameplayState.GPS.Level = new Level { levelNumber = 4 };
        GameState.GS.WorldNumber = 3;
        GameState.GS.LevelNumber = 4;
        GameState.GS.gameMode = GameMode.LevelEditor;

        Engine.PlayFrame();

        Assert.Equal("3-4", openScene.levelTitle.text);
        Assert.False(editorCanvas.activeSelf);
    }
}
