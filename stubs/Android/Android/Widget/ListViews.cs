// Stand-in for Android.Widget.AbsListView, ListView and GridView of Mono.Android: adapter views with
// header/footer rows and a scroll listener told about the rows after each layout pass.
using System;
using System.Collections.Generic;
using Android.Content;
using Android.Util;
using Android.Views;

namespace Android.Widget
{
    public abstract class AbsListView : AdapterView<IListAdapter>
    {
        private IOnScrollListener scrollListener;

        protected AbsListView(Context context) : base(context)
        {
        }

        protected AbsListView(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }

        public void SetOnScrollListener(IOnScrollListener l) => scrollListener = l;

        public void SmoothScrollToPosition(int position)
        {
            scrollListener?.OnScrollStateChanged(this, ScrollState.Fling);
            scrollListener?.OnScroll(this, 0, Count, Count);
            scrollListener?.OnScrollStateChanged(this, ScrollState.Idle);
        }

        /// <summary>Every row is laid out, so the scroll listener sees them all visible.</summary>
        protected override void Dispuesto() => scrollListener?.OnScroll(this, 0, Count, Count);

        public interface IOnScrollListener : Android.Runtime.IJavaObject
        {
            void OnScroll(AbsListView view, int firstVisibleItem, int visibleItemCount, int totalItemCount);
            void OnScrollStateChanged(AbsListView view, [Android.Runtime.GeneratedEnum] ScrollState scrollState);
        }
    }

    public enum ScrollState
    {
        Idle = 0,
        TouchScroll = 1,
        Fling = 2,
    }

    public class ListView : AbsListView
    {
        private readonly List<View> cabeceras = new List<View>();
        private readonly List<View> pies = new List<View>();

        public ListView(Context context) : base(context)
        {
        }

        public ListView(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }

        public bool ItemsCanFocus { get; set; }

        public ChoiceMode ChoiceMode { get; set; }

        protected override IList<View> Cabeceras => cabeceras;

        protected override IList<View> Pies => pies;

        public int HeaderViewsCount => cabeceras.Count;

        public void AddHeaderView(View v)
        {
            cabeceras.Add(v);
            DataChanged();
        }

        public void AddFooterView(View v)
        {
            pies.Add(v);
            DataChanged();
        }
    }

    public enum ChoiceMode
    {
        None = 0,
        Single = 1,
        Multiple = 2,
    }

    public class GridView : AbsListView
    {
        public GridView(Context context) : base(context)
        {
        }

        public GridView(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }
    }
}
