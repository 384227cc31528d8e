// Stand-in for Android.Views.Animations.AnimationUtils of Mono.Android and its bindings: the app names this namespace (a using) but calls
// nothing in it, so the type is declared empty.
namespace Android.Views.Animations
{
    public class AnimationUtils : Java.Lang.Object
    {
    }
}
