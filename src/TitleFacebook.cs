/*
 * Signs the player in to Facebook when the object wakes, then asks for the player's profile with
 * up to 100 friends and a 128 by 128 picture. Everything runs as a chain of callbacks: FB.Init
 * completes, login asks for user_friends, and a successful login sends both requests. Each request
 * resends itself on error under its own counter. The parsed profile and friends go into static
 * fields, and the picture becomes a texture on the object named playerFacebookImage.
 */
using System.Collections.Generic;
using Facebook;
using UnityEngine;

public class TitleFacebook : MonoBehaviour
{
    private static List<object> friends = null;
    private static Dictionary<string, string> profile = null;
    private static List<object> scores = null;
    private static Dictionary<string, Texture> friendImages = new Dictionary<string, Texture>();
    private bool isInit = false;
    private const int MaxRetries = 3;
    private int profileRetries = 0;
    private int pictureRetries = 0;
    private string profileData = "Unknown";

    private void CallFBInit()
    {
        FB.Init(OnInitComplete, OnHideUnity);
    }

    private void OnInitComplete()
    {
        Debug.Log("FB.Init completed: Is user logged in? " + FB.IsLoggedIn);
        this.isInit = true;
        FB.Login("user_friends", LoginCallback);
    }

    private void OnHideUnity(bool isGameShown)
    {
        Debug.Log("Need to enable awake/hide - pause facility");
    }

    private void Awake()
    {
        CallFBInit();
    }

    private void Start()
    {
    }

    private void Update()
    {
    }

    private void OnGUI()
    {
    }

    private void LoginCallback(FBResult result)
    {
        FbDebug.Log("LoginCallback");
        if (FB.IsLoggedIn)
        {
            OnLoggedIn();
        }
    }

    private void OnLoggedIn()
    {
        this.profileData = " Callback";
        FbDebug.Log("Logged in. ID: " + FB.UserId);
        this.profileData = " Callback " + FB.UserId;

        // Request player info and profile picture
        FB.API("/me?fields=id,first_name,friends.limit(100).fields(first_name,id)", HttpMethod.GET, APICallback);
        FB.API(Util.GetPictureURL("me", 128, 128), HttpMethod.GET, this.MyPictureCallback);
    }

    private void CallFBLogout()
    {
        FB.Logout();
    }

    private void APICallback(FBResult result)
    {
        FbDebug.Log("APICallback");
        // On error the same request is sent again, at most MaxRetries times.
        if (result.Error != null)
        {
            FbDebug.Error(result.Error);
            // Let's just try again
            if (profileRetries++ < MaxRetries)
            {
                FB.API("/me?fields=id,first_name,friends.limit(100).fields(first_name,id)",
                       HttpMethod.GET,
                       APICallback);
            }
            return;
        }

        // Both parsers read the same response text, since the friends list is part of the /me
        // response.
        profile = Util.DeserializeJSONProfile(result.Text);
        friends = Util.DeserializeJSONFriends(result.Text);

        this.profileData = "Callback " + FB.UserId + ", user " + result.Text;
    }

    private void MyPictureCallback(FBResult result)
    {
        FbDebug.Log("MyPictureCallback");
        if (result.Error != null)
        {
            FbDebug.Error(result.Error);
            // Let's just try again
            if (pictureRetries++ < MaxRetries)
            {
                FB.API(Util.GetPictureURL("me", 128, 128), HttpMethod.GET, this.MyPictureCallback);
            }
            return;
        }

        // Looked up by name on each successful response; the texture goes into the material
        // property FacebookImage.
        var playerPicture = GameObject.Find("playerFacebookImage");
        playerPicture.renderer.material.SetTexture("FacebookImage", result.Texture);
    }
}
