/*
 * Drives the menu scene through a scripted harness: each test seeds player prefs, calls Start with
 * input commands such as "press", "key" and "wait", may continue with Run, and then checks scene
 * objects found by name or lines of the output log. The tests cover background and music choice,
 * the delay before the Play scene loads, the store link, the exit dialog, the visit counting
 * behind the rate prompt, localized Facebook share captions and panel texts, and the Play Games
 * leaderboard.
 */
using System.Globalization;
using System.Linq;
using System.Reflection;
using Facebook.Unity;
using GooglePlayGames;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// Issue 6: the menu scene, its prompts, share and leaderboard.
public class MenuTests : GameTest
{
    /// <summary>
    /// Built from the bundle identifier; the rate tests compare the opened URL against it.
    /// </summary>
    static string StoreUrl => "http://play.google.com/store/apps/details?id=" + Application.bundleIdentifier;

    /// <summary>
    /// Trims each log line so assertions can match whole lines such as "sound: music_menu".
    /// </summary>
    string[] Lines => Output.Split('\n').Select(l => l.Trim()).ToArray();

    // One visit to the menu; true when the rate prompt shows.
    bool Visit()
    {
        // The 0.1 s wait gives the rate panel time to appear before Find checks for it.
        Start("wait 0.1");
        return Find("PnRateApp") != null;
    }

    [Theory]
    [InlineData(1)]
    [InlineData(0)]
    public void MenuOpensWithRandomBackgroundAndMusicWhenOn(int music)
    {
        Prefs(new[] { "MUSIC=" + music });
        // Each of the 40 seeds resets Unity's random state, so every pick is repeatable; the
        // distinct sorted names must be exactly the four backgrounds.
        var seen = Enumerable.Range(0, 40).Select(seed =>
        {
            UnityEngine.Random.InitState(seed);
            Start();
            return Find("BG").GetComponent<Image>().sprite.name;
        }).Distinct().OrderBy(s => s);
        Assert.Equal(new[] { "bg_0", "bg_1", "bg_2", "bg_3" }, seen);
        Run("wait 0.1");
        Assert.Equal(music == 1, Lines.Contains("sound: music_menu"));
    }

    [Fact]
    public void PlayShowsEffectThenLoadsPlayAfterPointEightSeconds()
    {
        Prefs(HintsSeen);
        Start("press Menu Play");
        Assert.NotNull(Find("EffectPlay"));
        // Nothing has loaded at 0.78 s but has by 0.88 s, which brackets a 0.8 s delay.
        Run("wait 0.78");
        Assert.DoesNotContain("scene: Play", Lines);
        Run("wait 0.1");
        Assert.Contains("scene: Play", Lines);
    }

    [Fact]
    public void RateOpensStoreLink()
    {
        Start("press Menu Rate");
        Assert.Contains("open URL: " + StoreUrl, Lines);
    }

    [Theory]
    [InlineData("key Escape")]
    [InlineData("press Menu ExitGame")]
    public void ExitDialogNoClosesYesQuits(string open)
    {
        Start("wait 0.1");
        Assert.Null(Find("PnExitGame"));
        Run(open);
        Assert.NotNull(Find("PnExitGame"));
        Run("press PnExitGame BtNo", "wait 0.1");
        Assert.Null(Find("PnExitGame"));
        Assert.DoesNotContain("quit", Lines);
        Run(open, "press PnExitGame BtnYes", "wait 0.1");
        Assert.Contains("quit", Lines);
    }

    [Theory]
    [InlineData("BtnYes", true, false)]
    [InlineData("BtNo", false, false)]
    [InlineData("BtLate", false, true)]
    public void RatePromptOnSixthVisitAndItsAnswers(string button, bool opensLink, bool returns)
    {
        // Visits 1 to 5 show no prompt and visit 6 does; after the answer, visits 7 to 11 stay
        // quiet, and visit 12 shows it again only after Later.
        for (int visit = 1; visit <= 5; visit++)
        {
            Assert.False(Visit(), "visit " + visit);
        }
        Assert.True(Visit(), "visit 6");
        Run("press PnRateApp " + button);
        Assert.Null(Find("PnRateApp"));
        Assert.Equal(opensLink, Lines.Contains("open URL: " + StoreUrl));
        for (int visit = 7; visit <= 11; visit++)
        {
            Assert.False(Visit(), "visit " + visit);
        }
        Assert.Equal(returns, Visit());
    }

