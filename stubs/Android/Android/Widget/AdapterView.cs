// Stand-in for Android.Widget.AdapterView and AdapterView<T> of Mono.Android: a view whose rows come from
// its adapter. Setting the adapter or a data change queues a layout pass on the UI loop that asks the
// adapter for every row (its Rows are then its children); selection and item clicks raise the .NET events.
using System;
using System.Collections.Generic;
using Android.App;
using Android.Content;
using Android.Util;
using Android.Views;

namespace Android.Widget
{
    public abstract class AdapterView : ViewGroup
    {
        public const int InvalidPosition = -1;

        private readonly List<View> filas = new List<View>();
        private bool sucio;
        private int notificada = InvalidPosition;

        protected AdapterView(Context context) : base(context)
        {
        }

        protected AdapterView(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }

        protected AdapterView(IntPtr javaReference, Android.Runtime.JniHandleOwnership transfer) : base(null)
        {
        }

        /// <summary>The adapter behind the rows (AdapterView&lt;T&gt;.Adapter typed).</summary>
        protected abstract IAdapter RawAdapter { get; }

        #region Rows
        /// <summary>Rows before the adapter's (list headers).</summary>
        protected virtual IList<View> Cabeceras => Array.Empty<View>();

        /// <summary>Rows after the adapter's (list footers).</summary>
        protected virtual IList<View> Pies => Array.Empty<View>();

        public virtual int Count => Cabeceras.Count + (RawAdapter?.Count ?? 0) + Pies.Count;

        /// <summary>The row views, built from the adapter when its data changed.</summary>
        public IList<View> Rows
        {
            get
            {
                if (sucio) RefreshRows();
                return filas;
            }
        }

        public override int ChildCount => Rows.Count;

        public override View GetChildAt(int index) => index >= 0 && index < Rows.Count ? Rows[index] : null;

        /// <summary>Marks the rows stale and queues a layout pass.</summary>
        protected internal void DataChanged()
        {
            if (sucio) return;
            sucio = true;
            AndroidHost.Post(() => { if (sucio) RefreshRows(); });
        }

        /// <summary>The layout pass: asks the adapter for each row, then reports a new selection.</summary>
        public virtual void RefreshRows()
        {
            sucio = false;
            foreach (var f in filas) f.Parent = null;
            filas.Clear();
            foreach (var c in Cabeceras) filas.Add(c);
            IAdapter a = RawAdapter;
            if (a != null)
                for (int i = 0; i < a.Count; i++)
                    filas.Add(ObtenerFila(a, i));
            foreach (var p in Pies) filas.Add(p);
            foreach (var f in filas) f.Parent = this;
            Dispuesto();
            if (SelectedItemPosition >= Count) SelectedItemPosition = Count > 0 ? Count - 1 : InvalidPosition;
            if (notificada != SelectedItemPosition)
            {
                notificada = SelectedItemPosition;
                if (SelectedItemPosition != InvalidPosition)
                    ItemSelected?.Invoke(this, new ItemSelectedEventArgs(this, SelectedView, SelectedItemPosition, SelectedItemId));
                else
                    NothingSelected?.Invoke(this, new NothingSelectedEventArgs(this));
            }
        }

        protected virtual View ObtenerFila(IAdapter a, int position) => a.GetView(position, null, this);

        /// <summary>Called after each layout pass.</summary>
        protected virtual void Dispuesto()
        {
        }

        protected internal override View FindViewTraversal(int id)
        {
            if (id == Id) return this;
            foreach (var f in Rows)
            {
                var v = f.FindViewTraversal(id);
                if (v != null) return v;
            }
            return null;
        }
        #endregion

        #region Items and selection
        public Java.Lang.Object GetItemAtPosition(int position)
        {
            int p = position - Cabeceras.Count;
            IAdapter a = RawAdapter;
            return a == null || p < 0 || p >= a.Count ? null : a.GetItem(p);
        }

        public long GetItemIdAtPosition(int position)
        {
            int p = position - Cabeceras.Count;
            IAdapter a = RawAdapter;
            return a == null || p < 0 || p >= a.Count ? InvalidPosition : a.GetItemId(p);
        }

