/*
 * Checks how achievements and the leaderboard are reported through PlayGamesPlatform.Instance, and
 * how the PlayerPrefs flag for unmade reports is set and cleared. Each test builds the gameplay
 * scene and plays one frame so the scene's managers start. It then drives
 * AchievementManager.Achievements or raises the button events. The first test writes stats.json
 * before the build so that the frame's stats load finds it. The button tests capture the console
 * through Log to count the screens shown.
 */
using System.IO;
using System.Linq;
using Assets.Scripts.Gameplay;
using GooglePlayGames;
using UnityEngine;
using Xunit;

public class AchievementTests : SceneTest
{
    const string Flag = "achieve_not_reported";

    [Theory]
    [InlineData(1, 2, false, "ACHIEVEMENT_ID_CANDY ACHIEVEMENT_ID_ICE")]
    [InlineData(1, 9, true, "ACHIEVEMENT_ID_CANDY ACHIEVEMENT_ID_ICE ACHIEVEMENT_ID_BONE ACHIEVEMENT_ID_FIRE ACHIEVEMENT_ID_NEON ACHIEVEMENT_ID_RIVER ACHIEVEMENT_ID_DRAGON ACHIEVEMENT_ID_TREE ACHIEVEMENT_ID_SPACE_BONUS ACHIEVEMENT_ID_SPACE")]
    [InlineData(0, 2, false, "")]
    public void StatsLoadRetriesTheFlaggedReports(int flag, int completedWorlds, bool gameComplete, string reported)
    {
        // With completedWorlds 2, worlds 1 and 2 get "completed":true and worlds 3 to 9 get false,
        // joined as nine JSON objects.
        string worlds = string.Join(",", Enumerable.Range(1, 9).Select(w => "{\"worldNum\":" + w + ",\"completed\":" + (w <= completedWorlds ? "true" : "false") + "}"));
        File.WriteAllText(Path.Combine(Application.persistentDataPath, "stats.json"), "{\"gameComplete\":" + (gameComplete ? "true" : "false") + ",\"worldStats\":[" + worlds + "]}");
        PlayerPrefs.SetInt(Flag, flag);
        GameplayScene.Build(1, 1);

        Engine.PlayFrame();

        Assert.True(Social.localUser.authenticated);
        // With flag 1, each completed world gives one id in world order, and the all-worlds row
        // with gameComplete expects ten ids. With flag 0 the list stays empty, although the same
        // worlds are completed.
        Assert.Equal(reported, string.Join(" ", PlayGamesPlatform.Instance.reportedAchievements.Select(a => a.Key)));
        Assert.All(PlayGamesPlatform.Instance.reportedAchievements, a => Assert.Equal(100, a.Value));
        Assert.Equal(0, PlayerPrefs.GetInt(Flag));
    }

    [Fact]
    public void ReportsThatCannotBeMadeAreFlagged()
    {
        GameplayScene.Build(1, 1);
        Engine.PlayFrame();
        AchievementManager achievements = AchievementManager.Achievements;
        PlayGamesPlatform platform = PlayGamesPlatform.Instance;

        // Offline, the chapter report is not made and the flag is set to 1 instead.
        Application.internetReachability = NetworkReachability.NotReachable;
        achievements.ChapterComplete(2);
        Assert.Empty(platform.reportedAchievements);
        Assert.Equal(1, PlayerPrefs.GetInt(Flag));

        Application.internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork;
        // The flag is cleared by hand so the next asserts show that reports made online leave it
        // at 0.
        PlayerPrefs.SetInt(Flag, 0);
        achievements.StarsUpdated(42);
        achievements.GameComplete();
        Assert.Equal(42, platform.scores["LEADERBOARD_ID"]);
        Assert.Equal("BeatGame", Assert.Single(platform.reportedAchievements).Key);
        Assert.Equal(0, PlayerPrefs.GetInt(Flag));

        // The test expects this call to add no report while online and to set the flag.
        achievements.AllStarsAcquired();
        Assert.Single(platform.reportedAchievements);
        Assert.Equal(1, PlayerPrefs.GetInt(Flag));
    }

    [Fact]
    public void ButtonsShowTheScreensOnceWithASecondManagerInTheScene()
    {
        GameplayScene.Build(1, 1);
        Engine.PlayFrame();
        AchievementManager first = AchievementManager.Achievements;
        // Adds a second manager to the scene. The asserts below expect the first to stay the
        // singleton and the copy's GameObject to be gone.
        new GameObject("AchievementManagerCopy").AddComponent<AchievementManager>();
        AchievementManager.Achievements.StarsUpdated(7);

        string log = Log(() =>
        {
            EventManager.RaiseEvent(EventManager.Events.AchievementButtonClicked);
            EventManager.RaiseEvent(EventManager.Events.LeaderboardButtonClicked);
        });

        Assert.Same(first, AchievementManager.Achievements);
        Assert.Null(GameObject.Find("AchievementManagerCopy"));
        // Each screen must appear exactly once in the log. The leaderboard line carries the score
        // 7 reported above.
        Assert.Single(log.Split('\n'), line => line.StartsWith("Achievements screen"));
        Assert.Single(log.Split('\n'), line => line.StartsWith("Leaderboard screen LEADERBOARD_ID: 7"));
    }

    [Fact]
    public void ButtonsShowNoScreenAfterAnOfflineStart()
    {
        // Reachability is set before the build, so the managers start offline, and the clicks then
        // log only their own messages.
        Application.internetReachability = NetworkReachability.NotReachable;
        GameplayScene.Build(1, 1);
        Engine.PlayFrame();

        string log = Log(() =>
        {
            EventManager.RaiseEvent(EventManager.Events.AchievementButtonClicked);
            EventManager.RaiseEvent(EventManager.Events.LeaderboardButtonClicked);
        });

        Assert.Equal("Show Achievements clicked\nShow LeaderBoard Clicked\n", log.Replace("\r", ""));
    }
}
