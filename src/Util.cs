using System.Collections.Generic;
using System.Text.Json;

/// <summary>Helpers for FBHolder's Graph requests.</summary>
public static class Util
{
    /// <summary>The Graph path of a user's profile picture at that size.</summary>
    public static string GetPictureURL(string facebookID, int width, int height)
    {
        return "/" + facebookID + "/picture?width=" + width + "&height=" + height;
    }

    /// <summary>The fields of a JSON profile object.</summary>
    public static Dictionary<string, string> DeserializeJSONProfile(string response)
    {
        return JsonSerializer.Deserialize<Dictionary<string, string>>(response);
    }
}
