/*
 * Binds a list of PolizaElemento rows to an Android ListView inside a PolizaActivity, and decides
 * which fields each row shows from the activity's current poliza type and flags. The adapter holds
 * the full list and a currently shown list; Filter and CleanFilter swap the shown list and ask the
 * ListView to redraw. GetView inflates one of two layouts, caches the child views in a ViewHolder
 * stored in the row's Tag, then fills or hides the header, quantity, price and text sections. Each
 * quantity EditText carries an EditTextHolder tag with its row position and field number. When one
 * loses focus, its text is parsed, written to the element when it is in range, saved through the
 * activity's manager, and the activity's totals are recomputed; the Next editor action moves focus
 * to the next row's first quantity.
 */
using System.Collections.Generic;
using Android.Views;
using VELRENIA.Clases;
using Midazo.Mobile.Business.Clases.Polizas;
using System;
using Android.Widget;
using Midazo.Mobile.Business.Business.Enums;
using System.Linq;
using System.Globalization;
using Android.App;

namespace VELRENIA.Polizas.Adapters
{
    /// <summary>
    /// The Activity given to the constructor must be a PolizaActivity, because almost every member
    /// reads its flags, current poliza type or manager through the polizaActivity cast.
    /// </summary>
    public class ListaPolizaElementoAdapter : BaseAdapter<PolizaElemento>
    {
        /// <summary>
        /// Cast on every polizaActivity access; any other Activity type throws InvalidCastException
        /// on first use.
        /// </summary>
        private Activity context = null;
        /// <summary>
        /// List currently shown; every position used by the indexer, Count, GetView and both event
        /// handlers is an index into this list, not into originalItems.
        /// </summary>
        private List<PolizaElemento> items = null;
        /// <summary>
        /// Same list reference the caller passed in, so each Filter call starts from the full set
        /// and filters never stack on each other.
        /// </summary>
        private List<PolizaElemento> originalItems = null;

        /// <summary>
        /// Set from the parent the first time GetView inflates a row; edt_EditorAction and
        /// edt_FocusChange read it, so they rely on at least one row having been created.
        /// </summary>
        private ListView list = null;

        public PolizaActivity polizaActivity
        {
            get
            {
                return (PolizaActivity)context;
            }
        }

        /// <summary>
        /// Both fields start as the same reference, so until Filter runs the shown list and the
        /// full list are one object.
        /// </summary>
        public ListaPolizaElementoAdapter(Activity context, List<PolizaElemento> lista)
        {
            this.items = lista;
            this.originalItems = lista;
            this.context = context;
        }

        public override PolizaElemento this[int position]
        {
            get { return items[position]; }
        }

        /// <summary>
        /// The typed indexer is the only element accessor; any caller of GetItem gets
        /// NotSupportedException.
        /// </summary>
        public override Java.Lang.Object GetItem(int position)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// The element's Id is the row id, read through the indexer so it follows the current
        /// filter.
        /// </summary>
        public override long GetItemId(int position)
        {
            return this[position].Id;
        }

        public override int Count
        {
            get { return items.Count; }
        }

        /// <summary>
        /// Example: with 10 elements and a predicate matching 3, Count becomes 3 and positions 0 to
        /// 2 now refer to those three, so tags created after this point hold filtered positions.
        /// </summary>
        public void Filter(Func<PolizaElemento, bool> predicate)
        {
            // ToList builds a new list, so originalItems itself is left unchanged.
            items = originalItems.Where(predicate).ToList();
            NotifyDataSetChanged();
        }

        /// <summary>
        /// Puts the full list back as the shown list and redraws; positions again index the full
        /// set.
        /// </summary>
        public void CleanFilter()
        {
            items = originalItems;
            NotifyDataSetChanged();
        }

        /// <summary>
        /// Child views looked up once per inflated row and kept in the row's Tag, so rebinding a
        /// recycled row skips the FindViewById calls; polizaElemento and position are assigned only
        /// when the row view is first created.
        /// </summary>
        private class ViewHolder : Java.Lang.Object
        {
            public PolizaElemento polizaElemento;
            public int position;

            public LinearLayout layPusher;

