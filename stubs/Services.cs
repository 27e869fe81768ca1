// stand-ins for outside services: Unity Ads (no ad network here: a blank placeholder ad is always
// ready and showing it prints its placement), Standard Assets' CrossPlatformInput (hands on to
// the host's input axes) and the DatabaseControl sign-in service (no server here: it accepts any
// name and password that are not empty)
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace UnityEngine.Advertisements
{
    public static class Advertisement
    {
        public static List<string> shown = new List<string>();

        public static bool IsReady(string placementId) => true;

        public static void Show(string placementId)
        {
            shown.Add(placementId);
            Console.WriteLine("ad: " + placementId + " shown (blank placeholder)");
        }
    }
}

namespace UnityStandardAssets.CrossPlatformInput
{
    public static class CrossPlatformInputManager
    {
        public static float GetAxis(string name) => Engine.axes.TryGetValue(name, out float value) ? value : 0;
    }
}

namespace DatabaseControl
{
    public static class DCF
    {
        // answers as the service's request does: "Success", or an error word
        public static IEnumerator Login(string username, string password)
        {
            yield return string.IsNullOrEmpty(username) || string.IsNullOrEmpty(password) ? "Error" : "Success";
        }
    }
}
