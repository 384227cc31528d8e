// Stand-in for Android.Widget.ExpandableListView of Mono.Android: a list of groups, each opening to its
// children; rows are the groups and the children of the expanded ones, flattened as Android flattens them.
using System;
using System.Collections.Generic;
using Android.Content;
using Android.Util;
using Android.Views;

namespace Android.Widget
{
    public class ExpandableListView : ListView
    {
        private IExpandableListAdapter fuente;
        private readonly HashSet<int> abiertos = new HashSet<int>();

        public ExpandableListView(Context context) : base(context)
        {
        }

        public ExpandableListView(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }

        public void SetAdapter(IExpandableListAdapter adapter)
        {
            fuente?.UnregisterDataSetObserver(DataChanged);
            fuente = adapter;
            fuente?.RegisterDataSetObserver(DataChanged);
            Adapter = adapter == null ? null : new Conector(this);
        }

        public void SetGroupIndicator(Android.Graphics.Drawables.Drawable groupIndicator)
        {
        }

        public bool ExpandGroup(int groupPosition)
        {
            if (!abiertos.Add(groupPosition)) return false;
            DataChanged();
            GroupExpand?.Invoke(this, new GroupExpandEventArgs(groupPosition));
            return true;
        }

        public bool CollapseGroup(int groupPosition)
        {
            if (!abiertos.Remove(groupPosition)) return false;
            DataChanged();
            GroupCollapse?.Invoke(this, new GroupCollapseEventArgs(groupPosition));
            return true;
        }

        public event EventHandler<ChildClickEventArgs> ChildClick;
        public event EventHandler<GroupClickEventArgs> GroupClick;
        public event EventHandler<GroupExpandEventArgs> GroupExpand;
        public event EventHandler<GroupCollapseEventArgs> GroupCollapse;

        #region Flat positions
        /// <summary>The flat rows: (group, -1) for a group, (group, child) for a child.</summary>
        private List<KeyValuePair<int, int>> Filas()
        {
            var r = new List<KeyValuePair<int, int>>();
            if (fuente == null) return r;
            for (int g = 0; g < fuente.GroupCount; g++)
            {
                r.Add(new KeyValuePair<int, int>(g, -1));
                if (abiertos.Contains(g))
                    for (int c = 0; c < fuente.GetChildrenCount(g); c++)
                        r.Add(new KeyValuePair<int, int>(g, c));
            }
            return r;
        }

        public long GetExpandableListPosition(int flatListPosition)
        {
            var f = Filas();
            int p = flatListPosition - HeaderViewsCount;
            if (p < 0 || p >= f.Count) return PackedPositionValueNull;
            return f[p].Value < 0 ? GetPackedPositionForGroup(f[p].Key) : GetPackedPositionForChild(f[p].Key, f[p].Value);
        }

        public const long PackedPositionValueNull = 0x00000000FFFFFFFFL;

        public static long GetPackedPositionForGroup(int groupPosition) => ((long)(groupPosition & 0x7FFFFFFF)) << 32 | 0xFFFFFFFFL;

        public static long GetPackedPositionForChild(int groupPosition, int childPosition) =>
            unchecked((long)0x8000000000000000UL) | ((long)(groupPosition & 0x7FFFFFFF)) << 32 | (uint)childPosition;

        public static PackedPositionType GetPackedPositionType(long packedPosition)
        {
            if (packedPosition == PackedPositionValueNull) return PackedPositionType.Null;
            return (packedPosition & unchecked((long)0x8000000000000000UL)) != 0 ? PackedPositionType.Child : PackedPositionType.Group;
        }

        public static int GetPackedPositionGroup(long packedPosition) =>
            packedPosition == PackedPositionValueNull ? -1 : (int)((packedPosition & 0x7FFFFFFF00000000L) >> 32);

