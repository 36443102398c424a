// Stand-in for the Facebook SDK and its Graph server: one account from FB_APP_ID, FB_USER_ID and
// FB_FIRST_NAME; FB_GRAPH_ERRORS is how many times each Graph query fails first.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.Json;
using System.Web;
using Facebook;
using UnityEngine;

namespace Facebook
{
    public delegate void InitDelegate();
    public delegate void HideUnityDelegate(bool isGameShown);
    public delegate void FacebookDelegate(FBResult result);
    public enum HttpMethod { GET }
}

public class FBResult
{
    public string Error, Text;
    public Texture2D Texture;
}

public static class FB
{
    static HideUnityDelegate hideUnity;
    static bool loggedIn;
    static Dictionary<string, int> failures = new();

    public static string AppId => Environment.GetEnvironmentVariable("FB_APP_ID");
    public static string UserId => Environment.GetEnvironmentVariable("FB_USER_ID");
    public static bool IsLoggedIn => loggedIn && !string.IsNullOrEmpty(UserId);

    public static void Init(InitDelegate onInit, HideUnityDelegate onHideUnity, string settings)
    {
        hideUnity = onHideUnity;
        failures.Clear();
        onInit();
    }

    // Hides or shows the game, as the page around it does.
    public static void SetGameShown(bool isGameShown)
    {
        hideUnity(isGameShown);
    }

    // With no account the login is cancelled.
    public static void Login(string scope, FacebookDelegate callback)
    {
        loggedIn = !string.IsNullOrEmpty(UserId);
        callback(new FBResult());
    }

    // A picture path gives a texture of that size, any other path the asked fields of the account.
    public static void API(string query, HttpMethod method, FacebookDelegate callback)
    {
        string[] parts = query.Split('?');
        var args = HttpUtility.ParseQueryString(parts[^1]);
        failures[query] = failures.GetValueOrDefault(query) + 1;
        if (!IsLoggedIn || failures[query] <= int.Parse(Environment.GetEnvironmentVariable("FB_GRAPH_ERRORS") ?? "0"))
        {
            callback(new FBResult { Error = "Graph request failed" });
        }
        else if (parts[0].EndsWith("/picture"))
        {
            callback(new FBResult { Texture = new Texture2D(int.Parse(args["width"]), int.Parse(args["height"])) });
        }
        else
        {
            Func<string, string> value = field =>
                field == "id" ? UserId : Environment.GetEnvironmentVariable("FB_" + field.ToUpper());
            callback(new FBResult { Text = JsonSerializer.Serialize(args["fields"].Split(',')
                .Where(field => value(field) != null).ToDictionary(field => field, value)) });
        }
    }

    // Prints the post's name, link and caption.
    public static void Feed(params string[] post)
    {
        Console.WriteLine("Feed: " + string.Join(" | ", post[2], post[1], post[3]));
    }

    public static void AppRequest(string message, string[] to, string[] filters, string[] excludeIds,
        int? maxRecipients, string data, string title, FacebookDelegate callback)
    {
        Console.WriteLine("App request: " + title + " | " + message);
    }
}