            public LinearLayout layClave;
            public LinearLayout laySku;
            public LinearLayout layRefs;
            public LinearLayout layNombreProducto;

            public TextView txtClave;
            public TextView txtSku;
            public TextView txtRefs;
            public TextView txtNombreProducto;

            public LinearLayout layCantidades;

            public LinearLayout layCantidad1;
            public LinearLayout layCantidad2;
            public LinearLayout layCantidad3;

            public EditText edtCantidad1;
            public EditText edtCantidad2;
            public EditText edtCantidad3;

            public TextView txtCantidad1;
            public TextView txtCantidad2;
            public TextView txtCantidad3;

            public LinearLayout layPrecio1;
            public LinearLayout layPrecio2;
            public LinearLayout layPrecio3;

            public TextView txtPrecio1;
            public TextView txtPrecio2;
            public TextView txtPrecio3;

            public LinearLayout layTexto1;
            public TextView txtTexto1;

            public LinearLayout layTexto2;
            public TextView txtTexto2;

            public LinearLayout layTexto3;
            public TextView txtTexto3;

            public LinearLayout layTexto1Inline;
            public TextView txtTexto1Inline;

            public LinearLayout layTexto2Inline;
            public TextView txtTexto2Inline;

            public LinearLayout layTexto3Inline;
            public TextView txtTexto3Inline;
        }

        /// <summary>
        /// Kept in a quantity EditText's Tag; position indexes the shown list at bind time and
        /// numCampo tells the handlers which Cantidad field the box edits.
        /// </summary>
        private class EditTextHolder : Java.Lang.Object
        {
            public int position;
            public int numCampo;
        }

