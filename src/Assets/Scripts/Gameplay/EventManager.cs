/*
 * Central static event hub for gameplay, UI, audio and camera signals. Code raises a signal by
 * passing an Events value to one of the RaiseEvent overloads, optionally with a Level, float,
 * TouchEventArgs or GameObject. The overload looks up the matching static event and invokes its
 * subscribers synchronously. Listeners attach with += on the static events and stay attached until
 * removed with -=, because the events belong to the type rather than to an instance. The enum
 * value, not the overload, picks the event, so a value paired with the wrong overload is ignored,
 * logged or thrown on, depending on the case.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
namespace Assets.Scripts.Gameplay {
	/// <summary>
	/// Declared abstract and holding only static members, so it is not instantiated directly;
	/// callers use EventManager.RaiseEvent and the EventManager.OnX events.
	/// </summary>
	public abstract class EventManager {
		/// <summary>
		/// Keys for RaiseEvent. LevelLoaded, TriangleSpeedUpdated, SwipeDetected, TriangleMoveEnd
		/// and TriangleWarpEnd are dispatched only by the overloads that carry an argument. A value
		/// with no branch in any overload does nothing when raised.
		/// </summary>
		public enum Events {
			AchievementButtonClicked,
			BackButtonClicked,
			ButtonDown,
			CameraStartPanning,
			CameraDonePanning,
			CameraShake,
			CanSwitchTo3D,
			CannotSwitchTo3D,
			CanSlide,
			CannotSlide,
			CubeMoved,
			CubeTouched,
			GameplayStarted,
			InvalidMove,
			InvalidMoveEnd,
			LeaderboardButtonClicked,
			LevelLoaded,
			LevelSelectionStart,
			LevelRestarted,
			LevelWon,
			LevelWonFirstTime,
			LoadLevelTitle,
			MenuButtonClicked,
			MoveToNextLevel,
			MusicButtonClicked,
			MusicOff,
			MusicOn,
			PostDialoguAnimComplete,
			PostStoryStart,
			PreStoryStart,
			RotateObjectEnd,
			ShowWinScreen,
            ShowCubeFirstTimeStart,
            ShowCubeFirstTimeEnd,
			SoundsButtonClicked,
			SwipeToNextWorld,
			StatsLoaded,
			SwitchTo3DStart,
			SwitchTo2DStart,
            SwitchToSlide,
            SwitchToRotate,
            SwipeDetected,
            TriangleMoved,
			TriangleTouched,
			TriangleMoveEnd,
			TriangleSpeedUpdated,
			TriangleStickEnd,
			TriangleEnteredWinState,
			TriangleExitedWinState,
			TrianglesCreatedFinished,
			TriangleWarpEnd,
			TriangleStuckTogether,
			UndoClicked,
			WinScreenLoaded,
			WinAnimationState1,
			WinAnimationState2,
            worldOnePigRessurection,
			worldSelectionStart,
			worldNewlyWon,
			worldCompleteThud,
		};
		/// <summary>
		/// One delegate type per signal. Most take no arguments; LevelLoadedAction, SwipeDetected,
		/// TriangleSpeedUpdated, TriangleMoveEndAction and TriangleWarpEndAction carry a payload,
		/// which is why their events can only be fired through the matching RaiseEvent overload.
		/// </summary>
		public delegate void AchievementButtonClickedAction();
		public delegate void BackButtonClickedAction();
		public delegate void ButtonDownAction();
        public delegate void CameraDonePanning();
        public delegate void CameraShake();
        public delegate void CameraStartPanning();
        public delegate void CanSlide();
        public delegate void CanSwitchTo3D();
        public delegate void CannotSlide();
        public delegate void CannotSwitchTo3D();
        public delegate void CubeMovedAction();
		public delegate void CubeTouchedAction();
		public delegate void GameplayStartedAction();
		public delegate void InvalidMove();
		public delegate void InvalidMoveEnd();
		public delegate void LeaderboardButtonClickedAction();
		public delegate void LevelLoadedAction( Level level );
		public delegate void LevelRestartAction();
		public delegate void LevelSelectionStarted();
		public delegate void LevelWonAction();
		public delegate void LevelWonFirstAction();
		public delegate void LoadLevelTitleAction();
		public delegate void MenuButtonClickedAction();
		public delegate void MoveToNextLevelAction();
		public delegate void MusicButtonClickedAction();
        public delegate void MusicOff();
        public delegate void MusicOn();
        public delegate void PostStoryStarted();
        public delegate void PreStoryStarted();
        public delegate void RotateObjectEnd();
        public delegate void ShowCubeFirstTime();
        public delegate void ShowCubeFirstTimeComplete();
        public delegate void ShowWinScreenAction();
		public delegate void SoundsButtonClickedAction();
		public delegate void StatsLoadedAction();
        public delegate void SwipeDetected( TouchEventArgs e );
        public delegate void SwipeToNextWorld();
		public delegate void SwitchTo2DStart();
        public delegate void SwitchTo3DStart();
        public delegate void SwitchToRotate();
        public delegate void SwitchToSlide();
        public delegate void TriangleEnteredWinState();
		public delegate void TriangleExitedWinState();
		/// <summary>
		/// The GameObject is whatever RaiseEvent received; nothing on the way checks it.
		/// </summary>
		public delegate void TriangleMoveEndAction( GameObject eventObject );
		public delegate void TriangleMovedAction();
		public delegate void TriangleSpeedUpdated( float speed );
		public delegate void TriangleStickEnd();
		public delegate void TriangleStuckTogether();
		public delegate void TriangleWarpEndAction( GameObject eventObject );
		public delegate void TrianglesCreatedFinished();
		public delegate void UndoAction();
		public delegate void WinAnimationState1();
		public delegate void WinAnimationState2();
		public delegate void WinScreenLoadedAction();
		public delegate void WorldCompleteThud();
		public delegate void WorldNewlyWon();
		public delegate void WorldSelectionStarted();

		/// <summary>
		/// The invocation lists are static, so they are shared by the whole program and keep a
		/// reference to every subscriber's target. A component that subscribes and never
		/// unsubscribes still has its handler invoked by later raises after it is gone.
		/// </summary>
		public static event LevelLoadedAction OnLevelLoaded;
		public static event LoadLevelTitleAction OnLoadLevelTitle;
		public static event GameplayStartedAction OnGameplayStarted;
		public static event LevelWonAction OnLevelWon;
        public static event LevelWonFirstAction OnLevelWonFirstTime;
        public static event ShowWinScreenAction OnShowWinScreen;
		public static event WinScreenLoadedAction OnWinScreenLoaded;
		public static event MoveToNextLevelAction OnMoveToNextLevel;
		public static event LevelRestartAction OnLevelRestart;
		public static event UndoAction OnUndo;
		public static event SwitchTo3DStart OnSwitchTo3DStart;
		public static event CanSwitchTo3D OnCanSwitchTo3D;
		public static event CannotSwitchTo3D OnCannotSwitchTo3D;
		public static event SwitchTo2DStart OnSwitchTo2DStart;
        public static event RotateObjectEnd OnRotateObjectEnd;
        public static event CubeMovedAction OnCubeMoved;
        public static event CubeTouchedAction OnCubeTouched;
        public static event ShowCubeFirstTime OnShowCubeFirstTimeStart;
        public static event ShowCubeFirstTime OnShowCubeFirstTimeEnd;
        public static event SwitchToSlide OnSwitchToSlide;
        public static event SwitchToRotate OnSwitchToRotate;
        public static event CanSlide OnCanSlide;
        public static event CannotSlide OnCannotSlide;
        public static event TrianglesCreatedFinished OnTrianglesCreatedFinished;
		public static event TriangleMovedAction OnTriangleMoved;
		public static event TriangleMoveEndAction OnTriangleMoveEnd;
		public static event TriangleWarpEndAction OnTriangleWarpEnd;
		public static event TriangleStickEnd OnTriangleStickEnd;
		public static event InvalidMove OnInvalidMove;
		public static event InvalidMoveEnd OnInvalidMoveEnd;
		public static event TriangleEnteredWinState OnTriangleEnteredWinState;
		public static event TriangleExitedWinState OnTriangleExitedWinState;
		public static event TriangleSpeedUpdated OnTriangleSpeedUpdated;
		public static event MenuButtonClickedAction OnMenuButtonClicked;
		public static event BackButtonClickedAction OnBackButtonClicked;
		public static event MusicButtonClickedAction OnMusicButtonClicked;
		public static event SoundsButtonClickedAction OnSoundsButtonClicked;
		public static event ButtonDownAction OnButtonDown;
		public static event AchievementButtonClickedAction OnAchievementButtonClicked;
		public static event LeaderboardButtonClickedAction OnLeaderboardButtonClicked;
		public static event MusicOn OnMusicOn;
		public static event MusicOff OnMusicOff;
		public static event WinAnimationState1 OnWinAnimationState1;
		public static event WinAnimationState2 OnWinAnimationState2;
		public static event TriangleStuckTogether OnTriangleStuckTogether;
		public static event StatsLoadedAction OnStatsLoaded;
		public static event WorldSelectionStarted OnWorldSelectionStart;
		public static event LevelSelectionStarted OnLevelSelectionStart;
		public static event PreStoryStarted OnPreStoryStart;
		public static event PostStoryStarted OnPostStoryStart;
		public static event WorldNewlyWon OnWorldNewlyWon;
		public static event WorldCompleteThud OnWorldCompleteThud;
		public static event SwipeToNextWorld OnSwipeToNextWorld;
		public static event CameraStartPanning OnCameraStartPanning;
		public static event CameraDonePanning OnCameraDonePanning;
		public static event SwipeDetected OnSwipeDetected;
        public static event CameraShake OnCameraShake;

		/// <summary>
		/// Walks the else-if chain until one branch matches both the event value and a non-null
		/// subscriber list, invokes that event once and stops. Handlers run synchronously on the
		/// caller's thread in subscription order. If one throws, the rest of that list is skipped
		/// and the exception reaches the caller. With no subscribers the matching test fails, the
		/// chain runs to its end and the call does nothing.
		/// </summary>
		public static void RaiseEvent( Events eventName ) {
			// LevelLoaded needs a Level, so raising it here throws, but only when something is
			// subscribed. Example: with one handler on OnLevelLoaded,
			// RaiseEvent(Events.LevelLoaded) throws; with zero handlers the test is false, no
			// later branch matches, and the call returns quietly.
			if ( eventName == Events.LevelLoaded && OnLevelLoaded != null ) {
				throw new Exception( "Level loaded requires Level to be passed to RaiseEvent method call as second argument" );
			} else if ( eventName == Events.TriangleSpeedUpdated && OnTriangleSpeedUpdated != null ) {
				throw new Exception( "Level loaded requires Level to be passed to RaiseEvent method call as second argument" );
			} else if ( eventName == Events.LoadLevelTitle && OnLoadLevelTitle != null ) {
				OnLoadLevelTitle();
			} else if ( eventName == Events.GameplayStarted && OnGameplayStarted != null ) {
				OnGameplayStarted();
			} else if ( eventName == Events.TriangleMoved && OnTriangleMoved != null ) {
				OnTriangleMoved();
            } else if ( eventName == Events.TriangleStickEnd && OnTriangleStickEnd != null ) {
                OnTriangleStickEnd();
            } else if ( eventName == Events.TriangleEnteredWinState && OnTriangleEnteredWinState != null ) {
				OnTriangleEnteredWinState();
			} else if ( eventName == Events.TriangleExitedWinState && OnTriangleExitedWinState != null ) {
				OnTriangleExitedWinState();
			} else if ( eventName == Events.TrianglesCreatedFinished && OnTrianglesCreatedFinished != null ) {
				OnTrianglesCreatedFinished();
			} else if ( eventName == Events.InvalidMove && OnInvalidMove != null ) {
				OnInvalidMove();
			} else if ( eventName == Events.InvalidMoveEnd && OnInvalidMoveEnd != null ) {
				OnInvalidMoveEnd();
            } else if ( eventName == Events.CubeMoved && OnCubeMoved != null ) {
                OnCubeMoved();
            } else if ( eventName == Events.CubeTouched && OnCubeTouched != null ) {
                OnCubeTouched();
			} else if ( eventName == Events.LevelWon && OnLevelWon != null ) {
				OnLevelWon();
			} else if ( eventName == Events.ShowWinScreen && OnShowWinScreen != null ) {
				OnShowWinScreen();
			} else if ( eventName == Events.WinScreenLoaded && OnWinScreenLoaded != null ) {
				OnWinScreenLoaded();
			} else if ( eventName == Events.MoveToNextLevel && OnMoveToNextLevel != null ) {
				OnMoveToNextLevel();
			} else if ( eventName == Events.StatsLoaded && OnStatsLoaded != null ) {
				OnStatsLoaded();
			} else if ( eventName == Events.SwitchTo2DStart && OnSwitchTo2DStart != null ) {
				OnSwitchTo2DStart();
			} else if ( eventName == Events.SwitchTo3DStart && OnSwitchTo3DStart != null ) {
				OnSwitchTo3DStart();
			} else if ( eventName == Events.CanSwitchTo3D && OnCanSwitchTo3D != null ) {
				OnCanSwitchTo3D();
			} else if ( eventName == Events.CannotSwitchTo3D && OnCannotSwitchTo3D != null ) {
				OnCannotSwitchTo3D();
            } else if ( eventName == Events.RotateObjectEnd && OnRotateObjectEnd != null ) {
                OnRotateObjectEnd();
            } else if ( eventName == Events.CameraDonePanning && OnCameraDonePanning != null ) {
                OnCameraDonePanning();
            } else if ( eventName == Events.CameraStartPanning && OnCameraStartPanning != null ) {
                OnCameraStartPanning();
            } else if ( eventName == Events.CameraShake && OnCameraShake != null ) {
                OnCameraShake();
			} else if ( eventName == Events.LevelRestarted && OnLevelRestart != null ) {
				OnLevelRestart();
			} else if ( eventName == Events.UndoClicked && OnUndo != null ) {
				OnUndo();
			} else if ( eventName == Events.MenuButtonClicked && OnMenuButtonClicked != null ) {
				OnMenuButtonClicked();
			} else if ( eventName == Events.BackButtonClicked && OnBackButtonClicked != null ) {
				OnBackButtonClicked();
			} else if ( eventName == Events.SoundsButtonClicked && OnSoundsButtonClicked != null ) {
				OnSoundsButtonClicked();
			} else if ( eventName == Events.MusicButtonClicked && OnMusicButtonClicked != null ) {
				OnMusicButtonClicked();
			} else if ( eventName == Events.MusicOff && OnMusicOff != null ) {
				OnMusicOff();
			} else if ( eventName == Events.MusicOn && OnMusicOn != null ) {
				OnMusicOn();
			} else if ( eventName == Events.worldSelectionStart && OnWorldSelectionStart != null ) {
				OnWorldSelectionStart();
			} else if ( eventName == Events.LevelSelectionStart && OnLevelSelectionStart != null ) {
				OnLevelSelectionStart();
			} else if ( eventName == Events.PreStoryStart && OnPreStoryStart != null ) {
				OnPreStoryStart();
			} else if ( eventName == Events.PostStoryStart && OnPostStoryStart != null ) {
				OnPostStoryStart();
			} else if ( eventName == Events.SwitchToSlide && OnSwitchToSlide != null ) {
				OnSwitchToSlide();
			} else if ( eventName == Events.SwitchToRotate && OnSwitchToRotate != null ) {
				OnSwitchToRotate();
            } else if ( eventName == Events.CanSlide && OnCanSlide != null ) {
                OnCanSlide();
            } else if ( eventName == Events.CannotSlide && OnCannotSlide != null ) {
                OnCannotSlide();
			} else if ( eventName == Events.ShowCubeFirstTimeStart && OnShowCubeFirstTimeStart != null ) {
				OnShowCubeFirstTimeStart();
			} else if ( eventName == Events.ShowCubeFirstTimeEnd && OnShowCubeFirstTimeEnd != null ) {
				OnShowCubeFirstTimeEnd();
			} else if ( eventName == Events.TriangleMoveEnd ) {
				Debug.LogError( "Shouldn't call this method without passing in the active triangle." );
			} else if ( eventName == Events.LevelWonFirstTime && OnLevelWonFirstTime != null ) {
				OnLevelWonFirstTime();
			} else if ( eventName == Events.worldNewlyWon && OnWorldNewlyWon != null ) {
				OnWorldNewlyWon();
			} else if ( eventName == Events.worldCompleteThud && OnWorldCompleteThud != null ) {
				OnWorldCompleteThud();
			} else if ( eventName == Events.SwipeToNextWorld && OnSwipeToNextWorld != null ) {
				OnSwipeToNextWorld();
			} else if ( eventName == Events.ButtonDown && OnButtonDown != null ) {
				OnButtonDown();
			} else if ( eventName == Events.WinAnimationState1 && OnWinAnimationState1 != null ) {
				OnWinAnimationState1();
			} else if ( eventName == Events.WinAnimationState2 && OnWinAnimationState2 != null ) {
				OnWinAnimationState2();
			} else if ( eventName == Events.TriangleStuckTogether && OnTriangleStuckTogether != null ) {
				OnTriangleStuckTogether();
			} else if ( eventName == Events.LeaderboardButtonClicked && OnLeaderboardButtonClicked != null ) {
				OnLeaderboardButtonClicked();
			} else if ( eventName == Events.AchievementButtonClicked && OnAchievementButtonClicked != null ) {
				OnAchievementButtonClicked();
			}
		}

		/// <summary>
		/// Only dispatches LevelLoaded; any other event value passed here is ignored without a log.
		/// The level is forwarded as given, so handlers receive whatever the caller passed, null
		/// included.
		/// </summary>
		public static void RaiseEvent( Events eventName, Level level ) {
			if ( eventName == Events.LevelLoaded && OnLevelLoaded != null ) {
				OnLevelLoaded( level );
			}
		}

		/// <summary>
		/// Only dispatches TriangleSpeedUpdated, passing f through unchanged; other event values
		/// are ignored silently.
		/// </summary>
		public static void RaiseEvent( Events eventName, float f ) {
			if ( eventName == Events.TriangleSpeedUpdated && OnTriangleSpeedUpdated != null ) {
				OnTriangleSpeedUpdated( f );
			}
		}

        /// <summary>
        /// Only dispatches SwipeDetected with the caller's TouchEventArgs. This is the only
        /// overload with a SwipeDetected branch, so swipes cannot be raised any other way.
        /// </summary>
        public static void RaiseEvent( Events eventName, TouchEventArgs e ) {
			if ( eventName == Events.SwipeDetected && OnSwipeDetected != null ) {
				OnSwipeDetected( e );
			}
        }

        /// <summary>
        /// Handles the two triangle events that carry the affected object, forwarding eventObject
        /// unchanged to OnTriangleMoveEnd or OnTriangleWarpEnd.
        /// </summary>
        public static void RaiseEvent( Events eventName, GameObject eventObject ) {
			if ( eventName == Events.TriangleMoveEnd && OnTriangleMoveEnd != null ) {
				OnTriangleMoveEnd( eventObject );
            } else if ( eventName == Events.TriangleWarpEnd && OnTriangleWarpEnd != null ) {
                OnTriangleWarpEnd( eventObject );
			} else {
				Debug.LogError( "EventManager: RaiseEvent(Events eventName, GameObject eventObject) called with invalid event passed" );
			}
		}

	}

}
