// Stand-in for Android.Widget.TabHost and TabWidget of Mono.Android: tabs with a label each (TabWidget's
// children); a tab's content is a view id or an activity (its intent), run inside the tab when the tab is shown.
using System;
using System.Collections.Generic;
using Android.App;
using Android.Content;
using Android.Graphics.Drawables;
using Android.Util;
using Android.Views;

namespace Android.Widget
{
    public class TabHost : FrameLayout
    {
        private readonly List<TabSpec> tabs = new List<TabSpec>();
        private TabWidget tabWidget;
        private FrameLayout contenido;
        private int actual = -1;

        public TabHost(Context context) : base(context)
        {
        }

        public TabHost(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }

        public TabWidget TabWidget
        {
            get
            {
                if (tabWidget == null)
                {
                    tabWidget = FindViewById(Android.Resource.Id.Tabs) as TabWidget;
                    if (tabWidget == null) AddView(tabWidget = new TabWidget(Context) { Id = Android.Resource.Id.Tabs });
                }
                return tabWidget;
            }
        }

        public FrameLayout TabContentView
        {
            get
            {
                if (contenido == null)
                {
                    contenido = FindViewById(Android.Resource.Id.Tabcontent) as FrameLayout;
                    if (contenido == null) AddView(contenido = new FrameLayout(Context) { Id = Android.Resource.Id.Tabcontent });
                }
                return contenido;
            }
        }

        public IList<TabSpec> Tabs => tabs;

        public TabSpec NewTabSpec(string tag) => new TabSpec(this, tag);

        public void AddTab(TabSpec tabSpec)
        {
            tabs.Add(tabSpec);
            var indicador = new TextView(Context) { Text = tabSpec.Label, Tag = tabSpec.Tag, Clickable = true };
            int indice = tabs.Count - 1;
            indicador.Click += (s, e) => CurrentTab = indice;
            TabWidget.AddView(indicador);
            if (actual < 0) CurrentTab = 0;
        }

        public int CurrentTab
        {
            get => actual;
            set
            {
                if (value < 0 || value >= tabs.Count || value == actual) return;
                int anterior = actual;
                if (anterior >= 0) tabs[anterior].Ocultar();
                actual = value;
                tabs[value].Mostrar();
                if (anterior >= 0) TabChanged?.Invoke(this, new TabChangeEventArgs(tabs[value].Tag));
            }
        }

        public event EventHandler<TabChangeEventArgs> TabChanged;

        /// <summary>The shown tab's activity, when its TabActivity resumes (if it is not resumed already).</summary>
        internal void ReanudarActual()
        {
            if (actual >= 0) tabs[actual].Reanudar();
        }

        /// <summary>The shown tab's activity, when its TabActivity pauses.</summary>
        internal void PausarActual()
        {
            if (actual >= 0) tabs[actual].Pausar();
        }

        public class TabChangeEventArgs : EventArgs
        {
            public TabChangeEventArgs(string tabId)
            {
                TabId = tabId;
            }

            public string TabId { get; }
        }

        public class TabSpec : Java.Lang.Object
        {
            private readonly TabHost host;
            private Intent intent;
            private int vistaId;
            private Activity actividad;

            internal TabSpec(TabHost host, string tag)
            {
                this.host = host;
                Tag = tag;
            }

            public string Tag { get; }
            public string Label { get; private set; }
            public Drawable Icon { get; private set; }

            /// <summary>The activity running in this tab, once shown.</summary>
            public Activity Activity => actividad;

            public TabSpec SetIndicator(string label)
            {
                Label = label;
                return this;
            }

            public TabSpec SetIndicator(string label, Drawable icon)
            {
                Label = label;
                Icon = icon;
                return this;
            }

            public TabSpec SetContent(Intent intent)
            {
                this.intent = intent;
                return this;
            }

            public TabSpec SetContent(int viewId)
            {
                vistaId = viewId;
                return this;
            }

            internal void Mostrar()
            {
                if (intent != null)
                {
                    var marco = host.TabContentView;
                    if (actividad == null)
                    {
                        actividad = (Activity)Activator.CreateInstance(intent.ComponentType);
                        actividad.Intent = intent;
                        actividad.Parent = host.Context as Activity;
                        actividad.PerformCreate(null);
                        actividad.PerformStart();
                    }
                    else
                    {
                        actividad.PerformRestart();
                        actividad.PerformStart();
                    }
                    marco.RemoveAllViews();
                    marco.AddView(actividad.DecorView);
                    actividad.PerformResume();
                }
                else if (vistaId != 0)
                {
                    var v = host.FindViewById(vistaId);
                    if (v != null) v.Visibility = ViewStates.Visible;
                }
            }

            internal void Reanudar()
            {
                if (actividad != null && !actividad.Resumed) actividad.PerformResume();
            }

            internal void Pausar()
            {
                if (actividad != null && actividad.Resumed) actividad.PerformPause();
            }

            internal void Ocultar()
            {
                if (actividad != null)
                {
                    actividad.PerformPause();
                    actividad.PerformStop();
                    host.TabContentView.RemoveAllViews();
                }
                else if (vistaId != 0)
                {
                    var v = host.FindViewById(vistaId);
                    if (v != null) v.Visibility = ViewStates.Gone;
                }
            }
        }
    }

    public class TabWidget : LinearLayout
    {
        public TabWidget(Context context) : base(context)
        {
        }

        public TabWidget(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }
    }
}
