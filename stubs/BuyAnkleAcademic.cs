// Stand-in for the billing SDK's Java class buycoms.quavevel.BuyAnkleAcademic, which can't be had here:
// nothing can be paid, so every charge answers unpaid. Only a test's own call may set paid (internal to the tests).
using System;
using com.unity3d.player;
using UnityEngine;

namespace buycoms.quavevel
{
    public static class BuyAnkleAcademic
    {
        internal static AndroidJavaObject activity;
        internal static string handleName;
        internal static bool paid;

        public static void onCreate(AndroidJavaObject activity)
        {
            BuyAnkleAcademic.activity = activity;
        }

        public static void setHandleName(string name)
        {
            handleName = name;
        }

        public static void doCharge(int id)
        {
            Console.WriteLine("[billing SDK] charge " + id + (paid ? " paid" : " was not paid"));
            if (paid)
                UnityPlayer.UnitySendMessage(handleName, "CheckADFree", id.ToString());
        }
    }
}
