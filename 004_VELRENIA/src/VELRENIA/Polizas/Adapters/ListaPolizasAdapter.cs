/*
 * Binds a list of Poliza to list rows that show the type name, creation date, notes, per-field
 * totals and a status colour. Totals come from the hosting activity's polizaElementoManager
 * through CalculateTotalCampo, one call per shown field. The activity's flags decide the text
 * size. The adapter therefore needs a PolizaActivity as its context. The list is held by
 * reference, so Remove changes the caller's list and then refreshes the rows.
 */
using System.Collections.Generic;
using System.Globalization;

using Android.Widget;
using Android.App;
using Android.Views;
using Midazo.Mobile.Business.Business.Enums;
using VELRENIA.Clases;
using Midazo.Mobile.Business.Clases.Polizas;

namespace VELRENIA.Polizas.Adapters {
	public class ListaPolizasAdapter: Android.Widget.BaseAdapter<Poliza> {
		/// <summary>
		/// The cast throws InvalidCastException if the adapter was built with any other Activity;
		/// only GetView uses it.
		/// </summary>
		private PolizaActivity polizaActivity { get { return (PolizaActivity)context; }}
		/// <summary>
		/// This is the same List instance the caller passed in, not a copy.
		/// </summary>
		private List<Poliza> items;
		private Activity context;

