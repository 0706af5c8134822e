// Stand-in for the Facebook SDK, a sign-in service: nobody is signed in and no Graph API query is
// answered unless the run plays Facebook's part with SignIn and Answer. Nothing goes on the network.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace Facebook
{
    public delegate void InitDelegate();

    public delegate void HideUnityDelegate(bool isUnityShown);

    public delegate void FacebookDelegate(FBResult result);

    public enum HttpMethod
    {
        GET
    }

    public class FBResult
    {
        public FBResult(string text, string error = null, Texture texture = null)
        {
            Text = text;
            Error = error;
            Texture = texture;
        }

        public string Text { get; }
        public string Error { get; }
        public Texture Texture { get; }
    }

    public static class FbDebug
    {
        public static void Log(string message)
        {
            Console.WriteLine(message);
        }

        public static void Error(string message)
        {
            Console.WriteLine("error: " + message);
        }
    }

    public static class FB
    {
        private static string signedInUser;
        private static readonly Dictionary<string, FBResult> answers = new Dictionary<string, FBResult>();
        private static readonly Dictionary<string, List<FacebookDelegate>> waiting = new Dictionary<string, List<FacebookDelegate>>();

        public static bool IsLoggedIn { get; private set; }
        public static string UserId { get; private set; }

        public static void Init(InitDelegate onInitComplete, HideUnityDelegate onHideUnity)
        {
            onInitComplete();
        }

        public static void Login(string scope, FacebookDelegate callback)
        {
            IsLoggedIn = signedInUser != null;
            UserId = signedInUser;
            callback(new FBResult(null, IsLoggedIn ? null : "not signed in"));
        }

        public static void Logout()
        {
            IsLoggedIn = false;
            UserId = null;
        }

        /// <summary>
        /// A query with no answer yet waits for one.
        /// </summary>
        public static void API(string query, HttpMethod method, FacebookDelegate callback)
        {
            FBResult answer;
            if (answers.TryGetValue(query, out answer))
            {
                callback(answer);
                return;
            }
            if (!waiting.ContainsKey(query))
            {
                waiting[query] = new List<FacebookDelegate>();
            }
            waiting[query].Add(callback);
        }

        /// <summary>
        /// Facebook's part: the user who accepts the next login, or null for nobody.
        /// </summary>
        public static void SignIn(string userId)
        {
            signedInUser = userId;
        }

        /// <summary>
        /// Facebook's part: the Graph API's answer to a query, now and from then on.
        /// </summary>
        public static void Answer(string query, FBResult answer)
        {
            answers[query] = answer;
            List<FacebookDelegate> callbacks;
            if (waiting.TryGetValue(query, out callbacks))
            {
                waiting.Remove(query);
                callbacks.ForEach(callback => callback(answer));
            }
        }
    }
}
