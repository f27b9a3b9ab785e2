// Stand-in for Unity's Social API as routed to Google Play Games: the local user's sign-in, printed.
using System;

namespace UnityEngine
{
    public static class Social
    {
        public static readonly LocalUser localUser = new LocalUser();

        public class LocalUser
        {
            public bool authenticated;

            // Signs in through the activated Play Games platform; without one there is nothing to sign in to.
            public void Authenticate(Action<bool> callback)
            {
                authenticated = GooglePlayGames.PlayGamesPlatform.activated;
                Console.WriteLine("Google Play Games: sign-in " + (authenticated ? "succeeded" : "failed"));
                callback(authenticated);
            }
        }
    }
}