        public static int GetPackedPositionChild(long packedPosition) =>
            GetPackedPositionType(packedPosition) != PackedPositionType.Child ? -1 : (int)(packedPosition & 0xFFFFFFFFL);
        #endregion

        /// <summary>A tap on a flat row: a group opens or closes, a child raises ChildClick.</summary>
        public override bool PerformItemClick(View view, int position, long id)
        {
            var f = Filas();
            int p = position - HeaderViewsCount;
            if (p < 0 || p >= f.Count) return base.PerformItemClick(view, position, id);
            int g = f[p].Key, c = f[p].Value;
            if (c < 0)
            {
                if (GroupClick != null)
                {
                    var a = new GroupClickEventArgs(this, view, g, fuente.GetGroupId(g));
                    GroupClick(this, a);
                    if (a.Handled) return true;
                }
                if (!CollapseGroup(g)) ExpandGroup(g);
                return true;
            }
            if (ChildClick == null) return false;
            var e = new ChildClickEventArgs(this, view, g, c, fuente.GetChildId(g, c));
            ChildClick(this, e);
            return e.Handled;
        }

        /// <summary>The groups and open children as one list (ExpandableListConnector).</summary>
        private sealed class Conector : BaseAdapter
        {
            private readonly ExpandableListView lista;

            public Conector(ExpandableListView lista)
            {
                this.lista = lista;
            }

            public override int Count => lista.Filas().Count;

            public override Java.Lang.Object GetItem(int position)
            {
                var f = lista.Filas()[position];
                return f.Value < 0 ? lista.fuente.GetGroup(f.Key) : lista.fuente.GetChild(f.Key, f.Value);
            }

            public override long GetItemId(int position)
            {
                var f = lista.Filas()[position];
                return f.Value < 0 ? lista.fuente.GetGroupId(f.Key) : lista.fuente.GetChildId(f.Key, f.Value);
            }

            public override View GetView(int position, View convertView, ViewGroup parent)
            {
                var filas = lista.Filas();
                var f = filas[position];
                if (f.Value < 0) return lista.fuente.GetGroupView(f.Key, lista.abiertos.Contains(f.Key), convertView, parent);
                bool ultimo = f.Value == lista.fuente.GetChildrenCount(f.Key) - 1;
                return lista.fuente.GetChildView(f.Key, f.Value, ultimo, convertView, parent);
            }
        }

        #region Event args
        public class ChildClickEventArgs : EventArgs
        {
            public ChildClickEventArgs(ExpandableListView parent, View clickedView, int groupPosition, int childPosition, long id)
            {
                Parent = parent;
                ClickedView = clickedView;
                GroupPosition = groupPosition;
                ChildPosition = childPosition;
                Id = id;
                Handled = true;
            }

            public bool Handled { get; set; }
            public ExpandableListView Parent { get; }
            public View ClickedView { get; }
            public int GroupPosition { get; }
            public int ChildPosition { get; }
            public long Id { get; }
        }

        public class GroupClickEventArgs : EventArgs
        {
            public GroupClickEventArgs(ExpandableListView parent, View clickedView, int groupPosition, long id)
            {
                Parent = parent;
                ClickedView = clickedView;
                GroupPosition = groupPosition;
                Id = id;
                Handled = true;
            }

            public bool Handled { get; set; }
            public ExpandableListView Parent { get; }
            public View ClickedView { get; }
            public int GroupPosition { get; }
            public long Id { get; }
        }

        public class GroupExpandEventArgs : EventArgs
        {
            public GroupExpandEventArgs(int groupPosition)
            {
                GroupPosition = groupPosition;
            }

            public int GroupPosition { get; }
        }

        public class GroupCollapseEventArgs : EventArgs
        {
            public GroupCollapseEventArgs(int groupPosition)
            {
                GroupPosition = groupPosition;
            }

            public int GroupPosition { get; }
        }
        #endregion
    }

    public enum PackedPositionType
    {
        Group = 0,
        Child = 1,
        Null = 2,
    }
}
