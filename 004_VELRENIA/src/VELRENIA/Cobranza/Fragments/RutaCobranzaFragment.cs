/*
 * A plain class with only an empty constructor and no state.
 */
using Android.App;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;

namespace VELRENIA.Cobranza.Fragments
{
	class RutaCobranzaFragment
	{
		public RutaCobranzaFragment() { }
	}
}
