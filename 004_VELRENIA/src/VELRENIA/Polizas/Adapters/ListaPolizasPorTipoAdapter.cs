/*
 * Shows a PolizaActivity's pólizas as an expandable list grouped by póliza type. The constructor
 * builds the groups once and sorts them, and every position-based override then indexes into that
 * fixed list. Each group row shows the type name and its child count. Each child row shows the
 * folio, the creation date, the observations and up to six field totals computed through the
 * activity's polizaElementoManager, with a background color taken from its sync status. Both row
 * kinds reuse recycled views through holder objects kept in View.Tag, and the activity's flags
 * choose larger text sizes when a row is first inflated.
 */
#region

using System;
using System.Collections.Generic;
using System.Linq;
using Android.App;
using Android.Graphics.Drawables;
using Android.Views;
using Android.Widget;
using Midazo.Mobile.Business.Business.Enums;
using Midazo.Mobile.Business.Clases.Polizas;
using Midazo.Mobile.Business.Managers.Polizas;
using Java.Lang;
using VELRENIA.Clases;

#endregion

namespace VELRENIA.Polizas.Adapters
{
    /// <summary>
    /// Expandable list adapter whose groups are póliza types and whose children are the pólizas of
    /// each type.
    /// </summary>
    public class ListaPolizasPorTipoAdapter : BaseExpandableListAdapter
    {
        private List<Poliza> polizas;
        /// <summary>
        /// Display-ordered groups built only in the constructor; GroupCount, the ids,
        /// GetGroup/GetChild and both view methods all read positions from this list.
        /// </summary>
        private List<AdapterGroup> groups;
        /// <summary>
        /// Typed reference to the hosting activity; it supplies the LayoutInflater, the size flags
        /// and the manager that computes totals.
        /// </summary>
        private PolizaActivity polizaActivity;

        public ListaPolizasPorTipoAdapter(Activity activity, List<Poliza> polizas)
        {
            // The cast throws InvalidCastException if the adapter is given any activity other than
            // a PolizaActivity.
            this.polizaActivity = (PolizaActivity)activity;

            // For example, pólizas with IdPolizaTipo 3, 5, 3 give two groups: type 3 with two
            // children in input order and type 5 with one. Each header is the PolizaTipo of the
            // first póliza in its group, so PolizaTipo must be loaded on the pólizas, because
            // Nombre is read for the sort. An empty input gives zero groups.
            this.groups = polizas.GroupBy(p => p.IdPolizaTipo).Select(g => new AdapterGroup{Parent = g.First().PolizaTipo, Children = g.Select(p => new AdapterChild{Poliza = p}).ToList()}).OrderBy(ai => ai.Parent.Nombre).ToList();
        }
        
        public override Android.Views.View GetGroupView(int groupPosition, bool isExpanded, Android.Views.View convertView, ViewGroup parent)
        {
            AdapterGroup group = this.groups[groupPosition];
            
            var view = convertView;
            GroupViewHolder holder = null;
            
            // A null convertView means no recycled row is available, so a new one is inflated and
            // its holder is built once.
            if (view == null)
            {
                view = this.polizaActivity.LayoutInflater.Inflate(Resource.Layout.lista_polizas_group, parent, false);
                holder = new GroupViewHolder();
                holder.TxtTipo = view.FindViewById<TextView>(Resource.Id.txt_tipo);

                // The larger size is applied only at inflation, so a recycled row keeps the size
                // it was created with.
                if (this.polizaActivity.flags.HasFlag(PolizasGeneralFlags.TAMANIO_TOTALES_GRANDE))
                {
                    float text_size = 24f;
                    holder.TxtTipo.TextSize = text_size;
                }
                
                view.Tag = holder;

                // The cast assumes the adapter is attached to an ExpandableListView. A group is
                // expanded only when a fresh view is inflated for it, and recycled views skip this
                // step.
                var expandableListView = (ExpandableListView)parent;
                expandableListView.ExpandGroup(groupPosition);
            }
            else
            {
                holder = (view.Tag ?? new GroupViewHolder()) as GroupViewHolder;
            }

            // A recycled holder may have belonged to another group, so Group and Position are
            // refreshed on every call.
            holder.Group = group;
            holder.Position = groupPosition;

            // For example, a type named "Servicio" with three pólizas shows "Servicio (3)".
            holder.TxtTipo.Text = string.Format("{0} ({1})", group.Parent.Nombre, group.Children.Count);

            return view;
        }

