// Stand-in for Android.Content.Res.Resources of Mono.Android: the app's strings, colours and drawables by id.
using System;
using Android.Graphics;
using Android.Graphics.Drawables;

namespace Android.Content.Res
{
    public class Resources : Java.Lang.Object
    {
        internal static readonly Resources Instance = new Resources();

        public class NotFoundException : Exception
        {
            public NotFoundException(string message) : base(message)
            {
            }
        }

        public string GetString(int id)
        {
            if (id == Android.Resource.String.Ok) return "OK";
            if (id == Android.Resource.String.Cancel) return "Cancel";
            string name = ResourceTable.NameOf("String", id) ?? throw new NotFoundException("String resource ID #0x" + id.ToString("x"));
            return ResourceTable.Value("string", name) ?? name;
        }

        public string GetString(int id, params Java.Lang.Object[] formatArgs) => string.Format(GetString(id), formatArgs);

        public Color GetColor(int id)
        {
            string name = ResourceTable.NameOf("Color", id) ?? throw new NotFoundException("Color resource ID #0x" + id.ToString("x"));
            return Color.ParseColor(ResourceTable.Value("color", name) ?? "#000000");
        }

        public ColorStateList GetColorStateList(int id) => new ColorStateList(GetColor(id));

        public Drawable GetDrawable(int id)
        {
            string name = ResourceTable.NameOf("Drawable", id) ?? throw new NotFoundException("Drawable resource ID #0x" + id.ToString("x"));
            return new Drawable(name);
        }
    }

    /// <summary>Stand-in for Android.Content.Res.ColorStateList: here one colour for every state.</summary>
    public class ColorStateList : Java.Lang.Object
    {
        public ColorStateList(Color color)
        {
            DefaultColor = color.ToArgb();
        }

        public int DefaultColor { get; }
    }
}
