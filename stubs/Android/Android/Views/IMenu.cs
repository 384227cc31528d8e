// Stand-in for Android.Views.IMenu, IContextMenu, IMenuItem and IContextMenuContextMenuInfo of Mono.Android:
// a menu keeping its items for the host to show.
using System.Collections.Generic;

namespace Android.Views
{
    public interface IMenuItem : Android.Runtime.IJavaObject
    {
        int ItemId { get; }
        int GroupId { get; }
        string TitleFormatted { get; }
    }

    public interface IMenu : Android.Runtime.IJavaObject
    {
        IMenuItem Add(int groupId, int itemId, int order, string title);
        IList<IMenuItem> Items { get; }
    }

    public interface IContextMenu : IMenu
    {
        IContextMenu SetHeaderTitle(string title);
    }

    public interface IContextMenuContextMenuInfo : Android.Runtime.IJavaObject
    {
    }

    /// <summary>The menu the host opens on a long click.</summary>
    public class ContextMenu : Java.Lang.Object, IContextMenu
    {
        private readonly List<IMenuItem> items = new List<IMenuItem>();

        public string HeaderTitle { get; private set; }

        public IList<IMenuItem> Items => items;

        public IMenuItem Add(int groupId, int itemId, int order, string title)
        {
            var i = new MenuItem(groupId, itemId, title);
            items.Add(i);
            return i;
        }

        public IContextMenu SetHeaderTitle(string title)
        {
            HeaderTitle = title;
            return this;
        }

        private sealed class MenuItem : Java.Lang.Object, IMenuItem
        {
            public MenuItem(int groupId, int itemId, string title)
            {
                GroupId = groupId;
                ItemId = itemId;
                TitleFormatted = title;
            }

            public int ItemId { get; }
            public int GroupId { get; }
            public string TitleFormatted { get; }
        }
    }
}