        public override Android.Views.View GetChildView(int groupPosition, int childPosition, bool isLastChild, Android.Views.View convertView, ViewGroup parent)
        {
            AdapterGroup group = this.groups[groupPosition];
            AdapterChild child = this.groups[groupPosition].Children[childPosition];
            var view = convertView;
            ChildViewHolder holder = null;
            PolizaTipo polizaTipo;

            // Every lookup is done once per inflated row and cached in the holder, so rebinding
            // does no FindViewById calls.
            if (view == null)
            {
                view = this.polizaActivity.LayoutInflater.Inflate(Resource.Layout.lista_polizas_child, parent, false);
                holder = new ChildViewHolder();
                holder.LayMain = view.FindViewById<LinearLayout>(Resource.Id.lay_main);
                holder.LayBackgroud = view.FindViewById<LinearLayout>(Resource.Id.lay_background);
                holder.LayObservaciones = view.FindViewById<LinearLayout>(Resource.Id.lay_observaciones);
                holder.LayTotales = view.FindViewById<LinearLayout>(Resource.Id.lay_totales);
                holder.TxtTipo = view.FindViewById<TextView>(Resource.Id.txt_tipo);
                holder.TxtObservaciones = view.FindViewById<TextView>(Resource.Id.txt_observaciones);
                holder.TxtTotal1 = view.FindViewById<TextView>(Resource.Id.txt_total1);
                holder.TxtTotal2 = view.FindViewById<TextView>(Resource.Id.txt_total2);
                holder.TxtTotal3 = view.FindViewById<TextView>(Resource.Id.txt_total3);
                holder.TxtTotal4 = view.FindViewById<TextView>(Resource.Id.txt_total4);
                holder.TxtTotal5 = view.FindViewById<TextView>(Resource.Id.txt_total5);
                holder.TxtTotal6 = view.FindViewById<TextView>(Resource.Id.txt_total6);
                holder.TxtFecha = view.FindViewById<TextView>(Resource.Id.txt_fecha);

                // All text views get the same larger size; as in the group rows, this happens only
                // when the row is inflated.
                if (this.polizaActivity.flags.HasFlag(PolizasGeneralFlags.TAMANIO_TOTALES_GRANDE))
                {
                    float text_size = 18f;
                    holder.TxtTipo.TextSize = text_size;
                    holder.TxtObservaciones.TextSize = text_size;
                    holder.TxtTotal1.TextSize = text_size;
                    holder.TxtTotal2.TextSize = text_size;
                    holder.TxtTotal3.TextSize = text_size;
                    holder.TxtTotal4.TextSize = text_size;
                    holder.TxtTotal5.TextSize = text_size;
                    holder.TxtTotal6.TextSize = text_size;
                    holder.TxtFecha.TextSize = text_size;
                }
                
                view.Tag = holder;
            }
            else
            {
                holder = (view.Tag ?? new ChildViewHolder()) as ChildViewHolder;
            }

            // Visibilities are reset on every bind, because a recycled row may carry slots hidden
            // for a previous póliza; without this reset, a slot hidden once would stay hidden for
            // later pólizas.
            holder.LayObservaciones.Visibility = ViewStates.Visible;
            holder.TxtTotal1.Visibility = ViewStates.Visible;
            holder.TxtTotal2.Visibility = ViewStates.Visible;
            holder.TxtTotal3.Visibility = ViewStates.Visible;
            holder.TxtTotal4.Visibility = ViewStates.Visible;
            holder.TxtTotal5.Visibility = ViewStates.Visible;
            holder.TxtTotal6.Visibility = ViewStates.Visible;

            polizaTipo = child.Poliza.PolizaTipo;

            holder.TxtTipo.Text = string.Format("{0}", polizaTipo.Nombre);
            // In a .NET custom format, "/" stands for the current culture's date separator, so the
            // separator shown depends on the device culture.
            holder.TxtFecha.Text = child.Poliza.FechaCreacionEquipo.ToString("yyyy/MM/dd");

            // The folio is appended only when it has visible text, for example "Servicio - A123".
            if (!string.IsNullOrWhiteSpace(child.Poliza.SeguimientoExterno))
            {
                holder.TxtTipo.Text += string.Format(" - {0}", child.Poliza.SeguimientoExterno);
            }

            // Blank or whitespace-only observations hide the whole observations block instead of
            // showing an empty label.
            if (!string.IsNullOrWhiteSpace(child.Poliza.Observaciones))
            {
                holder.TxtObservaciones.Text = string.Format("Observaciones: {0}", child.Poliza.Observaciones);
            }
            else 
            {
                holder.LayObservaciones.Visibility = ViewStates.Gone;
            }

            // When Precio2 is marked TOTALIZAR, only that single total is shown, in TxtTotal1, and
            // without the "Total" prefix. Slots 2 to 6 are hidden.
            if (polizaTipo.Precio2Flags.HasFlag(PolizaCampoFlags.TOTALIZAR))
            {
                string format = string.Empty;
                // The field's DECIMALES flag picks between the two-decimal and no-decimal formats;
                // each total slot below makes the same choice for its own field.
                if (polizaTipo.Precio2Flags.HasFlag(PolizaCampoFlags.DECIMALES))
                {
                    format = Constantes.Formato_DosDecimales;
                }
                else
                {
                    format = Constantes.Formato_NoDecimales;
                }
                // The total is computed on each bind from the póliza Id and the field name. The
                // invariant culture keeps the decimal separator as "." on every device.
                holder.TxtTotal1.Text = string.Format("{0}: {1}", polizaTipo.Precio2Alias, this.polizaActivity.polizaElementoManager.CalculateTotalCampo(child.Poliza.Id, "Precio2").ToString(format, System.Globalization.CultureInfo.InvariantCulture));
                holder.TxtTotal2.Visibility = ViewStates.Gone;
                holder.TxtTotal3.Visibility = ViewStates.Gone;
                holder.TxtTotal4.Visibility = ViewStates.Gone;
                holder.TxtTotal5.Visibility = ViewStates.Gone;
                holder.TxtTotal6.Visibility = ViewStates.Gone;
            }
            else 
            {
                // Each slot is shown only when its alias has text and the type's
                // SUMMARY_NO_VISIBLE flag is clear. If that flag is set, all six slots end up
                // hidden.
                if (!string.IsNullOrWhiteSpace(polizaTipo.Cantidad1Alias) && !polizaTipo.Flags.HasFlag(PolizaFlags.SUMMARY_NO_VISIBLE))
                {
                    string format = string.Empty;
                    if (polizaTipo.Cantidad1Flags.HasFlag(PolizaCampoFlags.DECIMALES))
                    {
                        format = Constantes.Formato_DosDecimales;
                    }
                    else
                    {
                        format = Constantes.Formato_NoDecimales;
                    }
                    holder.TxtTotal1.Text = string.Format("Total {0}: {1}", polizaTipo.Cantidad1Alias, this.polizaActivity.polizaElementoManager.CalculateTotalCampo(child.Poliza.Id, "Cantidad1").ToString(format, System.Globalization.CultureInfo.InvariantCulture));
                }
                else
                {
                    holder.TxtTotal1.Visibility = ViewStates.Gone;
                }

                if (!string.IsNullOrWhiteSpace(polizaTipo.Cantidad2Alias) && !polizaTipo.Flags.HasFlag(PolizaFlags.SUMMARY_NO_VISIBLE))
                {
                    string format = string.Empty;
                    if (polizaTipo.Cantidad2Flags.HasFlag(PolizaCampoFlags.DECIMALES))
                    {
                        format = Constantes.Formato_DosDecimales;
                    }
                    else
                    {
                        format = Constantes.Formato_NoDecimales;
                    }
                    holder.TxtTotal2.Text = string.Format("Total {0}: {1}", polizaTipo.Cantidad2Alias, this.polizaActivity.polizaElementoManager.CalculateTotalCampo(child.Poliza.Id, "Cantidad2").ToString(format, System.Globalization.CultureInfo.InvariantCulture));
                }
                else
                {
                    holder.TxtTotal2.Visibility = ViewStates.Gone;
                }

                if (!string.IsNullOrWhiteSpace(polizaTipo.Cantidad3Alias) && !polizaTipo.Flags.HasFlag(PolizaFlags.SUMMARY_NO_VISIBLE))
                {
                    string format = string.Empty;
                    if (polizaTipo.Cantidad3Flags.HasFlag(PolizaCampoFlags.DECIMALES))
                    {
                        format = Constantes.Formato_DosDecimales;
                    }
                    else
                    {
                        format = Constantes.Formato_NoDecimales;
                    }
                    holder.TxtTotal3.Text = string.Format("Total {0}: {1}", polizaTipo.Cantidad3Alias, this.polizaActivity.polizaElementoManager.CalculateTotalCampo(child.Poliza.Id, "Cantidad3").ToString(format, System.Globalization.CultureInfo.InvariantCulture));
                }
                else
                {
                    holder.TxtTotal3.Visibility = ViewStates.Gone;
                }

                // The slots map fields to views in order: Cantidad1 to 3 go to TxtTotal1 to 3, and
                // Precio1 to 3 go to TxtTotal4 to 6.
                if (!string.IsNullOrWhiteSpace(polizaTipo.Precio1Alias) && !polizaTipo.Flags.HasFlag(PolizaFlags.SUMMARY_NO_VISIBLE))
                {
                    string format = string.Empty;
                    if (polizaTipo.Precio1Flags.HasFlag(PolizaCampoFlags.DECIMALES))
                    {
                        format = Constantes.Formato_DosDecimales;
                    }
                    else
                    {
                        format = Constantes.Formato_NoDecimales;
                    }
                    holder.TxtTotal4.Text = string.Format("Total {0}: {1}", polizaTipo.Precio1Alias, this.polizaActivity.polizaElementoManager.CalculateTotalCampo(child.Poliza.Id, "Precio1").ToString(format, System.Globalization.CultureInfo.InvariantCulture));
                }
                else
                {
                    holder.TxtTotal4.Visibility = ViewStates.Gone;
                }

                if (!string.IsNullOrWhiteSpace(polizaTipo.Precio2Alias) && !polizaTipo.Flags.HasFlag(PolizaFlags.SUMMARY_NO_VISIBLE))
                {
                    string format = string.Empty;
                    if (polizaTipo.Precio2Flags.HasFlag(PolizaCampoFlags.DECIMALES))
                    {
                        format = Constantes.Formato_DosDecimales;
                    }
                    else
                    {
                        format = Constantes.Formato_NoDecimales;
                    }
                    holder.TxtTotal5.Text = string.Format("Total {0}: {1}", polizaTipo.Precio2Alias, this.polizaActivity.polizaElementoManager.CalculateTotalCampo(child.Poliza.Id, "Precio2").ToString(format, System.Globalization.CultureInfo.InvariantCulture));
                }
                else
                {
                    holder.TxtTotal5.Visibility = ViewStates.Gone;
                }

                if (!string.IsNullOrWhiteSpace(polizaTipo.Precio3Alias) && !polizaTipo.Flags.HasFlag(PolizaFlags.SUMMARY_NO_VISIBLE))
                {
                    string format = string.Empty;
                    if (polizaTipo.Precio3Flags.HasFlag(PolizaCampoFlags.DECIMALES))
                    {
                        format = Constantes.Formato_DosDecimales;
                    }
                    else
                    {
                        format = Constantes.Formato_NoDecimales;
                    }
                    holder.TxtTotal6.Text = string.Format("Total {0}: {1}", polizaTipo.Precio3Alias, this.polizaActivity.polizaElementoManager.CalculateTotalCampo(child.Poliza.Id, "Precio3").ToString(format, System.Globalization.CultureInfo.InvariantCulture));
                }
                else
                {
                    holder.TxtTotal6.Visibility = ViewStates.Gone;
                }
            }

            // IsPendiente is compared with the integer values of ERecordSyncStatus. Yellow marks
            // pending without registros, green marks pending with registros, and every other value
            // is white. The color is set on every bind, so recycled rows never keep a previous
            // póliza's color.
            if (child.Poliza.IsPendiente == (int)ERecordSyncStatus.PENDING_WITHOUT_REGISTROS) {
                holder.LayMain.SetBackgroundColor(Android.Graphics.Color.Yellow);
            }
            else if (child.Poliza.IsPendiente == (int)ERecordSyncStatus.PENDING_WITH_REGISTROS) {
                holder.LayMain.SetBackgroundColor(Android.Graphics.Color.Green);
            }
            else {
                holder.LayMain.SetBackgroundColor(Android.Graphics.Color.White);
            }

            return view;
        }

