// Stand-in for the game services (Google Play Games through UM_GameServiceManager, and the
// Game Center types LeaderBoardManager's iOS handlers name). Not rebuilt: Connect signs in a
// local player; scores and achievements are kept and shown in the log.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace SA.Common.Pattern
{
    /// <summary>Base of the services that live on their own object; the game's Singleton finds or makes them.</summary>
    public abstract class Singleton<T> : MonoBehaviour where T : MonoBehaviour { }
}

namespace SA.Common.Models
{
    public class Result
    {
        public bool IsSucceeded;
    }
}

public enum UM_ConnectionState { UNDEFINED, CONNECTING, CONNECTED, DISCONNECTED }

public class UM_Player
{
    public string Name;
    public Texture2D SmallPhoto;
    /// <summary>
    /// Makes a blank 48x48 texture at once, named after the player, instead of downloading the
    /// player's photo.
    /// </summary>
    public void LoadSmallPhoto() => SmallPhoto = new Texture2D(48, 48) { name = Name };
}

public class UM_GameServiceManager : SA.Common.Pattern.Singleton<UM_GameServiceManager>
{
    public static event Action OnPlayerConnected, OnPlayerDisconnected;
    public UM_ConnectionState ConnectionSate = UM_ConnectionState.UNDEFINED;
    public UM_Player Player;
    Dictionary<string, long> scores = new Dictionary<string, long>();
    Dictionary<string, float> achievements = new Dictionary<string, float>();

    public void Connect()
    {
        ConnectionSate = UM_ConnectionState.CONNECTED;
        Player = new UM_Player { Name = "Local Player" };
        Debug.Log("Game services: signed in " + Player.Name);
        OnPlayerConnected?.Invoke();
    }

    public void SubmitScore(string leaderboardId, long score)
    {
        scores[leaderboardId] = score;
        Debug.Log("Game services: score " + score + " submitted to " + leaderboardId);
    }

    public void ShowLeaderBoardUI(string leaderboardId) =>
        Debug.Log("Game services: leaderboard " + leaderboardId + ", " + Player.Name + " " + (scores.TryGetValue(leaderboardId, out long s) ? s : 0));

    public void ShowAchievementsUI() =>
        Debug.Log("Game services: achievements [" + string.Join(", ", achievements.Select(a => a.Key + " " + a.Value)) + "]");

    public void ResetAchievements()
    {
        achievements.Clear();
        Debug.Log("Game services: achievements reset");
    }

    public void IncrementAchievement(string id, float steps)
    {
        achievements[id] = (achievements.TryGetValue(id, out float v) ? v : 0) + steps;
        Debug.Log("Game services: achievement " + id + " at " + achievements[id]);
    }

    public void UnlockAchievement(string id)
    {
        achievements[id] = 100;
        Debug.Log("Game services: achievement " + id + " unlocked");
    }
}

public enum GK_TimeSpan { ALL_TIME }
public enum GK_CollectionType { GLOBAL }

public class GK_Score
{
    public long LongScore;
    public int Rank;
}

public class GK_Leaderboard
{
    /// <summary>
    /// Ignores both arguments and gives a new score of 0 with rank 0, not the player's score from
    /// Game Center.
    /// </summary>
    public GK_Score GetCurrentPlayerScore(GK_TimeSpan timeSpan, GK_CollectionType collection) => new GK_Score();
}

public class GK_LeaderboardResult : SA.Common.Models.Result
{
    public GK_Leaderboard Leaderboard = new GK_Leaderboard();
}

public class GK_Player
{
    public string Id, Alias;
}

public static class GameCenterManager
{
    public static GK_Player Player = new GK_Player();
    public static void LoadLeaderboardInfo(string leaderboardId) => Debug.Log("Game Center: leaderboard " + leaderboardId);
}

public static class IOSNativePopUpManager
{
    public static void showMessage(string title, string message) => Debug.Log(title + ": " + message);
}
