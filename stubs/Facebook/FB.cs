// Stand-in for the Facebook SDK's FB API: init, login and feed share, each printed on one line.
using System;
using System.Collections.Generic;

namespace Facebook.Unity
{
    public delegate void InitDelegate();
    public delegate void HideUnityDelegate(bool isUnityShown);
    public delegate void FacebookDelegate<T>(T result);

    public interface ILoginResult
    {
        string Error { get; }
    }

    public interface IShareResult
    {
        string Error { get; }
    }

    public static class FB
    {
        public static bool IsLoggedIn { get; private set; }

        public static void Init(InitDelegate onInitComplete, HideUnityDelegate onHideUnity)
        {
            Console.WriteLine("Facebook: init");
            onInitComplete?.Invoke();
        }

        // The stand-in's login always succeeds.
        public static void LogInWithReadPermissions(IEnumerable<string> permissions, FacebookDelegate<ILoginResult> callback)
        {
            IsLoggedIn = true;
            Console.WriteLine("Facebook: logged in");
            callback?.Invoke(new Result());
        }

        public static void FeedShare(string toId, Uri link, string linkName, string linkCaption, string linkDescription,
            Uri picture, string mediaSource, FacebookDelegate<IShareResult> callback)
        {
            Console.WriteLine("Facebook: share " + link + " \"" + linkName + "\"");
            callback?.Invoke(new Result());
        }

        class Result : ILoginResult, IShareResult
        {
            /// <summary>
            /// Error is always null here, so every share is reported as done; the real SDK sets it
            /// when a share fails.
            /// </summary>
            public string Error { get { return null; } }
        }
    }
}
