// Stand-in for Unity's Java bridge (AndroidJavaClass/AndroidJavaObject) and the game's Android
// activity behind it: every call prints "[Android] method(args)". The activity answers that an ad is
// ready and watched to the end; purchases answer unpaid unless a test calls
// AndroidActivity.AnswerPurchasesPaid(true); anything else answers false / default / nothing.
using System;
using System.Globalization;

namespace UnityEngine
{
    public static class AndroidActivity
    {
        internal static bool s_paid;
        public static void AnswerPurchasesPaid(bool paid) { s_paid = paid; }
    }

    public class AndroidJavaObject
    {
        static AndroidJavaObject s_activity;
        readonly string m_className;

        internal AndroidJavaObject(string className) { m_className = className; }

        public void Call(string methodName, params object[] args) { Print(methodName, args); }

        public T Call<T>(string methodName, params object[] args)
        {
            Print(methodName, args);
            if (typeof(T) != typeof(bool)) return default(T);
            bool yes = methodName == "isCatchAd" || methodName == "showRewardAd" || methodName == "showInterstitialAd"
                || ((methodName == "buyNoAd" || methodName == "buyItem") && AndroidActivity.s_paid);
            return (T)(object)yes;
        }

        public T GetStatic<T>(string fieldName)
        {
            if (fieldName == "currentActivity" && m_className == "com.unity3d.player.UnityPlayer" && typeof(T) == typeof(AndroidJavaObject))
                return (T)(object)(s_activity ?? (s_activity = new AndroidJavaObject("com.unity3d.player.UnityPlayerActivity")));
            return default(T);
        }

        static void Print(string methodName, object[] args)
        {
            string s = "";
            if (args != null)
                for (int i = 0; i < args.Length; i++) s += (i > 0 ? ", " : "") + Convert.ToString(args[i], CultureInfo.InvariantCulture);
            Console.WriteLine("[Android] " + methodName + "(" + s + ")");
        }
    }

    public class AndroidJavaClass : AndroidJavaObject
    {
        public AndroidJavaClass(string className) : base(className) { }
    }
}