    [Theory]
    [InlineData(StateRateApp.Later, 0, 1, false)]
    [InlineData(StateRateApp.Later, 4, 5, false)]
    [InlineData(StateRateApp.Later, 5, 0, true)]
    [InlineData(StateRateApp.Yes, 5, 5, false)]
    [InlineData(StateRateApp.No, 5, 5, false)]
    public void VisitCountsTowardsPromptOnlyWhileLater(StateRateApp state, int before, int after, bool shown)
    {
        // Under Later the count goes 0 to 1 and 4 to 5; at 5 the prompt shows and the count resets
        // to 0, while Yes and No leave 5 unchanged and show nothing.
        Prefs(new[] { "StateRateApp=" + (int)state, "NumberComeToMenu=" + before });
        Assert.Equal(shown, Visit());
        Assert.Equal(after.ToString(), Pref("NumberComeToMenu"));
    }

    [Theory]
    [InlineData("vi-VN", " Mới Nhất - 2017! 1 trò chơi tuyệt vời")]
    [InlineData("zh-CN", " 最新 - 2017! 一场伟大的比赛")]
    [InlineData("es-ES", " más reciente - 2017! Un gran juego")]
    [InlineData("fr-FR", " New - 2017! A mazing Game")]
    public void ShareSignsInWhenNeededThenSharesLinkWithCaption(string culture, string caption)
    {
        CultureInfo.CurrentUICulture = new CultureInfo(culture);
        // Reflection clears IsLoggedIn, so the first share press must log in first.
        typeof(FB).GetProperty("IsLoggedIn").SetValue(null, false);
        Start("press FBHolder ShareWithFriends", "press FBHolder ShareWithFriends");
        string share = "Facebook: share https://play.google.com/store/apps/details?id=" + Application.bundleIdentifier + " \"";
        var lines = Lines.Where(l => l.StartsWith("Facebook: logged in") || l.StartsWith("Facebook: share")).ToArray();
        // Two presses give one login line and two share lines, each with the store link and a
        // quoted caption; fr-FR gets the English caption.
        Assert.Equal(3, lines.Length);
        Assert.Equal("Facebook: logged in", lines[0]);
        Assert.All(lines.Skip(1), l => Assert.True(l.StartsWith(share) && l.EndsWith(caption + "\""), l));
    }

    [Fact]
    public void LeaderBoardSignsInAtStartAndShowsItsBoard()
    {
        // Clears the private static activated flag so sign-in runs again when the scene starts.
        typeof(PlayGamesPlatform).GetField("activated", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, false);
        Start("wait 0.1");
        Assert.Contains("Google Play Games: sign-in succeeded", Lines);
        Run("press LeaderBoard OnShowLeaderBoard");
        Assert.Contains("Google Play Games: show leaderboard " + LeaderBoard.ID_LEADERBOARD, Lines);
    }

    [Theory]
    [InlineData("vi-VN", "Bạn có muốn thoát game không?", "_vi", "Bạn yêu thích game này chứ?")]
    [InlineData("zh-CN", "你不想退出游戏?", "_chi", "你喜这个游戏?")]
    [InlineData("es-ES", "Usted quiere salir del juego?", "_span", "Te encanta este juego?")]
    [InlineData("fr-FR", "Do you want to exit the game?", "_eng", "Do you love this game?")]
    public void PanelTextsFollowSystemLanguage(string culture, string exitText, string suffix, string rateTitle)
    {
        CultureInfo.CurrentUICulture = new CultureInfo(culture);
        // A count of 5 makes the rate panel open on this visit, so both panels can be checked.
        Prefs(new[] { "NumberComeToMenu=5" });
        Start("press Menu ExitGame");
        Transform exit = Find("PnExitGame").transform, rate = Find("PnRateApp").transform;
        // The exit panel has its text at child 0 and its Yes image at child 1, and the rate panel
        // has its Later image at child 3; fr-FR uses English text and the _eng sprites.
        Assert.Equal(exitText, exit.GetChild(0).GetComponent<Text>().text);
        Assert.Equal("Sprites/Yes" + suffix, exit.GetChild(1).GetComponent<Image>().sprite.name);
        Assert.Equal(rateTitle, rate.GetChild(0).GetComponent<Text>().text);
        Assert.Equal("Sprites/Later" + suffix, rate.GetChild(3).GetComponent<Image>().sprite.name);
    }
}
