// Stand-in for Android.Views.IMenu, IContextMenu, IMenuItem and IContextMenuContextMenuInfo of Mono.Android:
// the menu a fragment's OnCreateContextMenu fills (the app registers no view for one, so none opens).
namespace Android.Views
{
    public interface IMenuItem : Android.Runtime.IJavaObject
    {
    }

    public interface IMenu : Android.Runtime.IJavaObject
    {
        IMenuItem Add(int groupId, int itemId, int order, string title);
    }

    public interface IContextMenu : IMenu
    {
        IContextMenu SetHeaderTitle(string title);
    }

    public interface IContextMenuContextMenuInfo : Android.Runtime.IJavaObject
    {
    }
}
