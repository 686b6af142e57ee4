/*
 * Tests the gameplay buttons and EventManager's raising of events. Listeners are added to
 * EventManager's static events and record into this test's list. They are removed again before the
 * asserts, so raises made by later tests don't reach this list. Button tests build the scene and
 * play a frame first, then set the Animator bool that the click reads. Event tests call RaiseEvent
 * or the animation-trigger methods directly.
 */
using System;
using System.Collections.Generic;
using Assets.Scripts.Gameplay;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

public class ButtonAndEventTests : SceneTest
{
    /// <summary>
    /// xUnit makes a new instance for each test, so this list starts empty every time.
    /// </summary>
    readonly List<string> raised = new List<string>();

    [Fact]
    public void SlideButtonSwitchesModeUnlessATriangleMoves()
    {
        GameplayScene.Build(1, 1);
        Engine.PlayFrame();
        // Button_Slide carries both the Animator whose bool the click reads and the SlideMode
        // script.
        GameObject button = GameObject.Find("Button_Slide");
        Animator animator = button.GetComponent<Animator>();
        SlideMode slideMode = button.GetComponent<SlideMode>();
        EventManager.SwitchToSlide onSlide = () => raised.Add("Slide");
        EventManager.SwitchToRotate onRotate = () => raised.Add("Rotate");
        EventManager.OnSwitchToSlide += onSlide;
        EventManager.OnSwitchToRotate += onRotate;

        // With Rotate true the click raised Slide, with Rotate false it raised Rotate, and with a
        // triangle active it raised nothing, giving the two expected names.
        animator.SetBool("Rotate", true);
        slideMode.ButtonClick();
        animator.SetBool("Rotate", false);
        slideMode.ButtonClick();
        UnityEngine.Object.FindObjectOfType<TriangleController>().TriangleActive = true;
        slideMode.ButtonClick();
        EventManager.OnSwitchToSlide -= onSlide;
        EventManager.OnSwitchToRotate -= onRotate;

        Assert.Equal(new[] { "Slide", "Rotate" }, raised);
    }

    [Fact]
    public void ViewButtonSwitchesViewUnlessAnInvalidMoveShakes()
    {
        GameplayScene.Build(1, 1);
        Engine.PlayFrame();
        GameObject button = GameObject.Find("Button_3D");
        Animator animator = button.GetComponent<Animator>();
        SwitchTo3DScript switchView = button.GetComponent<SwitchTo3DScript>();
        StatelessAnimationTrigger trigger = GameObject.Find("AnimationTrigger").GetComponent<StatelessAnimationTrigger>();
        EventManager.SwitchTo3DStart on3D = () => raised.Add("3D");
        EventManager.SwitchTo2DStart on2D = () => raised.Add("2D");
        EventManager.OnSwitchTo3DStart += on3D;
        EventManager.OnSwitchTo2DStart += on2D;

        // The invalid move starts a shake, and the click during it raises nothing.
        // ScreenShakeEnded lets the next clicks through: 3D true then false gives 3D and then 2D.
        EventManager.RaiseEvent(EventManager.Events.InvalidMove);
        switchView.ButtonClick();
        trigger.ScreenShakeEnded();
        animator.SetBool("3D", true);
        switchView.ButtonClick();
        animator.SetBool("3D", false);
        switchView.ButtonClick();
        EventManager.OnSwitchTo3DStart -= on3D;
        EventManager.OnSwitchTo2DStart -= on2D;

        Assert.Equal(new[] { "3D", "2D" }, raised);
    }

    [Fact]
    public void AnimationEventsRaiseTheirEventsAndLoadTheNextScene()
    {
        GameplayScene.Build(1, 1);
        Engine.PlayFrame();
        StatelessAnimationTrigger trigger = GameObject.Find("AnimationTrigger").GetComponent<StatelessAnimationTrigger>();
        EventManager.WinScreenLoadedAction onWin = () => raised.Add("WinScreenLoaded");
        EventManager.CameraShake onShake = () => raised.Add("CameraShake");
        EventManager.WorldCompleteThud onThud = () => raised.Add("Thud");
        EventManager.OnWinScreenLoaded += onWin;
        EventManager.OnCameraShake += onShake;
        EventManager.OnWorldCompleteThud += onThud;

        trigger.ScoreLoaded();
        trigger.ShakeCamera();
        trigger.ThudSound();
        // The stub SceneManager only records the loaded name, so each exit's scene is read back
        // right after it. TransitionToNewLevel leads back to level selection.
        foreach (Action exit in new Action[] { trigger.ExitIntroMenu, trigger.ExitWorldSelection, trigger.StartGameplay, trigger.TransitionToNewLevel })
        {
            exit();
            raised.Add(SceneManager.GetActiveScene().name);
        }
        EventManager.OnWinScreenLoaded -= onWin;
        EventManager.OnCameraShake -= onShake;
        EventManager.OnWorldCompleteThud -= onThud;

        Assert.Equal(new[] { "WinScreenLoaded", "CameraShake", "Thud", Constants.SCENE_WORLD_SELECTION, Constants.SCENE_LEVEL_SELECTION, Constants.SCENE_GAMEPLAY, Constants.SCENE_LEVEL_SELECTION }, raised);
    }

