using UnityEngine;
using System.Collections.Generic; // for dictonary
using UnityEngine.UI;

public class FBHolder : MonoBehaviour
{
    /// <summary>
    /// All four objects must be assigned in the Inspector, or DealWithFBMenus and the response
    /// handlers throw NullReferenceException.
    /// </summary>
    public GameObject UIFBislogin; // object that apear when logged in successfully
    public GameObject UIFBnotlogin; // object that apear when are not logged in
    public GameObject UIFBAvater; //object that will hold the profile picture
    public GameObject UIFBUserName; // to show user first name 
    /* here's of uselfull data about the player */
    Dictionary<string, string> profile;
    // resends of a failed graph request, for each login
    const int MaxResends = 3;
    int pictureResends, nameResends;
    // Use this for initialization
    void Awake()
    {
        //main method to intilize FB
        FB.Init(SetInit, OnHideUnity, null);
    }

    /// <summary>
    /// Called when FB init is done; shows the menus that match
    /// whether the player is already logged in or not.
    /// </summary>
    private void SetInit()
    {
        Debug.Log("FB init done.");

        if (FB.IsLoggedIn)
        {
            DealWithFBMenus(true);// call function to handle the appeared buttons :)
            Debug.Log("FB loged in");
        }
        else
        {
            DealWithFBMenus(false); // call function to handle the appeared buttons :)
        }
    }


    /// <summary>
    /// call when for example if the game went to background then stop the game and prevant
    /// unexpected.
    /// </summary>
    /// <param name="isGameShown">Is game shown.</param>
    private void OnHideUnity(bool isGameShown)
    {
        if (!isGameShown)
        {
            // A time scale of zero stops scaled time, which freezes Update-driven movement and
            // physics until the game is shown again.
            Time.timeScale = 0;
        } else
        {
            Time.timeScale = 1;
        }
    }
    /// <summary>
    /// FBLogin this function will be called from the UI events :) on button
    /// </summary>
    public void FBlogin()
    {
        FB.Login("email", AuthCallback);
    }

    private void AuthCallback(FBResult result)
    {
        // The outcome is read from FB.IsLoggedIn, not from the result, so a cancelled login also
        // lands in the logged-out branch.
        if (FB.IsLoggedIn)
        {
            DealWithFBMenus(true);// call function to handle the appeared buttons :)
            Debug.Log("FB login worked");
        }
        else
        {
            DealWithFBMenus(false); // call function to handle the appeared buttons :)
            Debug.Log("FB login fail");
        }
    }

    /// <summary>
    /// handle to Hide and show buttons that signal the if the player is login ot not
    /// and also here where
    /// the game tell the player that should login or not :)
    /// </summary>
    /// <param name="isLoggedIn">If set to <c>true</c> is logged in.</param>
    private void DealWithFBMenus(bool isLoggedIn)
    {
        // Every call with true sends both graph requests again, so logging in a second time
        // fetches the picture and name anew.
        if (isLoggedIn)
        {
            UIFBislogin.SetActive(true);
            UIFBnotlogin.SetActive(false);
            pictureResends = nameResends = 0;
            // fb graph request call to get the profile picture of the user
            FB.API(Util.GetPictureURL("me",128,128), Facebook.HttpMethod.GET, dealWithProfilePicture);
            // fb graph request call to get the name of the user
            FB.API("/me?fields=id,first_name", Facebook.HttpMethod.GET, DealWithUserName);
        }
        else
        {
            UIFBislogin.SetActive(false);
            UIFBnotlogin.SetActive(true);
        }

    }
    /// <summary>
    /// Deal the with response and show the picture in the UI Picture 
    /// </summary>
    /// <param name="result">User Picture.</param>
    private void dealWithProfilePicture(FBResult result)
    {
        if (result.Error != null)
        {
            Debug.Log("problem wit get profile picture");
            // An error sends the same request again, at most MaxResends times, and the current
            // image stays until one succeeds.
            if (pictureResends++ < MaxResends)
            {
                FB.API(Util.GetPictureURL("me", 128, 128), Facebook.HttpMethod.GET, dealWithProfilePicture);
            }
            return;
        }
        Image userPic = UIFBAvater.GetComponent<Image>();
        // The rect assumes a 128 by 128 texture, the size asked for in DealWithFBMenus. The pivot
        // sits at the bottom-left corner.
        userPic.sprite = Sprite.Create(result.Texture, new Rect(0, 0, 128, 128), new Vector2(0, 0));
    }
    /// <summary>
    /// get the use name and show it on UI that the game holde
    /// </summary>
    /// <param name="result">Name of the user .</param>
    private void DealWithUserName(FBResult result) 
    {
        if (result.Error != null)
        {
            Debug.Log("problem wit get profile picture");
            // Like the picture request, this repeats at most MaxResends times.
            if (nameResends++ < MaxResends)
            {
                FB.API("/me?fields=id,first_name", Facebook.HttpMethod.GET, DealWithUserName);
            }
            return;
        }
        profile = Util.DeserializeJSONProfile(result.Text);
        Text usename = UIFBUserName.GetComponent<Text>();
        // Indexing throws KeyNotFoundException if the parsed profile has no first_name entry.
        usename.text = "Hello," + profile["first_name"];

    }

    public void ShareWithFriends() {
        // The link ends in the user id when logged in, otherwise in "quest".
        FB.Feed(
            string.Empty, //to who you wanna share 
            "http://apps.facebook.com/" + FB.AppId + "/?chellenge_brag=" + (FB.IsLoggedIn ? FB.UserId : "quest"), 
            "Check out this game",
            "I'm playing this awesome game", string.Empty, 
            "http://images.example/icon_cb.png", string.Empty, 
            string.Empty, string.Empty,
            string.Empty
            );

    }

    public void inviteFriends() {
        FB.AppRequest("This Game is awesome,join me.now.", null, null, null, null, string.Empty,"invite your friends to join you",null);
    }
}