		public ListaPolizasAdapter(Activity context, List<Poliza> lista) {
			items = lista;
			this.context = context;
		}
		public override Poliza this[int position] {
			get { return items[position]; }
		}
		public override int Count {
			get { return items.Count; }
		}
		/// <summary>
		/// Returns the position boxed as a Java object, not the Poliza; the indexer and
		/// GetItemAtPosition return the Poliza itself.
		/// </summary>
		public override Java.Lang.Object GetItem(int position) {
			return position;
		}
		public override long GetItemId(int position) {
			return position;
		}
		public override View GetView(int position, View convertView, ViewGroup parent) {
			Poliza item = items[position];
			// A recycled row keeps the Visibility and TextSize set for the voucher it last showed;
			// the code below sets the notes and totals views back to Visible before hiding the
			// ones this voucher does not use.
			var view = (convertView ?? context.LayoutInflater.Inflate(Resource.Layout.ListItemPolizaLayout, parent, false)) as LinearLayout;
			var llEstatus = view.FindViewById<LinearLayout>(Resource.Id.item_poliza_linear_status);
			var llObservaciones = view.FindViewById<LinearLayout>(Resource.Id.item_poliza_linear_observaciones);
			var llCampos = view.FindViewById<LinearLayout>(Resource.Id.item_poliza_linear_campos);
			var llTotales = view.FindViewById<LinearLayout>(Resource.Id.item_poliza_linear_totales);

			var itemPolizaTextViewDireccion = view.FindViewById<TextView>(Resource.Id.item_poliza_textview_etiqueta_direccion);
			var itemPolizaTextViewObservaciones = view.FindViewById<TextView>(Resource.Id.item_poliza_textview_observaciones);
			var itemPolizaTextViewHora = view.FindViewById<TextView>(Resource.Id.item_poliza_textview_hora);
			var itemPolizaTextViewCantidad1 = view.FindViewById<TextView>(Resource.Id.item_poliza_textview_cantidad1);
			var itemPolizaTextViewCantidad2 = view.FindViewById<TextView>(Resource.Id.item_poliza_textview_cantidad2);
			var itemPolizaTextViewCantidad3 = view.FindViewById<TextView>(Resource.Id.item_poliza_textview_cantidad3);
			var itemPolizaTextViewPrecio1 = view.FindViewById<TextView>(Resource.Id.item_poliza_textview_precio1);
			var itemPolizaTextViewPrecio2 = view.FindViewById<TextView>(Resource.Id.item_poliza_textview_precio2);
			var itemPolizaTextViewPrecio3 = view.FindViewById<TextView>(Resource.Id.item_poliza_textview_precio3);
			var itemPolizaTextViewFechaComun = view.FindViewById<TextView>(Resource.Id.item_poliza_textview_fecha_comun);

			var tipoPoliza = item.PolizaTipo;
			itemPolizaTextViewDireccion.Text = string.Format("{0}", tipoPoliza.Nombre);
			// Only the date is shown, e.g. a creation time of 5 March 2024 14:30 appears as
			// 2024/03/05.
			itemPolizaTextViewFechaComun.Text = item.FechaCreacionEquipo.ToString("yyyy/MM/dd");
			// With OcultarHoras, all ten text views are set to 24; TextView.TextSize is measured
			// in scaled pixels.
			if (polizaActivity.flags.HasFlag(PolizasGeneralFlags.OcultarHoras)) {
				float newSize = 24;
				itemPolizaTextViewDireccion.TextSize = newSize;
				itemPolizaTextViewObservaciones.TextSize = newSize;
				itemPolizaTextViewHora.TextSize = newSize;
				itemPolizaTextViewCantidad1.TextSize = newSize;
				itemPolizaTextViewCantidad2.TextSize = newSize;
				itemPolizaTextViewCantidad3.TextSize = newSize;
				itemPolizaTextViewPrecio1.TextSize = newSize;
				itemPolizaTextViewPrecio2.TextSize = newSize;
				itemPolizaTextViewPrecio3.TextSize = newSize;
				itemPolizaTextViewFechaComun.TextSize = newSize;
			}
			// A non-blank SeguimientoExterno is appended to the type name, giving for example
			// "Name - ABC".
			if (!string.IsNullOrWhiteSpace(item.SeguimientoExterno)) {
				itemPolizaTextViewDireccion.Text += string.Format(" - {0}", item.SeguimientoExterno);
			}
			if (!string.IsNullOrWhiteSpace(item.Observaciones)) {
				itemPolizaTextViewObservaciones.Text = string.Format("Observaciones: {0}", item.Observaciones);
				llObservaciones.Visibility = ViewStates.Visible;
			} else {
				llObservaciones.Visibility = ViewStates.Gone;
			}
			llTotales.Visibility = ViewStates.Visible;
			itemPolizaTextViewCantidad1.Visibility = ViewStates.Visible;
			itemPolizaTextViewCantidad2.Visibility = ViewStates.Visible;
			itemPolizaTextViewCantidad3.Visibility = ViewStates.Visible;
			itemPolizaTextViewPrecio1.Visibility = ViewStates.Visible;
			itemPolizaTextViewPrecio2.Visibility = ViewStates.Visible;
			itemPolizaTextViewPrecio3.Visibility = ViewStates.Visible;
			// When Precio2 is NoElegible, the Precio2 total is written into the Cantidad1 view
			// with the bare alias as its label. The totals container is then hidden, and the other
			// six views are left as set above.
			if (tipoPoliza.Precio2Flags.HasFlag(PolizaCampoFlags.NoElegible)) {
				//Total de precio
				string format = string.Empty;
				// PideColor picks the two-decimal format and anything else picks the no-decimal
				// format; the exact patterns live in Constantes.
				if (tipoPoliza.Precio2Flags.HasFlag(PolizaCampoFlags.PideColor)) {
					format = Constantes.Formato_DosDecimales;
				} else {
					format = Constantes.Formato_NoDecimales;
				}
				// Formatting uses the invariant culture, so the decimal separator does not follow
				// the device locale.
				itemPolizaTextViewCantidad1.Text = string.Format("{0}: {1}", tipoPoliza.Precio2Alias, polizaActivity.polizaElementoManager.CalculateTotalCampo(item.Id, "Precio2").ToString(format, CultureInfo.InvariantCulture));
				llTotales.Visibility = ViewStates.Gone;
			} else {
				//Totales
				if (!string.IsNullOrWhiteSpace(tipoPoliza.Cantidad1Alias) && !tipoPoliza.Flags.HasFlag(PolizaFlags.NoTotales)) {
					string format = string.Empty;
					if (tipoPoliza.Cantidad1Flags.HasFlag(PolizaCampoFlags.PideColor)) {
						format = Constantes.Formato_DosDecimales;
					} else {
						format = Constantes.Formato_NoDecimales;
					}
					// The label reads "Total <alias>: <sum>", where the sum is computed from the
					// elements of this Poliza for the named column.
					itemPolizaTextViewCantidad1.Text = string.Format("Total {0}: {1}", tipoPoliza.Cantidad1Alias, polizaActivity.polizaElementoManager.CalculateTotalCampo(item.Id, "Cantidad1").ToString(format, CultureInfo.InvariantCulture));
				} else {
					itemPolizaTextViewCantidad1.Visibility = ViewStates.Gone;
				}
				if (!string.IsNullOrWhiteSpace(tipoPoliza.Cantidad2Alias) && !tipoPoliza.Flags.HasFlag(PolizaFlags.NoTotales)) {
					string format = string.Empty;
					if (tipoPoliza.Cantidad2Flags.HasFlag(PolizaCampoFlags.PideColor)) {
						format = Constantes.Formato_DosDecimales;
					} else {
						format = Constantes.Formato_NoDecimales;
					}
					itemPolizaTextViewCantidad2.Text = string.Format("Total {0}: {1}", tipoPoliza.Cantidad2Alias, polizaActivity.polizaElementoManager.CalculateTotalCampo(item.Id, "Cantidad2").ToString(format, CultureInfo.InvariantCulture));
				} else {
					itemPolizaTextViewCantidad2.Visibility = ViewStates.Gone;
				}
				if (!string.IsNullOrWhiteSpace(tipoPoliza.Cantidad3Alias) && !tipoPoliza.Flags.HasFlag(PolizaFlags.NoTotales)) {
					string format = string.Empty;
					if (tipoPoliza.Cantidad3Flags.HasFlag(PolizaCampoFlags.PideColor)) {
						format = Constantes.Formato_DosDecimales;
					} else {
						format = Constantes.Formato_NoDecimales;
					}
					itemPolizaTextViewCantidad3.Text = string.Format("Total {0}: {1}", tipoPoliza.Cantidad3Alias, polizaActivity.polizaElementoManager.CalculateTotalCampo(item.Id, "Cantidad3").ToString(format, CultureInfo.InvariantCulture));
				}
				else {
					itemPolizaTextViewCantidad3.Visibility = ViewStates.Gone;
				}
				if (!string.IsNullOrWhiteSpace(tipoPoliza.Precio1Alias) && !tipoPoliza.Flags.HasFlag(PolizaFlags.NoTotales)) {
					string format = string.Empty;
					if (tipoPoliza.Precio1Flags.HasFlag(PolizaCampoFlags.PideColor)) {
						format = Constantes.Formato_DosDecimales;
					} else {
						format = Constantes.Formato_NoDecimales;
					}
					itemPolizaTextViewPrecio1.Text = string.Format("Total {0}: {1}", tipoPoliza.Precio1Alias, polizaActivity.polizaElementoManager.CalculateTotalCampo(item.Id, "Precio1").ToString(format, CultureInfo.InvariantCulture));
				} else {
					itemPolizaTextViewPrecio1.Visibility = ViewStates.Gone;
				}
				if (!string.IsNullOrWhiteSpace(tipoPoliza.Precio2Alias) && !tipoPoliza.Flags.HasFlag(PolizaFlags.NoTotales)) {
					string format = string.Empty;
					if (tipoPoliza.Precio2Flags.HasFlag(PolizaCampoFlags.PideColor)) {
						format = Constantes.Formato_DosDecimales;
					} else {
						format = Constantes.Formato_NoDecimales;
					}
					itemPolizaTextViewPrecio2.Text = string.Format("Total {0}: {1}", tipoPoliza.Precio2Alias, polizaActivity.polizaElementoManager.CalculateTotalCampo(item.Id, "Precio2").ToString(format, CultureInfo.InvariantCulture));
				} else {
					itemPolizaTextViewPrecio2.Visibility = ViewStates.Gone;
				}
				if (!string.IsNullOrWhiteSpace(tipoPoliza.Precio3Alias) && !tipoPoliza.Flags.HasFlag(PolizaFlags.NoTotales)) {
					string format = string.Empty;
					if (tipoPoliza.Precio3Flags.HasFlag(PolizaCampoFlags.PideColor)) {
						format = Constantes.Formato_DosDecimales;
					} else {
						format = Constantes.Formato_NoDecimales;
					}
					itemPolizaTextViewPrecio3.Text = string.Format("Total {0}: {1}", tipoPoliza.Precio3Alias, polizaActivity.polizaElementoManager.CalculateTotalCampo(item.Id, "Precio3").ToString(format, CultureInfo.InvariantCulture));
				} else {
					itemPolizaTextViewPrecio3.Visibility = ViewStates.Gone;
				}
			}
			// IsPendiente 1 gives yellow and 2 gives green; 0 or any other value gives white. The
			// colour is set on every bind, so recycled rows never keep an old colour.
			if (item.IsPendiente == 1) {
				llEstatus.SetBackgroundColor(Android.Graphics.Color.Yellow);
			} else if (item.IsPendiente == 2) {
				llEstatus.SetBackgroundColor(Android.Graphics.Color.Green);
			} else {
				llEstatus.SetBackgroundColor(Android.Graphics.Color.White);
			}
			return view;
		}
		public Poliza GetItemAtPosition(int position) {
			return items[position];
		}
		/// <summary>
		/// List.Remove drops the first entry equal to the given Poliza and changes nothing if there
		/// is none; NotifyDataSetChanged makes the list redraw.
		/// </summary>
		public void Remove(Poliza poliza) {
			items.Remove(poliza);
			NotifyDataSetChanged();
		}
	}
}
