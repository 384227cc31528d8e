/*
 * Declares a support-library fragment with a field for its hosting RutaActivity. OnCreate only
 * calls the base, and the fragment inflates no view of its own.
 */
using Android.App;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Support.V4.App;
using Android.Views;
using Android.Widget;

using VELRENIA.Rutas.Adapters;
using Midazo.Mobile.Business;
using Midazo.Mobile.Clases;
using VELRENIA.Clases;
using VELRENIA.Clases.Rutas;
using VELRENIA.UI;

namespace VELRENIA.Rutas.Fragments.Logistica
{
    public class RutaElementoLogisticaFragment: Android.Support.V4.App.Fragment
    {
        private RutaActivity activity;

        public override void OnCreate(Android.OS.Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
        }
    }
}
