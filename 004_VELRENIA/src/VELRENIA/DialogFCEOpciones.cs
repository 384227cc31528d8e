/*
 * Shows one group of routing items as a tappable list inside a dialog. The owning
 * RoutingTreeActivity and the group arrive through the constructor. OnCreateView inflates the
 * layout, and ScreenControl then binds a FacturasFCEAdapter to the list. A tap passes the row's
 * tag, which the adapter sets to IdRutaElemento, to the activity's CreaNavegacion and then closes
 * the dialog.
 */
using Android.App;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using VELRENIA.Clases;
using Java.Util;
using System;
using System.Linq;
using Android.Support.V4.App;
using Midazo.Mobile.Business;
using Android.Content.Res;
using SignatureCapture.Library;

namespace VELRENIA
{
    public class DialogFCEOpciones : Android.Support.V4.App.DialogFragment
    {
        Android.Views.View v;
        RoutingTreeActivity activity;        
        IGrouping<string, RoutingTreeTableItem> list;
        FacturasFCEAdapter adapter;
        ListView facturasList;
        

        public DialogFCEOpciones(RoutingTreeActivity ctx, IGrouping<string, RoutingTreeTableItem> tag)
        {
            activity = ctx;            
            list = tag;
        }
        public override Android.Views.View OnCreateView(Android.Views.LayoutInflater inflater, Android.Views.ViewGroup container, Android.OS.Bundle savedInstanceState)
        {
            Dialog.Window.RequestFeature(WindowFeatures.NoTitle);
            Dialog.SetCancelable(true);
            v = inflater.Inflate(Resource.Layout.DialogFCEOpcionesPersonal, null);
            // This must run after v is assigned, because ScreenControl looks up the ListView
            // inside v.
            ScreenControl();
            return v;
        }
        public void ScreenControl()
        {         
            facturasList = v.FindViewById<ListView>(Resource.Id.listViewFacturasDialog);
            adapter = new FacturasFCEAdapter(activity, list);
            facturasList.Adapter = adapter;
            facturasList.ItemClick += facturasList_ItemClick;
        }
        void facturasList_ItemClick(object sender, AdapterView.ItemClickEventArgs e)
        {
            // The row tag holds the item's IdRutaElemento from FacturasFCEAdapter.GetView,
            // converted back to an int here.
            activity.CreaNavegacion(Convert.ToInt32(e.View.Tag));
            Dismiss();
        }  

    }
}
