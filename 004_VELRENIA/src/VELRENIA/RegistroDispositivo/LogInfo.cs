/*
 * Wraps Android's toast call so any screen can show a brief message with one static call.
 */
using System;
using Android.Widget;
using Android.Content;

namespace VELRENIA.RegistroDispositivo
{


    public class LogInfo
    {
        public static void ToastInfo(Context ctx, String message, ToastLength dur)
        {
            Toast.MakeText(ctx, message, dur).Show();
        }

    }
}
