// Stand-in for the game's Android activity with the publisher's ad and payment SDK, and for the
// Java class com.unity3d.player.UnityPlayer that hands it to the scripts as currentActivity.
// Nothing is shown and nothing is charged: ads are logged and counted, and every payment answers
// unpaid unless a test's own call sets Paid.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace com.unity3d.player
{
    public static class UnityPlayer
    {
        public static AndroidJavaObject currentActivity = new AndroidJavaObject("Android.GameActivity");

        public static void UnitySendMessage(string gameObject, string methodName, string message)
        {
            GameObject.Find(gameObject)?.SendMessage(methodName, message);
        }
    }
}

namespace Android
{
    public static class GameActivity
    {
        /// <summary>
        /// Whether payments succeed; false unless a test sets it.
        /// </summary>
        public static bool Paid;

        /// <summary>
        /// How often each call was made, by name.
        /// </summary>
        public static readonly Dictionary<string, int> Calls = new Dictionary<string, int>();

        /// <summary>
        /// The settings AD_SWITCH (default 1) and HB_SWITCH (default 0) from the environment.
        /// </summary>
        public static int AdSwitch(string unused)
        {
            return Setting("AD_SWITCH", 1);
        }

        public static int HbSwitch(string unused)
        {
            return Setting("HB_SWITCH", 0);
        }

        public static void PlayAd(string type)
        {
            Count("PlayAd", type);
        }

        public static void showPushAd()
        {
            Count("showPushAd", "");
        }

        public static void hidePushAd()
        {
            Count("hidePushAd", "");
        }

        /// <summary>
        /// Starts a payment for the item; a paid one calls back CallBackKAC on KAC, as the SDK does.
        /// </summary>
        public static void offical_pay(string item)
        {
            Count("offical_pay", item);
            if (Paid)
            {
                com.unity3d.player.UnityPlayer.UnitySendMessage("KAC", "CallBackKAC", item);
            }
        }

        /// <summary>
        /// Confirms an order; every paid order was delivered when it was made.
        /// </summary>
        public static void readly_pay(string item)
        {
            Count("readly_pay", item);
        }

        static int Setting(string name, int fallback)
        {
            return int.TryParse(Environment.GetEnvironmentVariable(name), out int value) ? value : fallback;
        }

        static void Count(string call, string arg)
        {
            Calls[call] = Calls.GetValueOrDefault(call) + 1;
            Debug.Log("Activity: " + call + "(" + arg + ")" + (call.EndsWith("_pay") && !Paid ? ": unpaid" : ""));
        }
    }
}
