// Stand-in for Android.Provider.Settings of Mono.Android: the settings screens' actions and the secure
// ANDROID_ID, a random 64-bit id made once per device and kept in its data folder.
using System;
using System.IO;
using Android.App;
using Android.Content;

namespace Android.Provider
{
    public sealed class Settings
    {
        public const string ActionApplicationDetailsSettings = "android.settings.APPLICATION_DETAILS_SETTINGS";

        public sealed class Secure
        {
            public const string AndroidId = "android_id";

            public static string GetString(ContentResolver resolver, string name)
            {
                if (name != AndroidId) return null;
                string f = Path.Combine(AndroidHost.DataFolder, "android_id");
                if (!File.Exists(f))
                {
                    var b = new byte[8];
                    new Random().NextBytes(b);
                    Directory.CreateDirectory(AndroidHost.DataFolder);
                    File.WriteAllText(f, BitConverter.ToString(b).Replace("-", "").ToLowerInvariant());
                }
                return File.ReadAllText(f).Trim();
            }
        }
    }
}
