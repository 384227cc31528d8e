// Stand-in for Android.Graphics.Drawables.Drawable of Mono.Android: a drawable resource, known by its name.
namespace Android.Graphics.Drawables
{
    public class Drawable : Java.Lang.Object
    {
        public Drawable(string name)
        {
            Name = name;
        }

        /// <summary>The drawable resource's name.</summary>
        public string Name { get; }

        public override string ToString() => Name;
    }
}
