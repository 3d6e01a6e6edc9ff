/*
 * Static bridge to Android Java calls on the ExtraAT class, passing the current Unity activity.
 * Extra_Method_Two also hands Java an ExtraListener proxy, whose onSuccess and onFailure methods
 * call back into C# actions.
 */
using System;
using UnityEngine;
namespace com.apptutti.sdk
{
    public class ApptuttiExtra
    {
        public static void Extra_Method_One()
        {
            // AndroidJavaClass needs the Android runtime, so these calls work only in an Android
            // build.
            AndroidJavaClass unityPlayer = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
            AndroidJavaObject unityActivity = unityPlayer.GetStatic<AndroidJavaObject>("currentActivity");

            AndroidJavaClass extraAT = new AndroidJavaClass("com.apptutti.sdk.extra.ExtraAT");
            extraAT.CallStatic("ext_method_one", unityActivity);
        }

        public static void Extra_Method_Two(string key, ExtraListener extraListener)
        {
            AndroidJavaClass unityPlayer = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
            AndroidJavaObject unityActivity = unityPlayer.GetStatic<AndroidJavaObject>("currentActivity");

            AndroidJavaClass extraAT = new AndroidJavaClass("com.apptutti.sdk.extra.ExtraAT");
            // A new proxy wraps the caller's actions. Success binds the delegate held now, but the
            // failure lambda reads onFailureAction only when it runs, so it sees any later change
            // to that field.
            extraAT.CallStatic("ext_method_two", unityActivity, key, new ExtraListener(extraListener.onSuccessAction.Invoke, (message) =>
            {
                extraListener.onFailureAction(message);
            }));
        }

        public static void Extra_Method_Three()
        {
        }

        public static void Extra_Method_Four()
        {
        }
    }

    public class ExtraListener : AndroidJavaProxy
    {
        internal Action onSuccessAction;
        internal Action<string> onFailureAction;

        /// <summary>
        /// The base string names the Java interface this proxy implements, and onSuccess and
        /// onFailure must match its method names for Java calls to reach them.
        /// </summary>
        public ExtraListener(Action onSuccessAction, Action<string> onFailureAction) : base("com.apptutti.sdk.extra.ExtraListener")
        {
            this.onSuccessAction = onSuccessAction;
            this.onFailureAction = onFailureAction;
        }

        public void onSuccess()
        {
            this.onSuccessAction();
        }

        public void onFailure(string message)
        {
            this.onFailureAction(message);
        }
    }
}
