/*
 * Shows the level title overlay when a level loads and starts gameplay when the overlay is
 * touched. On Start it hides the level editor canvas in editor mode and loads the default world
 * and level if none is set. It then raises LevelLoaded, which DisplayLevelTitle handles. The
 * levelLoading flag gates the touch: DisplayLevelTitle clears it and GameplayStarted sets it, so
 * touching again after play begins does nothing.
 */
using Assets.Scripts.Gameplay;
using UnityEngine;
using UnityEngine.UI;

public class OpenSceneScript : MonoBehaviour
{

    public Text levelText;

    public bool levelReset;

    public GameObject levelTitleCanvas;
    public Text levelTitle;
    public Text worldTitle;

    public int defaultWorldNumber;
    public int defaultLevelNumber;

    bool levelLoading;

    public void OnEnable()
    {
        EventManager.OnLevelLoaded += DisplayLevelTitle; // show the name of our level.
        EventManager.OnGameplayStarted += GameplayStarted;
    }

    public void OnDisable()
    {
        EventManager.OnLevelLoaded -= DisplayLevelTitle; // show the name of our level.
        EventManager.OnGameplayStarted -= GameplayStarted;
    }
    // Use this for initialization
    void Start()
    {
        if (GameState.GS.gameMode == GameMode.LevelEditor)
        {
            GameObject levelEditorCanvas = GameObject.Find("Canvas_LevelEditor");
            levelEditorCanvas.SetActive(false);
        }

        if (GameplayState.GPS.Level == null)
        {
            // The stored level number is taken from the loaded level rather than from
            // defaultLevelNumber.
            var level = LevelManager.LoadLevelBinary(defaultLevelNumber, defaultWorldNumber);
            GameplayState.GPS.Level = level;
            GameState.GS.WorldNumber = defaultWorldNumber;
            GameState.GS.LevelNumber = level.levelNumber;
        }

        EventManager.RaiseEvent(EventManager.Events.LevelLoaded, GameplayState.GPS.Level);
    }

    private void DisplayLevelTitle(Level level)
    {
        levelLoading = false;

        // With world 2 and level 5 the title reads 2-5.
        levelTitle.text = GameState.GS.WorldNumber.ToString() + "-" + GameState.GS.LevelNumber; // format title as world-level
        levelTitleCanvas.SetActive(true);
    }

    public void CanvasLevelTitleTouched()
    {
        if (!levelLoading)
        {
            levelTitleCanvas.SetActive(false);
            EventManager.RaiseEvent(EventManager.Events.GameplayStarted);
        }
    }

    private void GameplayStarted()
    {
        levelLoading = true;
        levelText.text = GameState.GS.WorldNumber.ToString() + "-" + GameState.GS.LevelNumber;
    }
}