        /// <summary>
        /// The group id is the Id of the PolizaTipo taken from the group's first póliza.
        /// </summary>
        public override long GetGroupId(int groupPosition)
        {
            return this.groups[groupPosition].Parent.Id;
        }

        public override int GroupCount
        {
            get
            {
                return this.groups.Count;
            }
        }

        /// <summary>
        /// Returning true tells the list that the ids from GetGroupId and GetChildId keep naming
        /// the same items when the data is rebound.
        /// </summary>
        public override bool HasStableIds
        {
            get
            {
                return true;
            }
        }

        public override bool IsChildSelectable(int groupPosition, int childPosition)
        {
            return true;
        }

        public override Java.Lang.Object GetGroup(int groupPosition)
        {
            return this.groups[groupPosition];
        }

        public override Java.Lang.Object GetChild(int groupPosition, int childPosition)
        {
            return this.groups[groupPosition].Children[childPosition];
        }

        /// <summary>
        /// The child id is the póliza's own Id, which is narrowed to the long id the list expects.
        /// </summary>
        public override long GetChildId(int groupPosition, int childPosition)
        {
            return this.groups[groupPosition].Children[childPosition].Poliza.Id;
        }

        public override int GetChildrenCount(int groupPosition)
        {
            return this.groups[groupPosition].Children.Count;
        }

