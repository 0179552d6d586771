/*
 * Engine stand-in: Social, Advertisement and Analytics services of UnityEngine, only the members
 * the game calls.
 *
 * Social: the social-platform interfaces, plain in-memory implementations (Leaderboard,
 * Achievement, Score, LocalUser) and the default platform Local, which signs in at once and keeps
 * scores and achievements in memory. Callbacks run at once, before the call returns.
 * Advertisement: IsReady and Show answer with what the host chose in Advertisement.ready and
 * Advertisement.result. Analytics: CustomEvent logs the event and its data.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text;

namespace UnityEngine.SocialPlatforms
{
    public interface IUserProfile
    {
        string userName { get; }
        string id { get; }
    }

    public interface ILocalUser : IUserProfile
    {
        bool authenticated { get; }
        void Authenticate(Action<bool> callback);
    }

    public interface IScore
    {
        string leaderboardID { get; }
        long value { get; }
        string formattedValue { get; }
        string userID { get; }
        /// <summary>1 for the best score of the board; 0 when the user has no score.</summary>
        int rank { get; }
    }

    public interface IAchievement
    {
        string id { get; set; }
        double percentCompleted { get; set; }
        bool completed { get; }
    }

    public interface ILeaderboard
    {
        string id { get; set; }
        bool loading { get; }
        /// <summary>The local user's score after LoadScores; never null (rank 0 when none).</summary>
        IScore localUserScore { get; }
        IScore[] scores { get; }
        void LoadScores(Action<bool> callback);
    }

    public interface ISocialPlatform
    {
        ILocalUser localUser { get; }
        void Authenticate(ILocalUser user, Action<bool> callback);
        void ReportScore(long score, string board, Action<bool> callback);
        void LoadScores(string leaderboardID, Action<IScore[]> callback);
        void LoadScores(ILeaderboard board, Action<bool> callback);
        ILeaderboard CreateLeaderboard();
        void ReportProgress(string achievementID, double progress, Action<bool> callback);
        void LoadAchievements(Action<IAchievement[]> callback);
        IAchievement CreateAchievement();
        void ShowAchievementsUI();
        void ShowLeaderboardUI();
    }

    public class Score : IScore
    {
        public string leaderboardID { get; set; }
        public long value { get; set; }
        public string userID { get; set; }
        public int rank { get; set; }

        public string formattedValue
        {
            get { return value.ToString(CultureInfo.InvariantCulture); }
        }

        public Score() : this(string.Empty, 0, string.Empty, 0) { }

        public Score(string leaderboardID, long value, string userID, int rank)
        {
            this.leaderboardID = leaderboardID;
            this.value = value;
            this.userID = userID;
            this.rank = rank;
        }

        public override string ToString()
        {
            return "Score " + value + " by " + userID + " on " + leaderboardID + ", rank " + rank;
        }
    }

    public class Achievement : IAchievement
    {
        public string id { get; set; }
        public double percentCompleted { get; set; }

        public bool completed
        {
            get { return percentCompleted >= 100.0; }
        }

        public Achievement() : this(string.Empty, 0.0) { }

        public Achievement(string id, double percentCompleted)
        {
            this.id = id;
            this.percentCompleted = percentCompleted;
        }
    }

    /// <summary>
    /// A board filled by the active platform: LoadScores asks Social.Active at call time, as the
    /// engine does, so a board made before a platform switch loads from the new platform.
    /// </summary>
    public class Leaderboard : ILeaderboard
    {
        private bool m_Loading;
        private IScore m_LocalUserScore = new Score();
        private IScore[] m_Scores = new IScore[0];

        public string id { get; set; }

        public bool loading
        {
            get { return m_Loading; }
        }

        public IScore localUserScore
        {
            get { return m_LocalUserScore; }
        }

        public IScore[] scores
        {
            get { return m_Scores; }
        }

        public Leaderboard()
        {
            id = "Invalid";
        }

        public void LoadScores(Action<bool> callback)
        {
            Social.Active.LoadScores(this, callback);
        }

        public void SetLoading(bool value)
        {
            m_Loading = value;
        }

        public void SetLocalUserScore(IScore score)
        {
            m_LocalUserScore = score ?? new Score(id, 0, string.Empty, 0);
        }

        public void SetScores(IScore[] scores)
        {
            m_Scores = scores ?? new IScore[0];
        }
    }

    /// <summary>The local user of a platform; the platform sets its state on sign-in.</summary>
    public class LocalUser : ILocalUser
    {
        private readonly ISocialPlatform m_Platform;

        public bool authenticated { get; private set; }
        public string userName { get; private set; }
        public string id { get; private set; }

        public LocalUser(ISocialPlatform platform)
        {
            m_Platform = platform;
            userName = string.Empty;
            id = "0";
        }

        public void Authenticate(Action<bool> callback)
        {
            m_Platform.Authenticate(this, callback);
        }

        public void SetAuthenticated(bool value)
        {
            authenticated = value;
        }

        public void SetUserName(string name)
        {
            userName = name;
        }

        public void SetUserID(string userID)
        {
            id = userID;
        }
    }

    /// <summary>
    /// The default platform: signs in at once and keeps, per board, each user's best score
    /// (a higher value is better) and, per achievement, the highest progress reported. Score and
    /// achievement calls need a signed-in local user (read through the virtual localUser, so a
    /// derived platform supplies its own user). Calls are logged.
    /// </summary>
    public class Local : ISocialPlatform
    {
        private readonly LocalUser m_LocalUser;
        private readonly Dictionary<string, Dictionary<string, long>> m_Boards =
            new Dictionary<string, Dictionary<string, long>>();
        private readonly Dictionary<string, Achievement> m_Achievements =
            new Dictionary<string, Achievement>();

        public Local()
        {
            m_LocalUser = new LocalUser(this);
        }

        public virtual ILocalUser localUser
        {
            get { return m_LocalUser; }
        }

        protected virtual string PlatformName
        {
            get { return "Social"; }
        }

        public virtual void Authenticate(ILocalUser user, Action<bool> callback)
        {
            m_LocalUser.SetUserName("LocalUser");
            m_LocalUser.SetUserID("1000");
            m_LocalUser.SetAuthenticated(true);
            Debug.Log(PlatformName + ": local user signed in");
            if (callback != null) callback(true);
        }

        private bool SignedIn(string what)
        {
            if (localUser.authenticated) return true;
            Debug.Log(PlatformName + ": " + what + " refused, user not authenticated");
            return false;
        }

        /// <summary>
        /// For the host and tests: puts another player's score on a board (kept if better than
        /// that player's earlier one), so ranks have someone to compare against.
        /// </summary>
        public void AddScore(string leaderboardID, string userID, long value)
        {
            Dictionary<string, long> board;
            if (!m_Boards.TryGetValue(leaderboardID, out board))
            {
                board = new Dictionary<string, long>();
                m_Boards[leaderboardID] = board;
            }
            long old;
            if (!board.TryGetValue(userID, out old) || value > old) board[userID] = value;
        }

        public virtual void ReportScore(long score, string board, Action<bool> callback)
        {
            if (!SignedIn("ReportScore " + score + " to " + board))
            {
                if (callback != null) callback(false);
                return;
            }
            AddScore(board ?? string.Empty, localUser.id, score);
            Debug.Log(PlatformName + ": score " + score + " reported to " + board);
            if (callback != null) callback(true);
        }

        /// <summary>The board's scores, best first; equal values share a rank.</summary>
        private Score[] Ranked(string leaderboardID)
        {
            Dictionary<string, long> board;
            if (leaderboardID == null || !m_Boards.TryGetValue(leaderboardID, out board))
                return new Score[0];
            List<KeyValuePair<string, long>> entries = new List<KeyValuePair<string, long>>(board);
            entries.Sort((a, b) => b.Value != a.Value
                ? b.Value.CompareTo(a.Value)
                : string.CompareOrdinal(a.Key, b.Key));
            Score[] result = new Score[entries.Count];
            for (int i = 0; i < entries.Count; i++)
            {
                int rank = (i > 0 && entries[i].Value == entries[i - 1].Value) ? result[i - 1].rank : i + 1;
                result[i] = new Score(leaderboardID, entries[i].Value, entries[i].Key, rank);
            }
            return result;
        }

        public virtual void LoadScores(string leaderboardID, Action<IScore[]> callback)
        {
            IScore[] scores = SignedIn("LoadScores " + leaderboardID) ? Ranked(leaderboardID) : new IScore[0];
            Debug.Log(PlatformName + ": loaded " + scores.Length + " scores of " + leaderboardID);
            if (callback != null) callback(scores);
        }

        public virtual void LoadScores(ILeaderboard board, Action<bool> callback)
        {
            Leaderboard lb = board as Leaderboard;
            if (lb == null || !SignedIn("LoadScores " + (board == null ? "null" : board.id)))
            {
                if (callback != null) callback(false);
                return;
            }
            lb.SetLoading(true);
            Score[] scores = Ranked(lb.id);
            Score mine = null;
            foreach (Score s in scores)
            {
                if (s.userID == localUser.id) mine = s;
            }
            lb.SetScores(scores);
            lb.SetLocalUserScore(mine);
            lb.SetLoading(false);
            Debug.Log(PlatformName + ": loaded " + scores.Length + " scores of " + lb.id
                + ", local user rank " + lb.localUserScore.rank);
            if (callback != null) callback(true);
        }

        public virtual ILeaderboard CreateLeaderboard()
        {
            return new Leaderboard();
        }

        public virtual void ReportProgress(string achievementID, double progress, Action<bool> callback)
        {
            if (achievementID == null || !SignedIn("ReportProgress " + achievementID))
            {
                if (callback != null) callback(false);
                return;
            }
            Achievement a;
            if (!m_Achievements.TryGetValue(achievementID, out a))
            {
                a = new Achievement(achievementID, 0.0);
                m_Achievements[achievementID] = a;
            }
            if (progress > a.percentCompleted) a.percentCompleted = progress;
            Debug.Log(PlatformName + ": achievement " + achievementID + " progress "
                + progress.ToString(CultureInfo.InvariantCulture) + (a.completed ? ", completed" : ""));
            if (callback != null) callback(true);
        }

        /// <summary>The achievements reported so far (copies), empty when signed out.</summary>
        public virtual void LoadAchievements(Action<IAchievement[]> callback)
        {
            List<IAchievement> list = new List<IAchievement>();
            if (SignedIn("LoadAchievements"))
            {
                foreach (Achievement a in m_Achievements.Values)
                    list.Add(new Achievement(a.id, a.percentCompleted));
            }
            Debug.Log(PlatformName + ": loaded " + list.Count + " achievements");
            if (callback != null) callback(list.ToArray());
        }

        public virtual IAchievement CreateAchievement()
        {
            return new Achievement();
        }

        public virtual void ShowAchievementsUI()
        {
            Debug.Log(PlatformName + ": achievements UI shown");
        }

        public virtual void ShowLeaderboardUI()
        {
            Debug.Log(PlatformName + ": leaderboard UI shown");
        }
    }
}

namespace UnityEngine
{
    using UnityEngine.SocialPlatforms;

    /// <summary>
    /// The social API: every call goes to Active, a Local platform until something else (such as
    /// the Play Games stand-in's Activate) is set. Setting null goes back to a fresh Local one.
    /// </summary>
    public static class Social
    {
        private static ISocialPlatform s_Active;

        public static ISocialPlatform Active
        {
            get
            {
                if (s_Active == null) s_Active = new Local();
                return s_Active;
            }
            set { s_Active = value; }
        }

        public static ILocalUser localUser
        {
            get { return Active.localUser; }
        }

        public static void ReportScore(long score, string board, Action<bool> callback)
        {
            Active.ReportScore(score, board, callback);
        }

        public static void LoadScores(string leaderboardID, Action<IScore[]> callback)
        {
            Active.LoadScores(leaderboardID, callback);
        }

        public static ILeaderboard CreateLeaderboard()
        {
            return Active.CreateLeaderboard();
        }

        public static void ReportProgress(string achievementID, double progress, Action<bool> callback)
        {
            Active.ReportProgress(achievementID, progress, callback);
        }

        public static void LoadAchievements(Action<IAchievement[]> callback)
        {
            Active.LoadAchievements(callback);
        }

        public static IAchievement CreateAchievement()
        {
            return Active.CreateAchievement();
        }

        public static void ShowAchievementsUI()
        {
            Active.ShowAchievementsUI();
        }

        public static void ShowLeaderboardUI()
        {
            Active.ShowLeaderboardUI();
        }
    }
}

namespace UnityEngine.Advertisements
{
    public enum ShowResult
    {
        Failed,
        Skipped,
        Finished
    }

    public class ShowOptions
    {
        public Action<ShowResult> resultCallback { get; set; }
    }

    /// <summary>
    /// The ad service. The host or a test chooses the outcome with the two settings below; each
    /// Show is logged and calls back at once.
    /// </summary>
    public static class Advertisement
    {
        /// <summary>Setting: what IsReady answers for every zone. A Show while not ready fails.</summary>
        public static bool ready = true;

        /// <summary>Setting: how a shown ad ends.</summary>
        public static ShowResult result = ShowResult.Finished;

        public static bool IsReady(string zoneId)
        {
            return ready;
        }

        public static void Show(string zoneId, ShowOptions options)
        {
            ShowResult outcome = ready ? result : ShowResult.Failed;
            Debug.Log("Advertisement.Show(" + zoneId + "): " + outcome);
            if (options != null && options.resultCallback != null) options.resultCallback(outcome);
        }
    }
}

namespace UnityEngine.Analytics
{
    public enum AnalyticsResult
    {
        Ok,
        InvalidData
    }

    public static class Analytics
    {
        /// <summary>Logs "Analytics.CustomEvent name {key: value, ...}" in the data's order.</summary>
        public static AnalyticsResult CustomEvent(string customEventName, IDictionary<string, object> eventData)
        {
            if (string.IsNullOrEmpty(customEventName))
            {
                Debug.Log("Analytics.CustomEvent refused: no event name");
                return AnalyticsResult.InvalidData;
            }
            StringBuilder text = new StringBuilder("Analytics.CustomEvent " + customEventName + " {");
            if (eventData != null)
            {
                bool first = true;
                foreach (KeyValuePair<string, object> pair in eventData)
                {
                    if (!first) text.Append(", ");
                    first = false;
                    text.Append(pair.Key).Append(": ")
                        .Append(Convert.ToString(pair.Value, CultureInfo.InvariantCulture));
                }
            }
            text.Append('}');
            Debug.Log(text.ToString());
            return AnalyticsResult.Ok;
        }
    }
}