        public int SelectedItemPosition { get; private set; } = InvalidPosition;

        public Java.Lang.Object SelectedItem => SelectedItemPosition < 0 ? null : GetItemAtPosition(SelectedItemPosition);

        public long SelectedItemId => SelectedItemPosition < 0 ? InvalidPosition : GetItemIdAtPosition(SelectedItemPosition);

        public View SelectedView => SelectedItemPosition < 0 ? null : GetChildAt(SelectedItemPosition);

        public int FirstVisiblePosition => 0;

        public virtual void SetSelection(int position)
        {
            SelectedItemPosition = position;
            DataChanged();
        }

        /// <summary>Selects the first row when a non-empty adapter arrives with nothing selected (as spinners do).</summary>
        protected void SeleccionInicial()
        {
            if (SelectedItemPosition == InvalidPosition && (RawAdapter?.Count ?? 0) > 0) SelectedItemPosition = 0;
        }

        public event EventHandler<ItemClickEventArgs> ItemClick;
        public event EventHandler<ItemLongClickEventArgs> ItemLongClick;
        public event EventHandler<ItemSelectedEventArgs> ItemSelected;
        public event EventHandler<NothingSelectedEventArgs> NothingSelected;

        /// <summary>A tap on a row (the host's "select ID N" on a list): raises ItemClick.</summary>
        public virtual bool PerformItemClick(View view, int position, long id)
        {
            if (ItemClick == null) return false;
            ItemClick(this, new ItemClickEventArgs(this, view, position, id));
            return true;
        }

        public bool PerformItemClick(int position) => PerformItemClick(GetChildAt(position), position, GetItemIdAtPosition(position));

        /// <summary>A long press on a row: raises ItemLongClick.</summary>
        public bool PerformItemLongClick(int position)
        {
            if (ItemLongClick == null) return false;
            var e = new ItemLongClickEventArgs(true, this, GetChildAt(position), position, GetItemIdAtPosition(position));
            ItemLongClick(this, e);
            return e.Handled;
        }
        #endregion

        #region Event args
        public class ItemClickEventArgs : EventArgs
        {
            public ItemClickEventArgs(AdapterView parent, View view, int position, long id)
            {
                Parent = parent;
                View = view;
                Position = position;
                Id = id;
            }

            public AdapterView Parent { get; }
            public View View { get; }
            public int Position { get; }
            public long Id { get; }
        }

        public class ItemLongClickEventArgs : EventArgs
        {
            public ItemLongClickEventArgs(bool handled, AdapterView parent, View view, int position, long id)
            {
                Handled = handled;
                Parent = parent;
                View = view;
                Position = position;
                Id = id;
            }

            public bool Handled { get; set; }
            public AdapterView Parent { get; }
            public View View { get; }
            public int Position { get; }
            public long Id { get; }
        }

        public class ItemSelectedEventArgs : EventArgs
        {
            public ItemSelectedEventArgs(AdapterView parent, View view, int position, long id)
            {
                Parent = parent;
                View = view;
                Position = position;
                Id = id;
            }

            public AdapterView Parent { get; }
            public View View { get; }
            public int Position { get; }
            public long Id { get; }
        }

        public class NothingSelectedEventArgs : EventArgs
        {
            public NothingSelectedEventArgs(AdapterView parent)
            {
                Parent = parent;
            }

            public AdapterView Parent { get; }
        }
        #endregion
    }

    public abstract class AdapterView<T> : AdapterView where T : class, IAdapter
    {
        private T adapter;

        protected AdapterView(Context context) : base(context)
        {
        }

        protected AdapterView(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }

        protected AdapterView(IntPtr javaReference, Android.Runtime.JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        public virtual T Adapter
        {
            get => adapter;
            set
            {
                adapter?.UnregisterDataSetObserver(DataChanged);
                adapter = value;
                adapter?.RegisterDataSetObserver(DataChanged);
                AdapterPuesto();
                DataChanged();
            }
        }

        protected virtual void AdapterPuesto()
        {
        }

        protected override IAdapter RawAdapter => adapter;
    }
}