        /// <summary>
        /// Row binding: creates and caches the row on first use, then on every call writes the
        /// current element's values into the cached views and hides sections that the poliza type
        /// does not use. Nothing here sets a section back to Visible, so a hidden section stays
        /// hidden on a reused row.
        /// </summary>
        public override View GetView(int position, View convertView, ViewGroup parent)
        {
            PolizaElemento item = this.items[position];

            View view = convertView;
            ViewHolder holder = null;
            // Tally of sections hidden for this row. Example: a non-Multilinea type with only
            // Cantidad1Alias and Precio1Alias set and without TextosCortos adds 2 for Cantidad2
            // and Cantidad3, 2 for Precio2 and Precio3, and 3 for the inline texts, giving 7.
            float countCamposEscondidos = 0;

            // A new view is built only when ListView offers nothing to recycle; a recycled view
            // keeps its layout, holder and event subscriptions.
            if (view == null)
            {
                // Remembers the hosting ListView for the focus and editor handlers.
                this.list = (ListView)parent;

                // The Formulario flag picks the first layout; every other type gets the Multilinea
                // layout.
                if(polizaActivity.currentPolizaTipo.Flags.HasFlag(PolizaFlags.Formulario))
                {
                    view = context.LayoutInflater.Inflate(Resource.Layout.lm_polizas_ListaPolizaElementoAdapter, parent, false) as LinearLayout;
                }
                else
                {
                    view = context.LayoutInflater.Inflate(Resource.Layout.lm_polizas_ListaPolizaElementoAdapter_Multilinea, parent, false) as LinearLayout;
                }
                
                holder = new ViewHolder();
                holder.polizaElemento = item;
                holder.position = position;

                // The two layouts need not contain every id; FindViewById returns null for a
                // missing one, which the null checks further down account for.
                holder.layPusher = view.FindViewById<LinearLayout>(Resource.Id.layPusher);

                holder.layClave = view.FindViewById<LinearLayout>(Resource.Id.layClave);
                holder.laySku = view.FindViewById<LinearLayout>(Resource.Id.laySku);
                holder.layRefs = view.FindViewById<LinearLayout>(Resource.Id.layRefs);
                holder.layNombreProducto = view.FindViewById<LinearLayout>(Resource.Id.layNombreProducto);

                holder.txtClave = view.FindViewById<TextView>(Resource.Id.txtClave);
                holder.txtSku = view.FindViewById<TextView>(Resource.Id.txtSku);
                holder.txtRefs = view.FindViewById<TextView>(Resource.Id.txtRefs);
                holder.txtNombreProducto = view.FindViewById<TextView>(Resource.Id.txtNombreProducto);

                holder.layCantidades = view.FindViewById<LinearLayout>(Resource.Id.layCantidades);

                holder.layCantidad1 = view.FindViewById<LinearLayout>(Resource.Id.layCantidad1);
                holder.layCantidad2 = view.FindViewById<LinearLayout>(Resource.Id.layCantidad2);
                holder.layCantidad3 = view.FindViewById<LinearLayout>(Resource.Id.layCantidad3);

                holder.edtCantidad1 = view.FindViewById<EditText>(Resource.Id.edtCantidad1);
                holder.edtCantidad2 = view.FindViewById<EditText>(Resource.Id.edtCantidad2);

                holder.txtCantidad1 = view.FindViewById<TextView>(Resource.Id.txtCantidad1);
                holder.txtCantidad2 = view.FindViewById<TextView>(Resource.Id.txtCantidad2);
                holder.txtCantidad3 = view.FindViewById<TextView>(Resource.Id.txtCantidad3);

                holder.layPrecio1 = view.FindViewById<LinearLayout>(Resource.Id.layPrecio1);
                holder.layPrecio2 = view.FindViewById<LinearLayout>(Resource.Id.layPrecio2);
                holder.layPrecio3 = view.FindViewById<LinearLayout>(Resource.Id.layPrecio3);

                holder.txtPrecio1 = view.FindViewById<TextView>(Resource.Id.txtPrecio1);
                holder.txtPrecio2 = view.FindViewById<TextView>(Resource.Id.txtPrecio2);
                holder.txtPrecio3 = view.FindViewById<TextView>(Resource.Id.txtPrecio3);

                holder.layTexto1 = view.FindViewById<LinearLayout>(Resource.Id.layTexto1);
                holder.txtTexto1 = view.FindViewById<TextView>(Resource.Id.txtTexto1);

                holder.layTexto2 = view.FindViewById<LinearLayout>(Resource.Id.layTexto2);
                holder.txtTexto2 = view.FindViewById<TextView>(Resource.Id.txtTexto2);

                holder.layTexto3 = view.FindViewById<LinearLayout>(Resource.Id.layTexto3);
                holder.txtTexto3 = view.FindViewById<TextView>(Resource.Id.txtTexto3);

                holder.layTexto1Inline = view.FindViewById<LinearLayout>(Resource.Id.layTexto1Inline);
                holder.txtTexto1Inline = view.FindViewById<TextView>(Resource.Id.txtTexto1Inline);

                holder.layTexto2Inline = view.FindViewById<LinearLayout>(Resource.Id.layTexto2Inline);
                holder.txtTexto2Inline = view.FindViewById<TextView>(Resource.Id.txtTexto2Inline);

                holder.layTexto3Inline = view.FindViewById<LinearLayout>(Resource.Id.layTexto3Inline);
                holder.txtTexto3Inline = view.FindViewById<TextView>(Resource.Id.txtTexto3Inline);

                // Handlers are attached only when the view is created, so a recycled EditText
                // keeps one subscription instead of gaining another on each bind.
                if (holder.edtCantidad1 != null)
                {
                    holder.edtCantidad1.FocusChange += edt_FocusChange;
                }

                if (holder.edtCantidad2 != null)
                {
                    holder.edtCantidad2.FocusChange += edt_FocusChange;

                    holder.edtCantidad2.EditorAction += edt_EditorAction;
                }

                // When a second quantity is configured, Cantidad1 passes focus down to Cantidad2
                // and Cantidad2 handles Next by jumping rows; otherwise Cantidad1 itself gets the
                // row-jumping handler.
                if (!string.IsNullOrWhiteSpace(polizaActivity.currentPolizaTipo.Cantidad2Alias))
                {
                    if (holder.edtCantidad1 != null)
                    {
                        holder.edtCantidad1.NextFocusDownId = Resource.Id.edtCantidad2;
                    }
                }
                else
                {
                    if (holder.edtCantidad1 != null)
                    {
                        holder.edtCantidad1.EditorAction += edt_EditorAction;
                    }
                }

                // On tablets every text view is enlarged; these lines have no null checks, so each
                // of these views must exist in the chosen layout whenever this flag is set.
                if (polizaActivity.flags.HasFlag(PolizasGeneralFlags.Tabletas))
                {
                    // Assigned through TextSize, so the value is in scaled pixels.
                    float tamanioLetra = 24f;

                    holder.txtClave.TextSize = tamanioLetra;
                    holder.txtSku.TextSize = tamanioLetra;
                    holder.txtRefs.TextSize = tamanioLetra;
                    holder.txtNombreProducto.TextSize = tamanioLetra;

                    holder.txtCantidad1.TextSize = tamanioLetra;
                    holder.txtCantidad2.TextSize = tamanioLetra;
                    holder.txtCantidad3.TextSize = tamanioLetra;

                    holder.txtPrecio1.TextSize = tamanioLetra;
                    holder.txtPrecio2.TextSize = tamanioLetra;
                    holder.txtPrecio3.TextSize = tamanioLetra;

                    holder.txtTexto1.TextSize = tamanioLetra;
                    holder.txtTexto2.TextSize = tamanioLetra;
                    holder.txtTexto3.TextSize = tamanioLetra;

                    holder.txtTexto1Inline.TextSize = tamanioLetra;
                    holder.txtTexto2Inline.TextSize = tamanioLetra;
                    holder.txtTexto3Inline.TextSize = tamanioLetra;
                }

                // Caches the holder so the else branch can recover it from a recycled view.
                view.Tag = holder;
            }
            else
            {
                // A recycled view always carries the ViewHolder set when it was created.
                holder = (ViewHolder)view.Tag;
            }

            // The name is assigned fresh on every bind before any suffix is added, so a reused row
            // never accumulates repeated suffixes.
            if (holder.txtNombreProducto != null)
            {
                holder.txtNombreProducto.Text = item.ProductoPrecio.Producto.Nombre;

                // Add Contestado suffix
                if (polizaActivity.currentPolizaTipo.Flags.HasFlag(PolizaFlags.Multilinea))
                {
                    // Any nonzero quantity or price, or any non-blank text, marks the element as
                    // answered; for example Cantidad1 of 0 with Texto2 set to "x" still gets the
                    // suffix.
                    if (item.Cantidad1 != 0 ||
                        item.Cantidad2 != 0 ||
                        item.Cantidad3 != 0 ||
                        item.Precio1 != 0 ||
                        item.Precio2 != 0 ||
                        item.Precio3 != 0 ||
                        !string.IsNullOrWhiteSpace(item.Texto1) ||
                        !string.IsNullOrWhiteSpace(item.Texto2) ||
                        !string.IsNullOrWhiteSpace(item.Texto3))
                    {
                        // string.Format with no arguments returns the literal unchanged.
                        holder.txtNombreProducto.Text += string.Format(" (Contestado)");
                    }
                }
            }

            // Header key, SKU and references each show only when their flag is set; when the flag
            // is off the enclosing layout is hidden and must exist in the layout.
            if (polizaActivity.currentPolizaTipo.Flags.HasFlag(PolizaFlags.ClaveEnEncabezado))
            {
                if (holder.txtClave != null)
                {
                    holder.txtClave.Text = item.ProductoPrecio.Producto.Clave;
                }
            }
            else
            {
                holder.layClave.Visibility = ViewStates.Gone;
            }

            if (polizaActivity.currentPolizaTipo.Flags.HasFlag(PolizaFlags.SKUEnEncabezado))
            {
                if (holder.txtSku != null)
                {
                    holder.txtSku.Text = item.ProductoPrecio.Producto.Sku;
                }
            }
            else
            {
                holder.laySku.Visibility = ViewStates.Gone;
            }

            if (polizaActivity.currentPolizaTipo.Flags.HasFlag(PolizaFlags.ReferenciasEnEncabezado))
            {
                if (holder.txtRefs != null)
                {
                    holder.txtRefs.Text = item.ProductoPrecio.Referencias;
                }
            }
            else
            {
                holder.layRefs.Visibility = ViewStates.Gone;
            }

            // Tipo capturao
            if (!string.IsNullOrWhiteSpace(polizaActivity.currentPolizaTipo.Cantidad1Alias) && !polizaActivity.currentPolizaTipo.Flags.HasFlag(PolizaFlags.Multilinea))
            {
                // A quantity section shows only when its alias is non-blank and the type is not
                // Multilinea; otherwise it is hidden and counted.
                double cantidad = item.Cantidad1;

                if (holder.txtCantidad1 != null)
                {
                    // UsarDosDecimales picks the two-decimal format for the read-only text;
                    // InvariantCulture keeps the decimal separator a dot on every device, matching
                    // the parsing in edt_FocusChange.
                    if (polizaActivity.currentPolizaTipo.Cantidad1Flags.HasFlag(PolizaCampoFlags.UsarDosDecimales))
                    {
                        holder.txtCantidad1.Text = cantidad.ToString(Constantes.Formato_DosDecimales, System.Globalization.CultureInfo.InvariantCulture);
                    }
                    else
                    {
                        holder.txtCantidad1.Text = cantidad.ToString(Constantes.Formato_NoDecimales, System.Globalization.CultureInfo.InvariantCulture);
                    }
                }

                if (holder.edtCantidad1 != null)
                {
                    // A pending poliza (any nonzero IsPendiente) disables the editor; nothing here
                    // re-enables it.
                    if (polizaActivity.currentPoliza.IsPendiente != 0)
                    {
                        holder.edtCantidad1.Enabled = false;
                    }

                    // Rewritten on every bind so a recycled EditText reports the position of the
                    // element it now shows.
                    holder.edtCantidad1.Tag = new EditTextHolder() { position = position, numCampo = 1 };

                    // Zero or negative values leave the box empty so the "0.00" hint shows;
                    // positive values use the two-decimal format.
                    holder.edtCantidad1.Text = cantidad > 0 ? cantidad.ToString(Constantes.Formato_DosDecimales, System.Globalization.CultureInfo.InvariantCulture) : string.Empty;

                    holder.edtCantidad1.Hint = "0.00";
                }
            }
            else
            {
                holder.layCantidad1.Visibility = ViewStates.Gone;

                countCamposEscondidos++;
            }

            if (!string.IsNullOrWhiteSpace(polizaActivity.currentPolizaTipo.Cantidad2Alias) && !polizaActivity.currentPolizaTipo.Flags.HasFlag(PolizaFlags.Multilinea))
            {
                // Same rules as Cantidad1, for the second quantity.
                double cantidad = item.Cantidad2;

                if (holder.txtCantidad2 != null)
                {
                    
                    if (polizaActivity.currentPolizaTipo.Cantidad2Flags.HasFlag(PolizaCampoFlags.UsarDosDecimales))
                    {
                        holder.txtCantidad2.Text = cantidad.ToString(Constantes.Formato_DosDecimales, System.Globalization.CultureInfo.InvariantCulture);
                    }
                    else
                    {
                        holder.txtCantidad2.Text = cantidad.ToString(Constantes.Formato_NoDecimales, System.Globalization.CultureInfo.InvariantCulture);
                    }
                }

                if (holder.edtCantidad2 != null)
                {
                    if (polizaActivity.currentPoliza.IsPendiente != 0)
                    {
                        holder.edtCantidad2.Enabled = false;
                    }

                    // Field number 2 makes edt_FocusChange write Cantidad2.
                    holder.edtCantidad2.Tag = new EditTextHolder() { position = position, numCampo = 2 };

                    holder.edtCantidad2.Text = cantidad > 0 ? cantidad.ToString(Constantes.Formato_DosDecimales, System.Globalization.CultureInfo.InvariantCulture) : string.Empty;

                    holder.edtCantidad2.Hint = "0.00";
                }
            }
            else
            {
                holder.layCantidad2.Visibility = ViewStates.Gone;

                countCamposEscondidos++;
            }

            if (!string.IsNullOrWhiteSpace(polizaActivity.currentPolizaTipo.Cantidad3Alias) && !polizaActivity.currentPolizaTipo.Flags.HasFlag(PolizaFlags.Multilinea))
            {
                // Same rules as the other quantities, for the third one.
                double cantidad = item.Cantidad3;

                if (holder.txtCantidad3 != null)
                {
                    if (polizaActivity.currentPolizaTipo.Cantidad3Flags.HasFlag(PolizaCampoFlags.UsarDosDecimales))
                    {
                        holder.txtCantidad3.Text = cantidad.ToString(Constantes.Formato_DosDecimales, System.Globalization.CultureInfo.InvariantCulture);
                    }
                    else
                    {
                        holder.txtCantidad3.Text = cantidad.ToString(Constantes.Formato_NoDecimales, System.Globalization.CultureInfo.InvariantCulture);
                    }
                }

                if (holder.edtCantidad3 != null)
                {
                    if (polizaActivity.currentPoliza.IsPendiente != 0)
                    {
                        holder.edtCantidad3.Enabled = false;
                    }

                    holder.edtCantidad3.Tag = new EditTextHolder() { position = position, numCampo = 3 };

                    holder.edtCantidad3.Text = cantidad > 0 ? cantidad.ToString(Constantes.Formato_DosDecimales, System.Globalization.CultureInfo.InvariantCulture) : string.Empty;

                    holder.edtCantidad3.Hint = "0.00";
                }
            }
            else
            {
                holder.layCantidad3.Visibility = ViewStates.Gone;

                countCamposEscondidos++;
            }

            if (!string.IsNullOrWhiteSpace(polizaActivity.currentPolizaTipo.Precio1Alias) && !polizaActivity.currentPolizaTipo.Flags.HasFlag(PolizaFlags.Multilinea))
            {
                // Prices are display-only: there is no EditText, only the formatted text or a
                // hidden section.
                double precio = item.Precio1;

                if (holder.txtPrecio1 != null)
                {
                    if (polizaActivity.currentPolizaTipo.Precio1Flags.HasFlag(PolizaCampoFlags.UsarDosDecimales))
                    {
                        holder.txtPrecio1.Text = precio.ToString(Constantes.Formato_DosDecimales, System.Globalization.CultureInfo.InvariantCulture);
                    }
                    else
                    {
                        holder.txtPrecio1.Text = precio.ToString(Constantes.Formato_NoDecimales, System.Globalization.CultureInfo.InvariantCulture);
                    }
                }
            }
            else
            {
                holder.layPrecio1.Visibility = ViewStates.Gone;

                countCamposEscondidos++;
            }

            if (!string.IsNullOrWhiteSpace(polizaActivity.currentPolizaTipo.Precio2Alias) && !polizaActivity.currentPolizaTipo.Flags.HasFlag(PolizaFlags.Multilinea))
            {
                double precio = item.Precio2;

                if (holder.txtPrecio2 != null)
                {
                    if (polizaActivity.currentPolizaTipo.Precio2Flags.HasFlag(PolizaCampoFlags.UsarDosDecimales))
                    {
                        holder.txtPrecio2.Text = precio.ToString(Constantes.Formato_DosDecimales, System.Globalization.CultureInfo.InvariantCulture);
                    }
                    else
                    {
                        holder.txtPrecio2.Text = precio.ToString(Constantes.Formato_NoDecimales, System.Globalization.CultureInfo.InvariantCulture);
                    }
                }
            }
            else
            {
                holder.layPrecio2.Visibility = ViewStates.Gone;

                countCamposEscondidos++;
            }

            if (!string.IsNullOrWhiteSpace(polizaActivity.currentPolizaTipo.Precio3Alias) && !polizaActivity.currentPolizaTipo.Flags.HasFlag(PolizaFlags.Multilinea))
            {
                double precio = item.Precio3;

                if (holder.txtPrecio3 != null)
                {
                    if (polizaActivity.currentPolizaTipo.Precio3Flags.HasFlag(PolizaCampoFlags.UsarDosDecimales))
                    {
                        holder.txtPrecio3.Text = precio.ToString(Constantes.Formato_DosDecimales, System.Globalization.CultureInfo.InvariantCulture);
                    }
                    else
                    {
                        holder.txtPrecio3.Text = precio.ToString(Constantes.Formato_NoDecimales, System.Globalization.CultureInfo.InvariantCulture);
                    }
                }
            }
            else
            {
                holder.layPrecio3.Visibility = ViewStates.Gone;

                countCamposEscondidos++;
            }

            //Inline flag
            if (polizaActivity.currentPolizaTipo.Flags.HasFlag(PolizaFlags.TextosCortos))
            {
                // In the short-text mode each configured text shows as its raw value in the inline
                // rows, without a label, and the three block rows are always hidden; this branch
                // does not check Multilinea.
                if (!string.IsNullOrWhiteSpace(polizaActivity.currentPolizaTipo.Texto1Alias))
                {
                    holder.txtTexto1Inline.Text = item.Texto1;
                }
                else
                {
                    holder.layTexto1Inline.Visibility = ViewStates.Gone;

                    countCamposEscondidos++;
                }

                if (!string.IsNullOrWhiteSpace(polizaActivity.currentPolizaTipo.Texto2Alias))
                {
                    holder.txtTexto2Inline.Text = item.Texto2;
                }
                else
                {
                    holder.layTexto2Inline.Visibility = ViewStates.Gone;

                    countCamposEscondidos++;
                }

                if (!string.IsNullOrWhiteSpace(polizaActivity.currentPolizaTipo.Texto3Alias))
                {
                    holder.txtTexto3Inline.Text = item.Texto3;
                }
                else
                {
                    holder.layTexto3Inline.Visibility = ViewStates.Gone;

                    countCamposEscondidos++;
                }

                holder.layTexto1.Visibility = ViewStates.Gone;
                holder.layTexto2.Visibility = ViewStates.Gone;
                holder.layTexto3.Visibility = ViewStates.Gone;
            }
            else
            {
                if (!string.IsNullOrWhiteSpace(polizaActivity.currentPolizaTipo.Texto1Alias) && !polizaActivity.currentPolizaTipo.Flags.HasFlag(PolizaFlags.Multilinea))
                {
                    // The label is the part of the alias before the first '|'. Split always
                    // returns at least one element, so for alias "Color|Rojo|Azul" and Texto1
                    // "Azul" the row reads "Color: Azul".
                    holder.txtTexto1.Text = string.Format("{0}: {1}", polizaActivity.currentPolizaTipo.Texto1Alias.Split('|').FirstOrDefault() ?? string.Empty, item.Texto1);
                }
                else
                {
                    holder.layTexto1.Visibility = ViewStates.Gone;
                }

                if (!string.IsNullOrWhiteSpace(polizaActivity.currentPolizaTipo.Texto2Alias) && !polizaActivity.currentPolizaTipo.Flags.HasFlag(PolizaFlags.Multilinea))
                {
                    holder.txtTexto2.Text = string.Format("{0}: {1}", polizaActivity.currentPolizaTipo.Texto2Alias.Split('|').FirstOrDefault() ?? string.Empty, item.Texto2);
                }
                else
                {
                    holder.layTexto2.Visibility = ViewStates.Gone;
                }

                if (!string.IsNullOrWhiteSpace(polizaActivity.currentPolizaTipo.Texto3Alias) && !polizaActivity.currentPolizaTipo.Flags.HasFlag(PolizaFlags.Multilinea))
                {
                    holder.txtTexto3.Text = string.Format("{0}: {1}", polizaActivity.currentPolizaTipo.Texto3Alias.Split('|').FirstOrDefault() ?? string.Empty, item.Texto3);
                }
                else
                {
                    holder.layTexto3.Visibility = ViewStates.Gone;
                }

                holder.layTexto1Inline.Visibility = ViewStates.Gone;
                holder.layTexto2Inline.Visibility = ViewStates.Gone;
                holder.layTexto3Inline.Visibility = ViewStates.Gone;

                // The three inline rows are always hidden in this branch, hence the fixed 3.
                countCamposEscondidos += 3;
            }

            return view;
        }

