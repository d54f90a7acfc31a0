// Stand-in for Android's com.unity3d.player.UnityPlayer, which can't be had here:
// the activity, and the way from Java back to a GameObject.
using UnityEngine;

namespace com.unity3d.player
{
    public static class UnityPlayer
    {
        public static AndroidJavaObject currentActivity = new AndroidJavaObject();

        public static void UnitySendMessage(string objectName, string methodName, string arg)
        {
            // Delivers at once here; Android's UnityPlayer queues the message for Unity's main
            // thread.
            GameObject.Find(objectName).SendMessage(methodName, arg);
        }
    }
}