    [Fact]
    public void PayloadEventsReachTheirListenersWithTheirValue()
    {
        Level level = new Level();
        TouchEventArgs swipe = new TouchEventArgs();
        GameObject triangle = new GameObject("Triangle");
        List<object> received = new List<object>();
        EventManager.LevelLoadedAction onLevel = l => received.Add(l);
        EventManager.TriangleSpeedUpdated onSpeed = s => received.Add(s);
        EventManager.SwipeDetected onSwipe = e => received.Add(e);
        EventManager.TriangleMoveEndAction onMoveEnd = t => received.Add(t);
        EventManager.TriangleWarpEndAction onWarpEnd = t => received.Add(t);
        EventManager.OnLevelLoaded += onLevel;
        EventManager.OnTriangleSpeedUpdated += onSpeed;
        EventManager.OnSwipeDetected += onSwipe;
        EventManager.OnTriangleMoveEnd += onMoveEnd;
        EventManager.OnTriangleWarpEnd += onWarpEnd;

        // The second argument reaches the typed listener unchanged. The float is boxed, and
        // Assert.Equal matches it by Equals.
        EventManager.RaiseEvent(EventManager.Events.LevelLoaded, level);
        EventManager.RaiseEvent(EventManager.Events.TriangleSpeedUpdated, 2.5f);
        EventManager.RaiseEvent(EventManager.Events.SwipeDetected, swipe);
        EventManager.RaiseEvent(EventManager.Events.TriangleMoveEnd, triangle);
        EventManager.RaiseEvent(EventManager.Events.TriangleWarpEnd, triangle);
        EventManager.OnLevelLoaded -= onLevel;
        EventManager.OnTriangleSpeedUpdated -= onSpeed;
        EventManager.OnSwipeDetected -= onSwipe;
        EventManager.OnTriangleMoveEnd -= onMoveEnd;
        EventManager.OnTriangleWarpEnd -= onWarpEnd;

        Assert.Equal(new object[] { level, 2.5f, swipe, triangle, triangle }, received);
    }

    [Fact]
    public void PayloadEventsRaisedWrongAreRefusedOrLogged()
    {
        // With no listener, raising these events without their payload must not throw.
        EventManager.RaiseEvent(EventManager.Events.LevelLoaded);
        EventManager.RaiseEvent(EventManager.Events.TriangleSpeedUpdated);
        EventManager.LevelLoadedAction onLevel = l => { };
        EventManager.TriangleSpeedUpdated onSpeed = s => { };
        EventManager.OnLevelLoaded += onLevel;
        EventManager.OnTriangleSpeedUpdated += onSpeed;
        // With a listener, the same raises must throw exactly Exception, since Assert.Throws
        // rejects derived types. The finally block removes the listeners even if an assert fails.
        try
        {
            Assert.Throws<Exception>(() => EventManager.RaiseEvent(EventManager.Events.LevelLoaded));
            Assert.Throws<Exception>(() => EventManager.RaiseEvent(EventManager.Events.TriangleSpeedUpdated));
        }
        finally
        {
            EventManager.OnLevelLoaded -= onLevel;
            EventManager.OnTriangleSpeedUpdated -= onSpeed;
        }

        // TriangleMoveEnd without a triangle, and CameraShake given a payload it takes none for,
        // must be logged rather than thrown.
        string log = Log(() =>
        {
            EventManager.RaiseEvent(EventManager.Events.TriangleMoveEnd);
            EventManager.RaiseEvent(EventManager.Events.CameraShake, new GameObject("Triangle"));
        });
        Assert.Contains("Shouldn't call this method without passing in the active triangle.", log);
        Assert.Contains("called with invalid event passed", log);
    }

    [Fact]
    public void RestartTimerClearsTheTimesAndKeepsItRunning()
    {
        // The timer starts with both times already set and is running before the restart.
        TimeStat timer = new TimeStat(0) { currentTime = 3f, unLoggedTime = 2f };
        timer.StartTimer();

        timer.RestartTimer();

        Assert.Equal(0f, timer.GetCurrentTime());
        Assert.Equal(0f, timer.GetUnloggedTime());
        Assert.True(timer.timerRunning);
    }
}
