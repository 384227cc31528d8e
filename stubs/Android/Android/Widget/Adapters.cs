// Stand-in for the adapter types of Android.Widget (IAdapter, IListAdapter, ISpinnerAdapter, BaseAdapter,
// BaseAdapter<T>, ArrayAdapter, ArrayAdapter<T>, IExpandableListAdapter, BaseExpandableListAdapter) of
// Mono.Android: adapters hand rows to their lists and tell the lists they watch when their data changes.
using System;
using System.Collections;
using System.Collections.Generic;
using Android.Content;
using Android.Views;

namespace Android.Widget
{
    public interface IAdapter : Android.Runtime.IJavaObject
    {
        int Count { get; }
        bool HasStableIds { get; }
        Java.Lang.Object GetItem(int position);
        long GetItemId(int position);
        View GetView(int position, View convertView, ViewGroup parent);
        /// <summary>Stand-in for registerDataSetObserver: the list's refresh on data changes.</summary>
        void RegisterDataSetObserver(Action observer);
        void UnregisterDataSetObserver(Action observer);
    }

    public interface IListAdapter : IAdapter
    {
        bool IsEnabled(int position);
    }

    public interface ISpinnerAdapter : IAdapter
    {
        View GetDropDownView(int position, View convertView, ViewGroup parent);
    }

    public abstract class BaseAdapter : Java.Lang.Object, IListAdapter, ISpinnerAdapter
    {
        private readonly List<Action> observadores = new List<Action>();

        protected BaseAdapter()
        {
        }

        public abstract int Count { get; }
        public abstract Java.Lang.Object GetItem(int position);
        public abstract long GetItemId(int position);
        public abstract View GetView(int position, View convertView, ViewGroup parent);

        public virtual bool HasStableIds => false;

        public virtual bool IsEnabled(int position) => true;

        public virtual View GetDropDownView(int position, View convertView, ViewGroup parent) => GetView(position, convertView, parent);

        public void RegisterDataSetObserver(Action observer) => observadores.Add(observer);

        public void UnregisterDataSetObserver(Action observer) => observadores.Remove(observer);

        public virtual void NotifyDataSetChanged()
        {
            foreach (var o in observadores.ToArray()) o();
        }

        public virtual void NotifyDataSetInvalidated() => NotifyDataSetChanged();
    }

    public abstract class BaseAdapter<T> : BaseAdapter
    {
        public abstract T this[int position] { get; }

        /// <summary>The row's item (this[position]) as a Java object.</summary>
        public override Java.Lang.Object GetItem(int position)
        {
            return Java.Lang.Object.Envolver(this[position]);
        }
    }

    /// <summary>Rows of text: each item's ToString() in the layout's text1 TextView (or the layout itself when it is one).</summary>
    public class ArrayAdapter : BaseAdapter
    {
        private readonly Context context;
        private readonly int recurso;
        private int recursoDesplegable;
        private readonly IList objetos;

        public ArrayAdapter(Context context, int textViewResourceId, IList objects)
        {
            this.context = context;
            recurso = recursoDesplegable = textViewResourceId;
            objetos = objects;
        }

        public Context Context => context;

        public override int Count => objetos.Count;

        public override Java.Lang.Object GetItem(int position)
        {
            return Java.Lang.Object.Envolver(objetos[position]);
        }

        public override long GetItemId(int position) => position;

        public void SetDropDownViewResource(int resource) => recursoDesplegable = resource;

        public override View GetView(int position, View convertView, ViewGroup parent) => Fila(position, convertView, parent, recurso);

        public override View GetDropDownView(int position, View convertView, ViewGroup parent) => Fila(position, convertView, parent, recursoDesplegable);

        private View Fila(int position, View convertView, ViewGroup parent, int layout)
        {
            View v = convertView ?? LayoutInflater.From(context).Inflate(layout, parent, false);
            TextView t = v as TextView ?? v.FindViewById<TextView>(Android.Resource.Id.Text1);
            t.Text = objetos[position]?.ToString();
            return v;
        }

        public void Add(Java.Lang.Object item)
        {
            objetos.Add(item);
            NotifyDataSetChanged();
        }

        public void Clear()
        {
            objetos.Clear();
            NotifyDataSetChanged();
        }
    }

    public class ArrayAdapter<T> : ArrayAdapter
    {
        private readonly IList<T> lista;

        public ArrayAdapter(Context context, int textViewResourceId, IList<T> objects) : base(context, textViewResourceId, objects as IList ?? new List<T>(objects))
        {
            lista = objects;
        }

        public new T GetItem(int position) => lista[position];
    }

    public interface IExpandableListAdapter : Android.Runtime.IJavaObject
    {
        int GroupCount { get; }
        bool HasStableIds { get; }
        int GetChildrenCount(int groupPosition);
        Java.Lang.Object GetGroup(int groupPosition);
        Java.Lang.Object GetChild(int groupPosition, int childPosition);
        long GetGroupId(int groupPosition);
        long GetChildId(int groupPosition, int childPosition);
        View GetGroupView(int groupPosition, bool isExpanded, View convertView, ViewGroup parent);
        View GetChildView(int groupPosition, int childPosition, bool isLastChild, View convertView, ViewGroup parent);
        bool IsChildSelectable(int groupPosition, int childPosition);
        void RegisterDataSetObserver(Action observer);
        void UnregisterDataSetObserver(Action observer);
    }

    public abstract class BaseExpandableListAdapter : Java.Lang.Object, IExpandableListAdapter
    {
        private readonly List<Action> observadores = new List<Action>();

        public abstract int GroupCount { get; }
        public abstract bool HasStableIds { get; }
        public abstract int GetChildrenCount(int groupPosition);
        public abstract Java.Lang.Object GetGroup(int groupPosition);
        public abstract Java.Lang.Object GetChild(int groupPosition, int childPosition);
        public abstract long GetGroupId(int groupPosition);
        public abstract long GetChildId(int groupPosition, int childPosition);
        public abstract View GetGroupView(int groupPosition, bool isExpanded, View convertView, ViewGroup parent);
        public abstract View GetChildView(int groupPosition, int childPosition, bool isLastChild, View convertView, ViewGroup parent);
        public abstract bool IsChildSelectable(int groupPosition, int childPosition);

        public void RegisterDataSetObserver(Action observer) => observadores.Add(observer);

        public void UnregisterDataSetObserver(Action observer) => observadores.Remove(observer);

        public virtual void NotifyDataSetChanged()
        {
            foreach (var o in observadores.ToArray()) o();
        }

        public virtual void NotifyDataSetInvalidated() => NotifyDataSetChanged();
    }
}
