// Stand-in for the ad SDK's Java class com.ixlenex.AcadeAnkle, which can't be had here: it fetches no ads,
// prints what it would show, and plays every video to its end.
using System;
using com.unity3d.player;
using UnityEngine;

namespace com.ixlenex
{
    public static class AcadeAnkle
    {
        internal static AndroidJavaObject activity;
        internal static string handleName;
        internal static string icon;
        // The icon's centre and size, in pixels of a 1280x720 screen from the top-left corner.
        private static float centreX, centreY, width, height;

        public static void init(AndroidJavaObject activity)
        {
            AcadeAnkle.activity = activity;
        }

        public static void setHandleName(AndroidJavaObject activity, string name)
        {
            handleName = name;
        }

        public static void showFullAd(AndroidJavaObject activity, string type)
        {
            Show("full-screen ad " + type);
        }

        public static void showVideo(AndroidJavaObject activity, string type)
        {
            Show("video " + type + ", watched to its end");
            UnityPlayer.UnitySendMessage(handleName, "handleResult", "1");
        }

        public static void showExitDialog(AndroidJavaObject activity, string msg)
        {
            Show("exit dialog: " + msg);
        }

        public static void showAlertDialog(string msg)
        {
            Show("alert: " + msg);
        }

        // x, y: the centre in percent of the screen; w, h: the size in pixels.
        public static void showVideoIcon(string img, string position, int x, int y, int w, int h, bool animation)
        {
            icon = img;
            centreX = x * 1280 / 100f;
            centreY = y * 720 / 100f;
            width = w;
            height = h;
            Show("video icon " + img + " (video " + position + ") at " + centreX + "," + centreY + ", " + w + "x" + h);
        }

        public static void hiddenVideoIcon()
        {
            icon = null;
            Show("video icon hidden");
        }

        // x, y: a touch in Unity's screen pixels, y from the bottom.
        public static bool checkVideoIconClick(float x, float y)
        {
            return icon != null && Math.Abs(x - centreX) <= width / 2 && Math.Abs(720 - y - centreY) <= height / 2;
        }

        public static void shareFb(AndroidJavaObject activity)
        {
            Show("Facebook share");
        }

        private static void Show(string what)
        {
            Console.WriteLine("[ad SDK] " + what);
        }
    }
}
