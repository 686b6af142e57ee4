/*
 * Keeps one persistent object that signs the player into Google Play Games and reports
 * world-completion achievements and star scores through Unity's Social API. When a report can't be
 * sent, because the device is offline or the service rejects it, a flag is set in PlayerPrefs. If
 * that flag is set when the object is enabled, the next stats-loaded event re-sends completion
 * achievements for every world the saved stats show as passed. UI button events open the native
 * achievement and leaderboard screens.
 */
using UnityEngine;
using UnityEngine.SocialPlatforms;
using GooglePlayGames;
using GooglePlayGames.BasicApi;
using Assets.Scripts.Gameplay;

public class AchievementManager : MonoBehaviour
{
    public static AchievementManager Achievements;
    private string leaderboardID = "LEADERBOARD_ID";
    private string gameCompleteID = "BeatGame";
    private const string ACHIEVEMENT_NOT_REPORTED = "achieve_not_reported";

    private void Awake()
    {
        // A second copy, such as one placed in a later scene, destroys its own GameObject so only
        // the first instance stays subscribed to events.
        if (Achievements != null)
        {
            Destroy(gameObject);
        }
        else
        {
            Achievements = this;
            DontDestroyOnLoad(this);
        }
    }

    private void OnEnable()
    {
        // The retry handler is attached only if a previous report was deferred. The flag is read
        // once here, so a deferral set later in the same session waits for the next enable.
        if (AchievementNotReported())
        {
            EventManager.OnStatsLoaded += HandleStatsLoaded;
        }

        EventManager.OnAchievementButtonClicked += ShowAchievements;

        EventManager.OnLeaderboardButtonClicked += ShowLeaderboard;
    }

    void OnDisable()
    {
        // Removing a handler that was never added does nothing for C# events, so all three are
        // removed unconditionally.
        EventManager.OnStatsLoaded -= HandleStatsLoaded;

        EventManager.OnLeaderboardButtonClicked -= ShowLeaderboard;

        EventManager.OnAchievementButtonClicked -= ShowAchievements;
    }

    void HandleStatsLoaded()
    {
        if (Application.internetReachability == NetworkReachability.NotReachable){
            return;
        }

        if (!Social.localUser.authenticated){
            LoginUser();
        }

        // The flag is cleared before re-sending. Any report whose callback fails, or a
        // ChapterComplete call while offline, sets it again, so the retry repeats on a later load.
        PlayerPrefs.SetInt(ACHIEVEMENT_NOT_REPORTED, 0);

        int rightMostWorld = StatsManager.StatMan.GetFarthestWorld();

        // If the last world has been reached and the game is complete, every world through Space
        // counts as finished, including the Space bonus. Otherwise only worlds before the farthest
        // one count: with farthest world 3, worlds 1 and 2 are re-sent. A farthest value outside
        // 1..Space reports nothing.
        if (rightMostWorld == (int)World.Space && StatsManager.StatMan.allSavedStats.gameComplete)
        {
            for (int worldIterator = 1; worldIterator <= rightMostWorld; worldIterator = worldIterator + 1)
            { //Max world achievements 

                ChapterComplete(worldIterator);

            }
        }
        else if (rightMostWorld > 0 && rightMostWorld <= (int)World.Space)
        {
            for (int worldIterator = 1; worldIterator < rightMostWorld; worldIterator = worldIterator + 1)
            { //Max world achievements 

                ChapterComplete(worldIterator);

            }
        }
    }

    void Start(){
        LoginUser();
    }

    void LoginUser()
    {
        Debug.Log("----------LOGGIN IN USER");
        if (Application.internetReachability == NetworkReachability.NotReachable )
        {
           return;
        }

        if (Social.localUser.authenticated)
        {
            return;
        }

        // Activate makes Play Games the provider behind Social, so Social.localUser and
        // Social.ReportProgress go through it.
        PlayGamesClientConfiguration config = new PlayGamesClientConfiguration.Builder()
            .Build();

        // Activate the Google Play Games platform
        PlayGamesPlatform.InitializeInstance(config);
        PlayGamesPlatform.Activate();
        Social.localUser.Authenticate((bool success) => {ProcessAuthentication(success);});
	
    }

