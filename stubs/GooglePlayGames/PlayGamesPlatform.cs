// Stand-in for Google Play Games: configuration, activation and the leaderboard UI, each printed on one line.
using System;

namespace GooglePlayGames.BasicApi
{
    public class PlayGamesClientConfiguration
    {
        public class Builder
        {
            public PlayGamesClientConfiguration Build()
            {
                return new PlayGamesClientConfiguration();
            }
        }
    }
}

namespace GooglePlayGames
{
    public class PlayGamesPlatform
    {
        public static PlayGamesPlatform Instance { get; private set; }
        internal static bool activated;

        public static void InitializeInstance(BasicApi.PlayGamesClientConfiguration configuration)
        {
            // The configuration is ignored here, where the real platform builds its client from
            // it.
            Instance = new PlayGamesPlatform();
        }

        // Makes Play Games the platform behind Social.
        public static PlayGamesPlatform Activate()
        {
            if (Instance == null)
            {
                Instance = new PlayGamesPlatform();
            }
            activated = true;
            Console.WriteLine("Google Play Games: activated");
            return Instance;
        }

        public void ShowLeaderboardUI(string leaderboardId)
        {
            Console.WriteLine("Google Play Games: show leaderboard " + leaderboardId);
        }
    }
}
