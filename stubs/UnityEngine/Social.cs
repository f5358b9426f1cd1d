// Stand-in for Unity's Social API (UnityEngine.Social, UnityEngine.SocialPlatforms). The sign-in
// service is not rebuilt: nothing in the game signs in, so the local user is never authenticated,
// and the achievement and leaderboard screens only print that they would show.
namespace UnityEngine.SocialPlatforms
{
    public interface ILocalUser
    {
        bool authenticated { get; }
    }
}

namespace UnityEngine
{
    public static class Social
    {
        class LocalUser : SocialPlatforms.ILocalUser
        {
            public bool authenticated { get { return false; } }
        }

        public static SocialPlatforms.ILocalUser localUser { get; } = new LocalUser();

        public static void ShowAchievementsUI() { Debug.Log("[Social] the achievements screen would show"); }

        public static void ShowLeaderboardUI() { Debug.Log("[Social] the leaderboard screen would show"); }
    }
}
