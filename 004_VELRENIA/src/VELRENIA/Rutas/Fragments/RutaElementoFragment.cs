/*
 * Declares a support-library fragment with fields for an expandable list, its adapter, a root view
 * and the hosting RutaActivity. OnCreate only calls the base.
 */
using Android.OS;
using Android.Widget;
using Android.Support.V4.App;

using VELRENIA.Rutas.Adapters;

namespace VELRENIA.Rutas.Fragments
{
    public class RutaElementoFragment: Android.Support.V4.App.Fragment
    {
        private RutaActivity activity;
        ExpandableListView list;
        Android.Views.View v;
        RutaElementoExpandableAdapter adapter;

        public override void OnCreate(Android.OS.Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
        }
    }
}
