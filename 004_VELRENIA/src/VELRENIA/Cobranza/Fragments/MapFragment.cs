/*
 * A support-library fragment whose only override passes creation on to the base class, adding no
 * views and no state.
 */
using Midazo.Mobile.Business;
using Midazo.Mobile.Clases;
using Android.OS;
using Android.Util;
using Android.Views;
using Android.Widget;
using VELRENIA.Clases.Rutas;
using VELRENIA.Clases.Cobranza;

namespace VELRENIA.Cobranza.Fragments
{
	public class MapFragment : Android.Support.V4.App.Fragment
    {
		public override void OnCreate(Bundle savedInstanceState)
		{
			base.OnCreate(savedInstanceState);
		}
	}

}
