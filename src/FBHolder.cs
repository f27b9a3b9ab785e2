/*
 * Starts the Facebook SDK when the object wakes and lets a UI call to ShareWithFriends post a feed
 * share that links to the app's store page. If the user is not logged in, it requests a login with
 * no read permissions. The callback shares only if FB.IsLoggedIn is then true, so a cancelled or
 * failed login posts nothing. The share text is chosen from the device language, with English as
 * the fallback.
 */
using Facebook.Unity;
using Facebook.MiniJSON;
using UnityEngine;
using UnityEngine.UI;
using System;

public class FBHolder : MonoBehaviour
{
    private void Awake()
    {
        // Both callbacks are empty, so nothing here reacts to initialization finishing or to the
        // game being hidden.
        FB.Init(SetInit, onHideUnity);
    }

    private void SetInit()
    {
        
    }

    private void onHideUnity(bool isGameShown)
    {
        
    }

    private void FBLogin()
    {
        FacebookDelegate<ILoginResult> facebookCallBack = AuthCallBack;
        FB.LogInWithReadPermissions(null, facebookCallBack);
    }

    private void AuthCallBack(ILoginResult result)
    {
        // Checks the SDK's login state instead of inspecting the result object.
        if (FB.IsLoggedIn)
        {
            FBfeed();
        }
    }

    public void ShareWithFriends()
    {
        if (FB.IsLoggedIn)
        {
            FBfeed();
        }
        else
        {
            FBLogin();
        }
    }

    private void FBfeed()
    {
        string text;
        if (Application.systemLanguage == SystemLanguage.Vietnamese) 
        {
            text = "Line 98 Mới Nhất - 2017! 1 trò chơi tuyệt vời";
        }
        else if (Application.systemLanguage == SystemLanguage.ChineseSimplified)
        {
            text = "Line 98 最新 - 2017! 一场伟大的比赛";
        }
        else if (Application.systemLanguage == SystemLanguage.Spanish)
        {
            text = "Line 98 más reciente - 2017! Un gran juego";
        }
        else
        {
            text = "Line 98 New - 2017! A mazing Game";
        }
        // Only the link and the text are filled in. The link is the store page URL ending in
        // Application.bundleIdentifier, and every other argument is empty or null.
        FB.FeedShare(
            string.Empty,
            new Uri("https://play.google.com/store/apps/details?id=" + Application.bundleIdentifier),
            text,
            string.Empty,
            string.Empty,
            null,
            string.Empty,
            null
        );
    }
}