        /// <summary>
        /// Handles the keyboard Next action on a quantity box by moving focus to the first quantity
        /// of the following row, or closing the keyboard on the last row.
        /// </summary>
        private void edt_EditorAction(object sender, TextView.EditorActionEventArgs e)
        {
            if (e.ActionId == Android.Views.InputMethods.ImeAction.Next)
            {
                EditText editText = (EditText)sender;
                EditTextHolder holder = (EditTextHolder)((View)sender).Tag;

                // Following row in the shown list; the tag's position was set at the last bind.
                int nextElement = holder.position + 1;

                if (nextElement < items.Count)
                {
                    View v = null;

                    // Range of visible rows. Example: first visible 5 with 4 children gives rows 5
                    // to 8.
                    int visibleItems = list.FirstVisiblePosition;
                    int visibleItemsCount = visibleItems + list.ChildCount - 1;

                    if (nextElement < visibleItems || nextElement > visibleItemsCount)
                    {
                        // A row outside that range has no child view, so a new, unattached row
                        // view is built through the adapter with no convertView.
                        v = list.Adapter.GetView(nextElement, null, list);
                    }
                    else
                    {
                        // Inside the range the child index is relative to the first visible row:
                        // next row 7 with first visible 5 gives child 2.
                        v = list.GetChildAt(nextElement - visibleItems);
                    }

                    if (v != null)
                    {
                        // Both cases yield a row view whose Tag is the ViewHolder set when it was
                        // created.
                        ViewHolder nextViewHolder = (ViewHolder)v.Tag;

                        if (nextViewHolder.edtCantidad1 != null)
                        {
                            nextViewHolder.edtCantidad1.RequestFocus();
                        }
                    }
                }
                else
                {
                    // Hide the keyboard
                    Android.Views.InputMethods.InputMethodManager inputManager = (Android.Views.InputMethods.InputMethodManager)polizaActivity.GetSystemService("input_method");
                    // No following row: the soft keyboard is closed for the window of the box that
                    // fired the action.
                    inputManager.HideSoftInputFromWindow(((View)sender).WindowToken, Android.Views.InputMethods.HideSoftInputFlags.None);
                }
            }
        }