        /// <summary>
        /// The holders derive from Java.Lang.Object so they can be stored in View.Tag.
        /// </summary>
        public class GroupViewHolder : Java.Lang.Object
        {
            public int Position { get; set; }
            public TextView TxtTipo { get; set; }
            public AdapterGroup Group { get; set; }
        }

        public class ChildViewHolder : Java.Lang.Object
        {
            public int Position { get; set; }
            public LinearLayout LayMain { get; set; }
            public LinearLayout LayBackgroud { get; set; }
            public LinearLayout LayObservaciones { get; set; }
            public LinearLayout LayTotales { get; set; }
            public TextView TxtTipo { get; set; }
            public TextView TxtObservaciones { get; set; }
            public TextView TxtTotal1 { get; set; }
            public TextView TxtTotal2 { get; set; }
            public TextView TxtTotal3 { get; set; }
            public TextView TxtTotal4 { get; set; }
            public TextView TxtTotal5 { get; set; }
            public TextView TxtTotal6 { get; set; }
            public TextView TxtFecha { get; set; }
            public AdapterChild Child { get; set; }
        }

        /// <summary>
        /// AdapterGroup and AdapterChild also derive from Java.Lang.Object, so that GetGroup and
        /// GetChild can return them directly.
        /// </summary>
        public class AdapterGroup : Java.Lang.Object
        {
            public PolizaTipo Parent { get; set; }
            public List<AdapterChild> Children { get; set; }
        }

        public class AdapterChild : Java.Lang.Object
        {
            public Poliza Poliza { get; set; }
        }
    }
}
