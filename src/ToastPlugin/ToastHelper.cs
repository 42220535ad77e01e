/*
 * Shows an Android toast by calling the static showToast method of a Java plugin class through
 * JNI. It passes the message, the current Unity activity and the long-duration flag.
 */
namespace ToastPlugin
{
    using UnityEngine;

    public static class ToastHelper
    {
        /// <summary>
        /// 显示 Toast
        /// </summary>
        /// <param name="toastMsg">信息</param>
        /// <param name="isLong">是否长时间显示</param>
        public static void ShowToast(string toastMsg, bool isLong = false)
        {
            AndroidJavaClass unityPlayer = new AndroidJavaClass("missing.toastplugin.ToastHelper");
            if (unityPlayer != null)
                unityPlayer.CallStatic("showToast", toastMsg, getActivity(), isLong);
        }

        private static AndroidJavaObject getActivity()
        {
            // Reads the static currentActivity field of UnityPlayer.
            return new AndroidJavaClass("com.unity3d.player.UnityPlayer").GetStatic<AndroidJavaObject>("currentActivity");
        }
    }
}
