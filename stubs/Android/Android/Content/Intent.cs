// Stand-in for Android.Content.Intent of Mono.Android: an action or an activity type, data, flags,
// categories and extras, handed between activities by AndroidHost.
using System;
using System.Collections.Generic;
using Android.OS;

namespace Android.Content
{
    public class Intent : Java.Lang.Object
    {
        #region Actions
        public const string ActionBatteryChanged = "android.intent.action.BATTERY_CHANGED";
        public const string ActionDial = "android.intent.action.DIAL";
        public const string ActionMediaMounted = "android.intent.action.MEDIA_MOUNTED";
        public const string ActionView = "android.intent.action.VIEW";
        public const string ActionMain = "android.intent.action.MAIN";
        public const string ActionGetContent = "android.intent.action.GET_CONTENT";
        public const string ActionPick = "android.intent.action.PICK";
        public const string ActionChooser = "android.intent.action.CHOOSER";
        public const string CategoryLauncher = "android.intent.category.LAUNCHER";
        public const string ExtraIntent = "android.intent.extra.INTENT";
        public const string ExtraTitle = "android.intent.extra.TITLE";
        #endregion

        private readonly List<string> categorias = new List<string>();
        private Bundle extras;

        public Intent()
        {
        }

        public Intent(string action)
        {
            Action = action;
        }

        public Intent(string action, Android.Net.Uri uri)
        {
            Action = action;
            Data = uri;
        }

        public Intent(Context packageContext, Type type)
        {
            ComponentType = type;
        }

        public Intent(Intent o)
        {
            Action = o.Action;
            Data = o.Data;
            Type = o.Type;
            ComponentType = o.ComponentType;
            Flags = o.Flags;
            categorias.AddRange(o.categorias);
            if (o.extras != null) extras = new Bundle(o.extras);
        }

        /// <summary>The activity class this intent names, when it names one of the app's.</summary>
        public Type ComponentType { get; set; }

        public string Action { get; set; }

        public Android.Net.Uri Data { get; set; }

        public string DataString => Data?.ToString();

        public string Type { get; set; }

        /// <summary>The package of another app this intent launches.</summary>
        public string Package { get; set; }

        public ActivityFlags Flags { get; set; }

        public ICollection<string> Categories => categorias;

        public Bundle Extras => extras == null ? null : new Bundle(extras);

        private Bundle E => extras ?? (extras = new Bundle());

        #region Builders
        public Intent SetAction(string action) { Action = action; return this; }
        public Intent SetData(Android.Net.Uri data) { Data = data; return this; }
        public Intent SetDataAndType(Android.Net.Uri data, string type) { Data = data; Type = type; return this; }
        public Intent SetFlags(ActivityFlags flags) { Flags = flags; return this; }
        public Intent AddFlags(ActivityFlags flags) { Flags |= flags; return this; }
        public Intent AddCategory(string category) { categorias.Add(category); return this; }

        public static Intent CreateChooser(Intent target, string title)
        {
            var i = new Intent(ActionChooser);
            i.E.PutParcelable(ExtraIntent, target);
            i.E.PutString(ExtraTitle, title);
            return i;
        }
        #endregion

        #region Extras
        public Intent PutExtra(string name, string value) { E.PutString(name, value); return this; }
        public Intent PutExtra(string name, int value) { E.PutInt(name, value); return this; }
        public Intent PutExtra(string name, long value) { E.PutLong(name, value); return this; }
        public Intent PutExtra(string name, bool value) { E.PutBoolean(name, value); return this; }
        public Intent PutExtra(string name, double value) { E.PutDouble(name, value); return this; }
        public Intent PutExtra(string name, string[] value) { E.PutStringArray(name, value); return this; }
        public Intent PutExtra(string name, Bundle value) { E.PutBundle(name, value); return this; }
        public Intent PutExtra(string name, IParcelable value) { E.PutParcelable(name, value); return this; }

        public string GetStringExtra(string name) => extras?.GetString(name);
        public int GetIntExtra(string name, int defaultValue) => extras == null ? defaultValue : extras.GetInt(name, defaultValue);
        public bool GetBooleanExtra(string name, bool defaultValue) => extras == null ? defaultValue : extras.GetBoolean(name, defaultValue);
        public Java.Lang.Object GetParcelableExtra(string name) => extras?.GetParcelable(name);
        #endregion

        public override string ToString()
        {
            var s = "Intent { " + (ComponentType != null ? "cmp=" + ComponentType.FullName : "act=" + Action);
            if (Data != null) s += " dat=" + Data;
            if (Type != null) s += " typ=" + Type;
            if (extras != null && extras.Size() > 0) s += " (has extras)";
            return s + " }";
        }
    }

    [Flags]
    public enum ActivityFlags
    {
        GrantReadUriPermission = 1,
        NoHistory = 1073741824,
        SingleTop = 536870912,
        NewTask = 268435456,
    }
}