        /// <summary>
        /// On focus loss, normalises the box's text, stores an in-range value in the element and
        /// refreshes totals; on focus gain, scrolls to the row and selects the text.
        /// </summary>
        private void edt_FocusChange(object sender, View.FocusChangeEventArgs e)
        {
            EditText editText = (EditText)sender;
            EditTextHolder holder = (EditTextHolder)((View)sender).Tag;

            if (!e.HasFocus)
            {
                // An empty box counts as zero, so it is stored as 0 rather than left unchanged.
                if (string.IsNullOrEmpty(editText.Text))
                {
                    editText.Text = "0.00";
                }

                double cantidad = 0;

                // AllowDecimalPoint with InvariantCulture accepts only digits and one dot: "3.5"
                // is reformatted with two decimals, while "-1", "1,5" or text with spaces fail and
                // the text is left as typed.
                if (double.TryParse(editText.Text, NumberStyles.AllowDecimalPoint, System.Globalization.CultureInfo.InvariantCulture, out cantidad))
                {
                    editText.Text = cantidad.ToString(Constantes.Formato_DosDecimales, System.Globalization.CultureInfo.InvariantCulture);
                }

                // Looked up in the shown list at the moment focus is lost, using the position from
                // the last bind.
                PolizaElemento p = items[holder.position];

                double cant = 0.0;

                // Parses the text again after normalisation, so the stored value matches what the
                // box now displays.
                bool parseResult = double.TryParse(editText.Text, NumberStyles.AllowDecimalPoint, System.Globalization.CultureInfo.InvariantCulture, out cant);
                // Only 0 to 999.99 inclusive is saved; for example 1000 parses but leaves the
                // element and store unchanged while the box still shows it.
                if (parseResult && cant >= 0 && cant <= 999.99)
                {
                    // Field 1 writes Cantidad1; any other field number writes Cantidad2.
                    if (holder.numCampo == 1)
                    {
                        p.Cantidad1 = cant;
                    }
                    else
                    {
                        p.Cantidad2 = cant;
                    }

                    // Persists the changed element through the activity's manager.
                    polizaActivity.polizaElementoManager.Update(p);
                }

                // Totals are recomputed on every focus loss, including when nothing was saved.
                polizaActivity.UpdateTotalesDetallePoliza();
            }
            else
            {
                ((AbsListView)list).SmoothScrollToPosition(holder.position);

                // Selecting the whole value on focus lets the next keystroke replace it; the list
                // first scrolls smoothly to this row.
                editText.SelectAll();
            }
        }
    }
}
