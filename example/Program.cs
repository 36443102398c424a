/*
 * Builds an FBHolder scene, then reads console lines until input ends: hide and show go to
 * FB.SetGameShown, and any other non-empty line is sent as a method name to the holder's object.
 * After each line it prints the active menu, the name, the picture size and timeScale.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public static class Program
{
    /// <summary>Builds the scene as the Inspector would, sends Awake and returns the holder.</summary>
    public static FBHolder BuildScene()
    {
        FBHolder holder = new GameObject().AddComponent<FBHolder>();
        holder.UIFBislogin = new GameObject();
        holder.UIFBnotlogin = new GameObject();
        holder.UIFBAvater = new GameObject();
        holder.UIFBAvater.AddComponent<Image>();
        holder.UIFBUserName = new GameObject();
        holder.UIFBUserName.AddComponent<Text>();
        // AddComponent does not run Awake here, so it is sent once all four fields are set.
        holder.gameObject.SendMessage("Awake");
        return holder;
    }

    static void Main()
    {
        FBHolder holder = BuildScene();
        // Starting from an empty line prints the state once before any input is read.
        for (string line = ""; line != null; line = Console.ReadLine())
        {
            if (line == "hide" || line == "show")
            {
                FB.SetGameShown(line == "show");
            }
            else if (line != "")
            {
                holder.gameObject.SendMessage(line);
            }
            Texture2D picture = holder.UIFBAvater.GetComponent<Image>().sprite?.texture;
            Console.WriteLine((holder.UIFBislogin.activeSelf ? "logged-in" : "logged-out") + " menu | "
                + holder.UIFBUserName.GetComponent<Text>().text + " | picture " + picture?.width + "x"
                + picture?.height + " | timeScale " + Time.timeScale);
        }
    }
}