    void ProcessAuthentication(bool success)
    {
        if (success == true)
        {
        }
    }

    void ProcessLoadedAchievements(IAchievement[] achievements)
    {
        if (achievements.Length == 0){
            Debug.LogError ("Error: no achievements found");
        }
    }

    public void StarsUpdated(int stars)
    {
        // Stars are sent as the score on the single leaderboard held in leaderboardID.
        ReportScore(stars, leaderboardID);
    }

    public void ChapterComplete(int world)
    {
        string achievementID = string.Empty;

        // Offline, nothing is sent and the deferred flag is set, so the next stats load re-sends
        // all passed worlds.
        if (Application.internetReachability == NetworkReachability.NotReachable)
        {
          SetDeferReportAchievement();
          return;
        }

        switch (world)
        {
            case (int)World.Candy:
                achievementID = "ACHIEVEMENT_ID_CANDY";
                break;
            case (int)World.Ice:
                achievementID = "ACHIEVEMENT_ID_ICE";
                break;
            case (int)World.Bone:
                achievementID = "ACHIEVEMENT_ID_BONE";
                break;
            case (int)World.Fire:
                achievementID = "ACHIEVEMENT_ID_FIRE";
                break;
            case (int)World.Neon:
                achievementID = "ACHIEVEMENT_ID_NEON";
                break;
            case (int)World.River:
                achievementID = "ACHIEVEMENT_ID_RIVER";
                break;
            case (int)World.Dragon:
                achievementID = "ACHIEVEMENT_ID_DRAGON";
                break;
            case (int)World.Tree:
                achievementID = "ACHIEVEMENT_ID_TREE";
                break;
            case (int)World.Space:
                achievementID = "ACHIEVEMENT_ID_SPACE";
                // Space also reports a separate bonus achievement before its own.
                ReportAchievement("ACHIEVEMENT_ID_SPACE_BONUS", 100);
                break;
            default:
                achievementID = string.Empty;
                break;
        }
        ReportAchievement(achievementID, 100);
    }

    public void GameComplete()
    {
        ReportAchievement(gameCompleteID, 100);
    }

    public void AllStarsAcquired()
    {
        ReportAchievement(string.Empty, 100);
    }

    void ReportAchievement(string achievementID, double progress)
    { 
        // In Unity's Social API, a progress value of 100 marks the achievement as fully unlocked.
        // A failed callback sets the deferred flag instead of retrying immediately.
        Social.ReportProgress(achievementID, progress, (bool result) => 
        {
            if (result)
            {
                Debug.Log("Successfully reported achievement progress " + achievementID);
            }
            else
            {
	            Debug.Log("Failed to report achievement " + achievementID);

	            SetDeferReportAchievement();
            }
        });
    }

    void ReportScore(long stars, string leaderboardID)
    {
        Social.ReportScore(stars, leaderboardID, (bool success) =>
        {
            Debug.Log(success ? "Reported score successfully" : "Failed to report score");
        });
    }

    public void ShowLeaderboard()
    {
        Debug.Log("Show LeaderBoard Clicked");
        PlayGamesPlatform.Instance.ShowLeaderboardUI(leaderboardID);
    }

    public void ShowAchievements()
    {
        Debug.Log("Show Achievements clicked");
        PlayGamesPlatform.Instance.ShowAchievementsUI();
    }

    public void SetDeferReportAchievement(){

        PlayerPrefs.SetInt(ACHIEVEMENT_NOT_REPORTED, 1);

    }

    public bool AchievementNotReported(){

        // GetInt returns 0 for a missing key, so a fresh install reads as nothing pending.
        var deferAchievement = PlayerPrefs.GetInt(ACHIEVEMENT_NOT_REPORTED);
        if (deferAchievement == 1){
            return true;
        }
        return false;
    }
}
