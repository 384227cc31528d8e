/*
 * Shows the line items of the poliza held by the host PolizaActivity as a list with column
 * headers, a totals row and a search box that filters by product name. OnCreateView inflates the
 * layout, and ScreenControl then binds every view and shows or hides each column from the poliza
 * type's flags and aliases. OnActivityCreated shows a loading dialog and starts a thread that
 * loads, fills and sorts the elements and builds the adapter. It then posts back to the UI thread
 * to give the adapter to the activity and attach it to the list. All poliza state lives on the
 * activity and is read through the properties below, while the adapter field is written by the
 * loading thread and read by the UI handlers.
 */
using Android.OS;
using Android.Support.V4.App;
using Android.Views;
using Android.Widget;
using VELRENIA.Polizas.Adapters;
using System;
using System.Globalization;
using System.Linq;
using System.Threading;
using VELRENIA.Clases;
using Midazo.Mobile.Business.Business.Enums;
using SignatureCapture.Library;
using Android.Text;
using Android.App;
using Midazo.Mobile.Business.Clases.Polizas;


namespace VELRENIA.Polizas.Fragments
{
    /// <summary>
    /// Must be hosted by PolizaActivity: every property below casts Activity to it, so any other
    /// host throws InvalidCastException on first use.
    /// </summary>
    public class DetallePolizaFragment : Android.Support.V4.App.Fragment
    {
        /// <summary>
        /// Root of the inflated layout; assigned in OnCreateView and used by ScreenControl for
        /// every FindViewById lookup, so it must be set before ScreenControl runs.
        /// </summary>
        View view;
        /// <summary>
        /// Search box; its TextChanged handler filters the adapter by product name.
        /// </summary>
        EditText edt_find;

        ListView listData;

        /// <summary>
        /// Built on the loading thread and null until LoadPolizaElementos finishes, which is why
        /// the search handler checks it before use.
        /// </summary>
        ListaPolizaElementoAdapter adapter;

        /// <summary>
        /// Header captions: each txt_ field holds a column title and the matching lay_ field is the
        /// container that is hidden when the column is not configured.
        /// </summary>
        TextView txt_clave;

        TextView txt_sku;

        TextView txt_refs;

        TextView txt_nombre;

        LinearLayout lay_clave;

        LinearLayout lay_sku;

        LinearLayout lay_nombre;

        LinearLayout lay_refs;

        LinearLayout lay_labels;

        LinearLayout lay_quantities;

        /// <summary>
        /// Quantity, price and text headers come in three numbered slots, each TextView paired with
        /// its own container.
        /// </summary>
        TextView txt_cant1;

        TextView txt_cant2;

        TextView txt_cant3;

        LinearLayout lay_cant1;

        LinearLayout lay_cant2;

        LinearLayout lay_cant3;

        TextView txt_precio1;

        TextView txt_precio2;

        TextView txt_precio3;

        LinearLayout lay_precio1;

        LinearLayout lay_precio2;

        LinearLayout lay_precio3;

        TextView txt_texto1;

        TextView txt_texto2;

        TextView txt_texto3;

        LinearLayout lay_texto1;

        LinearLayout lay_texto2;

        LinearLayout lay_texto3;

        /// <summary>
        /// Totals row; hidden as a whole by ScreenControl under NoListShow, or by UpdateTotales
        /// when no total cell is filled.
        /// </summary>
        LinearLayout lay_totales;

        /// <summary>
        /// Total cells mirror the header slots one for one, so a column hidden in the header is
        /// also hidden here.
        /// </summary>
        TextView txt_totalcant1;

        TextView txt_totalcant2;

        TextView txt_totalcant3;

        LinearLayout lay_totalcant1;

        LinearLayout lay_totalcant2;

        LinearLayout lay_totalcant3;

        TextView txt_totalprecio1;

        TextView txt_totalprecio2;

        TextView txt_totalprecio3;

        LinearLayout lay_totalprecio1;

        LinearLayout lay_totalprecio2;

        LinearLayout lay_totalprecio3;

        TextView txt_totaltexto1;

        TextView txt_totaltexto2;

        TextView txt_totaltexto3;

        LinearLayout lay_totaltexto1;

        LinearLayout lay_totaltexto2;

        LinearLayout lay_totaltexto3;

        LinearLayout lay_quantity_pusher;

