/*
 * Every test begins with Start, which sets the environment variables the FB stub reads (app id 7,
 * first name Ana, one failure per Graph query), captures console output and builds a scene. LogIn
 * sets user id 42 after that scene's Awake, so the login itself succeeds. Environment variables,
 * the FB login flag and Time.timeScale are static and carry over between calls.
 */
using System;
using System.IO;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using static System.Environment;

// Every Graph query fails once, to be sent again.
public class FBHolderTests
{
    static StringWriter output;

    static FBHolder Start(string userId)
    {
        SetEnvironmentVariable("FB_APP_ID", "7");
        SetEnvironmentVariable("FB_USER_ID", userId);
        SetEnvironmentVariable("FB_FIRST_NAME", "Ana");
        SetEnvironmentVariable("FB_GRAPH_ERRORS", "1");
        Console.SetOut(output = new StringWriter());
        return Program.BuildScene();
    }

    static FBHolder LogIn()
    {
        FBHolder holder = Start(null);
        SetEnvironmentVariable("FB_USER_ID", "42");
        holder.gameObject.SendMessage("FBlogin");
        return holder;
    }

    static void AssertMenus(FBHolder holder, bool loggedIn, bool answered = true)
    {
        // The tuple checks both menus at once, so exactly one of them is active, matching the
        // login state.
        Assert.Equal((loggedIn, !loggedIn), (holder.UIFBislogin.activeSelf, holder.UIFBnotlogin.activeSelf));
        Assert.Equal(loggedIn && answered ? "Hello,Ana" : null, holder.UIFBUserName.GetComponent<Text>().text);
        // Texture2D is a record, so this matches any picture texture of 128 by 128.
        Assert.Equal(loggedIn && answered ? new Texture2D(128, 128) : null, holder.UIFBAvater.GetComponent<Image>().sprite?.texture);
    }

    [Fact]
    public void AwakeShowsTheLoggedOutMenuOrTheLoggedInOneAfterALogin()
    {
        AssertMenus(Start(null), false);
        LogIn();
        // FB_USER_ID is still 42 and the FB login flag is still set, so a fresh scene starts
        // logged in.
        AssertMenus(Program.BuildScene(), true);
        // A request that fails four times in a row is not sent a fifth time
        SetEnvironmentVariable("FB_GRAPH_ERRORS", "4");
        AssertMenus(Program.BuildScene(), true, false);
    }

    [Fact]
    public void LoginShowsTheLoggedInMenuWithPictureAndNameOrACancelledOneTheLoggedOutMenu()
    {
        FBHolder holder = Start(null);
        holder.gameObject.SendMessage("FBlogin");
        AssertMenus(holder, false);
        AssertMenus(LogIn(), true);
    }

    [Fact]
    public void HidingTheGamePausesItUntilItIsShown()
    {
        Start(null);
        FB.SetGameShown(false);
        Assert.Equal(0, Time.timeScale);
        FB.SetGameShown(true);
        Assert.Equal(1, Time.timeScale);
    }

    [Fact]
    public void ShareLinksToTheUserOrToQuestWhenLoggedOut()
    {
        FBHolder holder = LogIn();
        holder.ShareWithFriends();
        SetEnvironmentVariable("FB_USER_ID", null);
        holder.ShareWithFriends();
        // Feed prints name, link and caption, so the trailing separator checks that the link,
        // built from app id 7 and user 42, ends there.
        Assert.Contains("http://apps.facebook.com/7/?chellenge_brag=42 |", output.ToString());
        Assert.Contains("?chellenge_brag=quest |", output.ToString());
    }

    [Fact]
    public void InviteShowsTheRequestWithItsMessageAndTitle()
    {
        Start(null).inviteFriends();
        Assert.Contains("invite your friends to join you | This Game is awesome,join me.now.", output.ToString());
    }
}