        LinearLayout lay_total_pusher;

        /// <summary>
        /// Reads through to the activity on every access instead of caching, so a list the activity
        /// replaces is seen at once.
        /// </summary>
        private Midazo.Mobile.Business.Clases.Polizas.Poliza currentPoliza
        {
            get
            {
                return polizaActivity.currentPoliza;
            }
        }
        private PolizaTipo currentPolizaTipo
        {
            get
            {
                return polizaActivity.currentPolizaTipo;
            }
        }

        /// <summary>
        /// A null Activity casts to null without error, so this returns null once the fragment is
        /// detached; LoadPolizaElementos checks for that.
        /// </summary>
        private PolizaActivity polizaActivity
        {
            get
            {
                return (PolizaActivity)Activity;
            }
        }

        /// <summary>
        /// The status label is derived from IsPendiente: 1 gives "[Pendiente]", 2 gives
        /// "[Enviada]", and any other value leaves it empty.
        /// </summary>
        public override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);

            string estado = string.Empty;

            if (currentPoliza.IsPendiente == 1)
            {
                estado = "[Pendiente]";
            }
            else if (currentPoliza.IsPendiente == 2)
            {
                estado = "[Enviada]";
            }

            // The host's title view is set from the poliza type's Nombre.
            polizaActivity.txtTitle.Text = String.Format("{0}", currentPolizaTipo.Nombre, estado);
        }

        /// <summary>
        /// attachToRoot is false because the fragment manager attaches the view itself;
        /// ScreenControl runs only after view is assigned, since every lookup goes through it.
        /// </summary>
        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            view = inflater.Inflate(Resource.Layout.fragment_lista_poliza_elemento, container, false);

            ScreenControl();

            // Runs before OnActivityCreated, so it cannot hide the dialog that OnActivityCreated
            // shows for this fragment's own load.
            polizaActivity.HideLoadingDialog();

            return view;
        }

        /// <summary>
        /// Runs after OnCreateView, so every view is bound before loading starts; the dialog shown
        /// here is hidden at the end of LoadPolizaElementos.
        /// </summary>
        public override void OnActivityCreated(Bundle savedInstanceState)
        {
            base.OnActivityCreated(savedInstanceState);

            polizaActivity.ShowLoadingDialog("Cargando...");
            // A dedicated thread with no reference kept, so it cannot be cancelled; the fragment
            // may be detached before it finishes, which LoadPolizaElementos handles.
            var t = new Thread(LoadPolizaElementos);

            t.Start();
        }

        /// <summary>
        /// Drops the activity's reference to this fragment's adapter so the activity stops using it
        /// once the list is gone.
        /// </summary>
        public override void OnDestroy()
        {
            base.OnDestroy();

            polizaActivity.lpeAdapter = null;
        }

        /// <summary>
        /// Binds all views, then shows or hides each column. Key, sku and reference columns depend
        /// on type flags, quantity and price columns on non-blank aliases, and text columns on
        /// SpecialTextFields plus their aliases.
        /// </summary>
        private void ScreenControl()
        {
            edt_find = view.FindViewById<EditText>(Resource.Id.edt_find);
            listData = view.FindViewById<ListView>(Resource.Id.listData);

            txt_clave = view.FindViewById<TextView>(Resource.Id.txt_clave);
            txt_sku = view.FindViewById<TextView>(Resource.Id.txt_sku);
            txt_refs = view.FindViewById<TextView>(Resource.Id.txt_refs);
            txt_nombre = view.FindViewById<TextView>(Resource.Id.txt_nombre);
            lay_clave = view.FindViewById<LinearLayout>(Resource.Id.lay_clave);
            lay_sku = view.FindViewById<LinearLayout>(Resource.Id.lay_sku);
            lay_refs = view.FindViewById<LinearLayout>(Resource.Id.lay_refs);
            lay_nombre = view.FindViewById<LinearLayout>(Resource.Id.lay_nombre);
            lay_labels = view.FindViewById<LinearLayout>(Resource.Id.lay_labels);
            lay_quantities = view.FindViewById<LinearLayout>(Resource.Id.lay_quantities);

            txt_cant1 = view.FindViewById<TextView>(Resource.Id.txt_cant1);
            txt_cant2 = view.FindViewById<TextView>(Resource.Id.txt_cant2);
            txt_cant3 = view.FindViewById<TextView>(Resource.Id.txt_cant3);
            lay_cant1 = view.FindViewById<LinearLayout>(Resource.Id.lay_cant1);
            lay_cant2 = view.FindViewById<LinearLayout>(Resource.Id.lay_cant2);
            lay_cant3 = view.FindViewById<LinearLayout>(Resource.Id.lay_cant3);

            txt_precio1 = view.FindViewById<TextView>(Resource.Id.txt_precio1);
            txt_precio2 = view.FindViewById<TextView>(Resource.Id.txt_precio2);
            txt_precio3 = view.FindViewById<TextView>(Resource.Id.txt_precio3);
            lay_precio1 = view.FindViewById<LinearLayout>(Resource.Id.lay_precio1);
            lay_precio2 = view.FindViewById<LinearLayout>(Resource.Id.lay_precio2);
            lay_precio3 = view.FindViewById<LinearLayout>(Resource.Id.lay_precio3);

            txt_texto1 = view.FindViewById<TextView>(Resource.Id.txt_texto1);
            txt_texto2 = view.FindViewById<TextView>(Resource.Id.txt_texto2);
            txt_texto3 = view.FindViewById<TextView>(Resource.Id.txt_texto3);
            lay_texto1 = view.FindViewById<LinearLayout>(Resource.Id.lay_texto1);
            lay_texto2 = view.FindViewById<LinearLayout>(Resource.Id.lay_texto2);
            lay_texto3 = view.FindViewById<LinearLayout>(Resource.Id.lay_texto3);

            lay_totales = view.FindViewById<LinearLayout>(Resource.Id.lay_totales);

            txt_totalcant1 = view.FindViewById<TextView>(Resource.Id.txt_totalcant1);
            txt_totalcant2 = view.FindViewById<TextView>(Resource.Id.txt_totalcant2);
            txt_totalcant3 = view.FindViewById<TextView>(Resource.Id.txt_totalcant3);
            lay_totalcant1 = view.FindViewById<LinearLayout>(Resource.Id.lay_totalcant1);
            lay_totalcant2 = view.FindViewById<LinearLayout>(Resource.Id.lay_totalcant2);
            lay_totalcant3 = view.FindViewById<LinearLayout>(Resource.Id.lay_totalcant3);

            txt_totalprecio1 = view.FindViewById<TextView>(Resource.Id.txt_totalprecio1);
            txt_totalprecio2 = view.FindViewById<TextView>(Resource.Id.txt_totalprecio2);
            txt_totalprecio3 = view.FindViewById<TextView>(Resource.Id.txt_totalprecio3);
            lay_totalprecio1 = view.FindViewById<LinearLayout>(Resource.Id.lay_totalprecio1);
            lay_totalprecio2 = view.FindViewById<LinearLayout>(Resource.Id.lay_totalprecio2);
            lay_totalprecio3 = view.FindViewById<LinearLayout>(Resource.Id.lay_totalprecio3);

            txt_totaltexto1 = view.FindViewById<TextView>(Resource.Id.txt_totaltexto1);
            txt_totaltexto2 = view.FindViewById<TextView>(Resource.Id.txt_totaltexto2);
            txt_totaltexto3 = view.FindViewById<TextView>(Resource.Id.txt_totaltexto3);
            lay_totaltexto1 = view.FindViewById<LinearLayout>(Resource.Id.lay_totaltexto1);
            lay_totaltexto2 = view.FindViewById<LinearLayout>(Resource.Id.lay_totaltexto2);
            lay_totaltexto3 = view.FindViewById<LinearLayout>(Resource.Id.lay_totaltexto3);

            lay_quantity_pusher = view.FindViewById<LinearLayout>(Resource.Id.lay_quantity_pusher);
            lay_total_pusher = view.FindViewById<LinearLayout>(Resource.Id.lay_total_pusher);
            lay_quantity_pusher = view.FindViewById<LinearLayout>(Resource.Id.lay_quantity_pusher);
            lay_total_pusher = view.FindViewById<LinearLayout>(Resource.Id.lay_total_pusher);

            // BigFonts sets all 22 header and total TextViews to size 24 in one chained
            // assignment; the TextSize setter uses scaled pixels.
            if (polizaActivity.flags.HasFlag(PolizasGeneralFlags.BigFonts))
            {
                txt_cant1.TextSize = txt_cant2.TextSize = txt_cant3.TextSize
                    = txt_clave.TextSize = txt_nombre.TextSize
                    = txt_precio1.TextSize = txt_precio2.TextSize = txt_precio3.TextSize
                    = txt_refs.TextSize = txt_sku.TextSize = txt_texto1.TextSize = txt_texto2.TextSize = txt_texto3.TextSize
                    = txt_totalcant1.TextSize = txt_totalcant2.TextSize = txt_totalcant3.TextSize = txt_totalprecio1.TextSize
                    = txt_totalprecio2.TextSize = txt_totalprecio3.TextSize = txt_totaltexto1.TextSize = txt_totaltexto2.TextSize
                    = txt_totaltexto3.TextSize = 24;
            }

            // HideTextFields removes the whole label row; the total cells are configured on their
            // own below.
            if (currentPolizaTipo.Flags.HasFlag(PolizaFlags.HideTextFields))
            {
                lay_labels.Visibility = ViewStates.Gone;
            }

            // Counts columns whose header got hidden. With only Cantidad1Alias and Precio1Alias
            // set and no SpecialTextFields, four blank aliases plus the three text slots make 7.
            int emptyQuantities = 0;

            // NoListShow hides the totals row and the key, quantity and price headers, leaving the
            // name and text headers. UpdateTotales only ever hides lay_totales, so the row stays
            // hidden after later refreshes.
            if (currentPolizaTipo.Flags.HasFlag(PolizaFlags.NoListShow))
            {
                lay_totales.Visibility = ViewStates.Gone;

                lay_clave.Visibility = ViewStates.Gone;
                lay_sku.Visibility = ViewStates.Gone;
                lay_refs.Visibility = ViewStates.Gone;
                lay_cant1.Visibility = ViewStates.Gone;
                lay_cant2.Visibility = ViewStates.Gone;
                lay_cant3.Visibility = ViewStates.Gone;
                lay_precio1.Visibility = ViewStates.Gone;
                lay_precio2.Visibility = ViewStates.Gone;
                lay_precio3.Visibility = ViewStates.Gone;
            }
            else
            {
                // These columns get a fixed caption when their type flag is on; otherwise the
                // empty string makes SetTextIfAvailableOrHide hide the column.
                SetTextIfAvailableOrHide(txt_clave, lay_clave, polizaActivity.currentPolizaTipo.Flags.HasFlag(PolizaFlags.ClaveActiva) ? "Clave" : string.Empty);
                SetTextIfAvailableOrHide(txt_sku, lay_sku, polizaActivity.currentPolizaTipo.Flags.HasFlag(PolizaFlags.SkuActivo) ? "Sku" : string.Empty);
                SetTextIfAvailableOrHide(txt_refs, lay_refs, polizaActivity.currentPolizaTipo.Flags.HasFlag(PolizaFlags.CodigoB) ? "Referencias" : string.Empty);

                // Quantity and price headers use the type's alias as caption, and a null, empty or
                // whitespace alias hides the column and counts it as empty.
                if (!SetTextIfAvailableOrHide(txt_cant1, lay_cant1, currentPolizaTipo.Cantidad1Alias))
                {
                    emptyQuantities++;
                }
                if (!SetTextIfAvailableOrHide(txt_cant2, lay_cant2, currentPolizaTipo.Cantidad2Alias))
                {
                    emptyQuantities++;
                }
                if (!SetTextIfAvailableOrHide(txt_cant3, lay_cant3, currentPolizaTipo.Cantidad3Alias))
                {
                    emptyQuantities++;
                }
                if (!SetTextIfAvailableOrHide(txt_precio1, lay_precio1, currentPolizaTipo.Precio1Alias))
                {
                    emptyQuantities++;
                }
                if (!SetTextIfAvailableOrHide(txt_precio2, lay_precio2, currentPolizaTipo.Precio2Alias))
                {
                    emptyQuantities++;
                }
                if (!SetTextIfAvailableOrHide(txt_precio3, lay_precio3, currentPolizaTipo.Precio3Alias))
                {
                    emptyQuantities++;
                }

                // A blank alias also hides the matching total container, so the totals row lines
                // up with the header row.
                if (string.IsNullOrWhiteSpace(currentPolizaTipo.Cantidad1Alias))
                {
                    lay_totalcant1.Visibility = ViewStates.Gone;
                }
                if (string.IsNullOrWhiteSpace(currentPolizaTipo.Cantidad2Alias))
                {
                    lay_totalcant2.Visibility = ViewStates.Gone;
                }
                if (string.IsNullOrWhiteSpace(currentPolizaTipo.Cantidad3Alias))
                {
                    lay_totalcant3.Visibility = ViewStates.Gone;
                }
                if (string.IsNullOrWhiteSpace(currentPolizaTipo.Precio1Alias))
                {
                    lay_totalprecio1.Visibility = ViewStates.Gone;
                }
                if (string.IsNullOrWhiteSpace(currentPolizaTipo.Precio2Alias))
                {
                    lay_totalprecio2.Visibility = ViewStates.Gone;
                }
                if (string.IsNullOrWhiteSpace(currentPolizaTipo.Precio3Alias))
                {
                    lay_totalprecio3.Visibility = ViewStates.Gone;
                }
                // With SpecialTextFields, each text column takes its alias as caption. A blank
                // alias also hides its total container, which UpdateTotales never fills.
                if (polizaActivity.currentPolizaTipo.Flags.HasFlag(PolizaFlags.SpecialTextFields))
                {
                    if (!SetTextIfAvailableOrHide(txt_texto1, lay_texto1, currentPolizaTipo.Texto1Alias))
                    {
                        emptyQuantities++;
                    }
                    if (!SetTextIfAvailableOrHide(txt_texto2, lay_texto2, currentPolizaTipo.Texto2Alias))
                    {
                        emptyQuantities++;
                    }
                    if (!SetTextIfAvailableOrHide(txt_texto3, lay_texto3, currentPolizaTipo.Texto3Alias))
                    {
                        emptyQuantities++;
                    }
                    if (string.IsNullOrWhiteSpace(currentPolizaTipo.Texto1Alias))
                    {
                        lay_texto1.Visibility = lay_totaltexto1.Visibility = ViewStates.Gone;
                    }
                    if (string.IsNullOrWhiteSpace(currentPolizaTipo.Texto2Alias))
                    {
                        lay_texto2.Visibility = lay_totaltexto2.Visibility = ViewStates.Gone;
                    }
                    if (string.IsNullOrWhiteSpace(currentPolizaTipo.Texto3Alias))
                    {
                        lay_texto3.Visibility = lay_totaltexto3.Visibility = ViewStates.Gone;
                    }
                }
                else
                {
                    // Without the flag all six text containers are hidden, and the three slots are
                    // counted as empty together.
                    lay_texto1.Visibility = lay_totaltexto1.Visibility = lay_texto2.Visibility = lay_totaltexto2.Visibility = lay_texto3.Visibility = lay_totaltexto3.Visibility = ViewStates.Gone;
                    emptyQuantities += 3;
                }
                // Runs before the loading thread has set the elements; UpdateTotales creates an
                // empty list when needed, and totals are recomputed in ShowPolizaElementos after
                // loading.
                UpdateTotales();
            }

            // Initialize listeners 
            edt_find.TextChanged += edt_find_TextChanged;
        }

        /// <summary>
        /// Returns true only when a caption was written. For null, empty or whitespace text it
        /// hides the container and leaves the TextView unchanged. It never sets Visible, so a
        /// container hidden once stays hidden on later calls even if a value appears.
        /// </summary>
        private bool SetTextIfAvailableOrHide(TextView txt, LinearLayout lay, string name)
        {
            if (string.IsNullOrWhiteSpace(name))
            {
                lay.Visibility = ViewStates.Gone;
                return false;
            }
            else
            {
                txt.Text = name;
                return true;
            }
        }

        /// <summary>
        /// Refresh entry point for after element data changes; it dereferences adapter, so it may
        /// only run once loading has finished.
        /// </summary>
        public void UpdateInfo()
        {
            adapter.NotifyDataSetChanged();
            UpdateTotales();
        }

        /// <summary>
        /// For each quantity and price column with the Visible flag, sums that field over all
        /// elements and writes it formatted into the total cell, or hides the cell when the alias
        /// is blank. showTotales records whether any cell was filled. Text totals are always
        /// hidden.
        /// </summary>
        public void UpdateTotales()
        {
            // Guarantees a list for Sum. An empty list sums to 0, so each visible total shows a
            // formatted zero rather than failing.
            if (currentPoliza.PolizaElementos == null)
            {
                currentPoliza.PolizaElementos = new System.Collections.Generic.List<PolizaElemento>();
            }

            bool showTotales = false;
            // Example: Cantidad1 values 2 and 3.5 sum to 5.5, which is formatted with
            // Formato_DosDecimales when the Decimals flag is set and with Formato_NoDecimales
            // otherwise.
            if (currentPolizaTipo.Cantidad1Flags.HasFlag(PolizaCampoFlags.Visible))
            {
                string format = string.Empty;
                if (currentPolizaTipo.Cantidad1Flags.HasFlag(PolizaCampoFlags.Decimals))
                {
                    format = Constantes.Formato_DosDecimales;
                }
                else
                {
                    format = Constantes.Formato_NoDecimales;
                }

                // The |= keeps showTotales true once any cell is filled. Invariant culture keeps
                // the number format the same whatever the device locale.
                showTotales |= SetTextIfAvailableOrHide(
                    txt_totalcant1,
                    lay_totalcant1,
                    string.IsNullOrWhiteSpace(currentPolizaTipo.Cantidad1Alias) ?
                        string.Empty :
                        currentPoliza.PolizaElementos.Sum(pe => pe.Cantidad1).ToString(format, CultureInfo.InvariantCulture));
            }
            else
            {
                // Only the TextView is hidden here; lay_totalcant1 keeps whatever visibility
                // ScreenControl gave it.
                txt_totalcant1.Visibility = ViewStates.Gone;
            }

            if (currentPolizaTipo.Cantidad2Flags.HasFlag(PolizaCampoFlags.Visible))
            {
                string format = string.Empty;
                if (currentPolizaTipo.Cantidad2Flags.HasFlag(PolizaCampoFlags.Decimals))
                {
                    format = Constantes.Formato_DosDecimales;
                }
                else
                {
                    format = Constantes.Formato_NoDecimales;
                }
                
                showTotales |= SetTextIfAvailableOrHide(
                    txt_totalcant2,
                    lay_totalcant2,
                    string.IsNullOrWhiteSpace(currentPolizaTipo.Cantidad2Alias) ?
                        string.Empty :
                        currentPoliza.PolizaElementos.Sum(pe => pe.Cantidad2).ToString(format, CultureInfo.InvariantCulture));
            }
            else
            {
                txt_totalcant2.Visibility = ViewStates.Gone;
            }

            if (currentPolizaTipo.Cantidad3Flags.HasFlag(PolizaCampoFlags.Visible))
            {
                string format = string.Empty;
                if (currentPolizaTipo.Cantidad3Flags.HasFlag(PolizaCampoFlags.Decimals))
                {
                    format = Constantes.Formato_DosDecimales;
                }
                else
                {
                    format = Constantes.Formato_NoDecimales;
                }

                showTotales |= SetTextIfAvailableOrHide(
                    txt_totalcant3,
                    lay_totalcant3,
                    string.IsNullOrWhiteSpace(currentPolizaTipo.Cantidad3Alias) ?
                        string.Empty :
                        currentPoliza.PolizaElementos.Sum(pe => pe.Cantidad3).ToString(format, CultureInfo.InvariantCulture));
            }
            else
            {
                txt_totalcant3.Visibility = ViewStates.Gone;
            }

            if (currentPolizaTipo.Precio1Flags.HasFlag(PolizaCampoFlags.Visible))
            {
                string format = string.Empty;
                if (currentPolizaTipo.Precio1Flags.HasFlag(PolizaCampoFlags.Decimals))
                {
                    format = Constantes.Formato_DosDecimales;
                }
                else
                {
                    format = Constantes.Formato_NoDecimales;
                }

                showTotales |= SetTextIfAvailableOrHide(
                    txt_totalprecio1,
                    lay_totalprecio1,
                    string.IsNullOrWhiteSpace(currentPolizaTipo.Precio1Alias) ?
                        string.Empty :
                        currentPoliza.PolizaElementos.Sum(pe => pe.Precio1).ToString(format, CultureInfo.InvariantCulture));
            }
            else
            {
                txt_totalprecio1.Visibility = ViewStates.Gone;
            }

            if (currentPolizaTipo.Precio2Flags.HasFlag(PolizaCampoFlags.Visible))
            {
                string format = string.Empty;
                if (currentPolizaTipo.Precio2Flags.HasFlag(PolizaCampoFlags.Decimals))
                {
                    format = Constantes.Formato_DosDecimales;
                }
                else
                {
                    format = Constantes.Formato_NoDecimales;
                }

                showTotales |= SetTextIfAvailableOrHide(
                    txt_totalprecio2,
                    lay_totalprecio2,
                    string.IsNullOrWhiteSpace(currentPolizaTipo.Precio2Alias) ?
                        string.Empty :
                        currentPoliza.PolizaElementos.Sum(pe => pe.Precio2).ToString(format, CultureInfo.InvariantCulture));
            }
            else
            {
                txt_totalprecio2.Visibility = ViewStates.Gone;
            }

            if (currentPolizaTipo.Precio3Flags.HasFlag(PolizaCampoFlags.Visible))
            {
                string format = string.Empty;
                if (currentPolizaTipo.Precio3Flags.HasFlag(PolizaCampoFlags.Decimals))
                {
                    format = Constantes.Formato_DosDecimales;
                }
                else
                {
                    format = Constantes.Formato_NoDecimales;
                }

                showTotales |= SetTextIfAvailableOrHide(
                    txt_totalprecio3,
                    lay_totalprecio3,
                    string.IsNullOrWhiteSpace(currentPolizaTipo.Precio3Alias) ?
                        string.Empty :
                        currentPoliza.PolizaElementos.Sum(pe => pe.Precio3).ToString(format, CultureInfo.InvariantCulture));
            }
            else
            {
                txt_totalprecio3.Visibility = ViewStates.Gone;
            }

            // Text columns have no numeric sum, so their total TextViews are always hidden.
            txt_totaltexto1.Visibility = ViewStates.Gone;
            txt_totaltexto2.Visibility = ViewStates.Gone;
            txt_totaltexto3.Visibility = ViewStates.Gone;

            // The row is only ever hidden here, never made visible again.
            if (!showTotales)
            {
                lay_totales.Visibility = ViewStates.Gone;
            }
        }

        /// <summary>
        /// Trims and upper-cases the query, then keeps rows whose upper-cased product name contains
        /// it. Both ToUpper calls use the current culture. An empty query after trimming clears the
        /// filter.
        /// </summary>
        void edt_find_TextChanged(object sender, TextChangedEventArgs e)
        {
            string txt = e.Text?.ToString() ?? "";

            txt = txt.Trim();
            txt = txt.ToUpper();
            // The adapter is assigned once loading ends, so typing before that is ignored.
            if (adapter == null)
            {
                return;
            }

            if (txt.Length > 0)
            {
                // Example: typing " leche " becomes "LECHE" and matches a product named "Leche
                // entera".
                adapter.Filter(prod => prod.ProductoPrecio.Producto.Nombre.ToUpper().Contains(txt));
            }
            else
            {
                adapter.CleanFilter();
            }
        }

        /// <summary>
        /// Editing is allowed only while IsPendiente is 0 and the type lacks IsReadOnly. Position
        /// and element are stored on the activity before EditPoliza is called, and the element is
        /// taken from the adapter at the clicked position, so it matches the row shown.
        /// </summary>
        void listData_ItemClick(object sender, AdapterView.ItemClickEventArgs e)
        {
            if (currentPoliza.IsPendiente == 0 && !currentPolizaTipo.Flags.HasFlag(PolizaFlags.IsReadOnly))
            {
                polizaActivity.currentPolizaElementoPosition = e.Position;
                polizaActivity.currentPolizaElemento = adapter[e.Position];
                polizaActivity.EditPoliza();
            }
        }
        #region Threads and their delegates

        /// <summary>
        /// Runs on the loading thread and works through a local copy of the host. It loads elements
        /// by poliza Id, auto-fills an empty list under JustLoad, fills each element, sorts by the
        /// first matching flag and builds the adapter, then posts the view work to the UI thread.
        /// </summary>
        private void LoadPolizaElementos()
        {
            // The host is read once, since the fragment may be detached while this runs.
            var activity = polizaActivity;
            if (activity == null)
            {
                return;
            }

            // Replaces the poliza's element list with the result loaded for its Id.
            activity.currentPoliza.PolizaElementos = activity.polizaElementoManager.LoadByIdPoliza(activity.currentPoliza.Id);

            // Only when the type has JustLoad and nothing was loaded is AutoRellenado called for
            // the poliza, with true as its second argument.
            if (activity.currentPolizaTipo.Flags.HasFlag(PolizaFlags.JustLoad) && activity.currentPoliza.PolizaElementos.Count == 0)
            {
                activity.polizaManager.AutoRellenado(activity.currentPoliza, true);
            }

            // Runs before sorting, since every sort key below reads each element's ProductoPrecio.
            activity.currentPoliza.PolizaElementos.ForEach(pe => activity.polizaElementoManager.FillPolizaElemento(pe));

            // Only the first matching flag in this order applies; with both SortNombre and SortSku
            // set, rows sort by name. OrderBy is stable, so ties keep load order, and with no sort
            // flag the load order stands.
            if (activity.currentPolizaTipo.Flags.HasFlag(PolizaFlags.SortClave))
            {
                activity.currentPoliza.PolizaElementos = activity.currentPoliza.PolizaElementos.OrderBy(pe => pe.ProductoPrecio.Producto.Clave).ToList();
            }
            else if (activity.currentPolizaTipo.Flags.HasFlag(PolizaFlags.SortNombre))
            {
                activity.currentPoliza.PolizaElementos = activity.currentPoliza.PolizaElementos.OrderBy(pe => pe.ProductoPrecio.Producto.Nombre).ToList();
            }
            else if (activity.currentPolizaTipo.Flags.HasFlag(PolizaFlags.SortDescripcion))
            {
                activity.currentPoliza.PolizaElementos = activity.currentPoliza.PolizaElementos.OrderBy(pe => pe.ProductoPrecio.Producto.Descripcion).ToList();
            }
            else if (activity.currentPolizaTipo.Flags.HasFlag(PolizaFlags.SortReferencias))
            {
                activity.currentPoliza.PolizaElementos = activity.currentPoliza.PolizaElementos.OrderBy(pe => pe.ProductoPrecio.Producto.Referencias).ToList();
            }
            else if (activity.currentPolizaTipo.Flags.HasFlag(PolizaFlags.SortSku))
            {
                activity.currentPoliza.PolizaElementos = activity.currentPoliza.PolizaElementos.OrderBy(pe => pe.ProductoPrecio.Producto.Sku).ToList();
            }
            else if (activity.currentPolizaTipo.Flags.HasFlag(PolizaFlags.SortCodigoB))
            {
                // SortCodigoB sorts by ProductoPrecio.Referencias rather than the product's, and
                // treats null as empty so those rows come first.
                activity.currentPoliza.PolizaElementos = activity.currentPoliza.PolizaElementos.OrderBy(pe => pe.ProductoPrecio.Referencias ?? string.Empty).ToList();
            }
            else if (activity.currentPolizaTipo.Flags.HasFlag(PolizaFlags.SortOrden))
            {
                activity.currentPoliza.PolizaElementos = activity.currentPoliza.PolizaElementos.OrderBy(pe => pe.ProductoPrecio.Orden).ToList();
            }

            // The adapter wraps the same list instance held by the poliza, so changes made through
            // the activity show after UpdateInfo.
            adapter = new ListaPolizaElementoAdapter(activity, activity.currentPoliza.PolizaElementos);

            // View work must run on the UI thread. Activity is checked again there because the
            // fragment may have been detached while loading.
            activity.RunOnUiThread(() =>
            {
                if (Activity == null)
                {
                    return;
                }

                activity.lpeAdapter = adapter;

                ShowPolizaElementos();
            });

            // Runs on the loading thread right after posting, so it can run before the posted
            // block does.
            activity.HideLoadingDialog();
        }

        /// <summary>
        /// Must run on the UI thread after adapter is set. It recomputes totals from the loaded
        /// list, and BlockDescendants keeps row children from taking focus so ItemClick reaches the
        /// list. The click handler is attached on each call, which happens once per load.
        /// </summary>
        private void ShowPolizaElementos()
        {
            UpdateTotales();

            listData.ItemsCanFocus = true;
            listData.DescendantFocusability = DescendantFocusability.BlockDescendants;
            listData.Adapter = adapter;
            listData.ItemClick += listData_ItemClick;
        }
        #endregion
    }
}
