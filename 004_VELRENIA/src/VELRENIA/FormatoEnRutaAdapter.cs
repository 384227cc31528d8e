/*
 * Turns route compliance records into rows of an Android list. RouteElementTableItem copies the
 * fields of one compliance record and picks the row colors from its status. FormatoEnRutaAdapter
 * inflates or reuses a row layout for each item and fills in the heading, status text, icon,
 * optional key and description, and validity dates. Count and GetView both read only the list
 * passed to the two-argument constructor. SectionDataRouteElement groups items under a title and
 * cell id, and can stamp one state on all of them.
 */
using System;
using Android.App;
using Android.Views;
using Android.Widget;
using System.Collections.Generic;
using Midazo.Mobile.Business;

namespace VELRENIA
{
	public class RouteElementTableItem : BaseTableItem
	{
		public int Estatus { get; set; }

		public EstatusCumplimientoRuta EstatusCumplimiento { get; set; }

		public Android.Graphics.Color colorCumplimientoView { get; set; }

		public Android.Graphics.Color colorCumplimientoText { get; set; }

		public string Clave { get; set; }

		public string Descripcion { get; set; }

		public int IdRutaElementoFormato { get; set; }

		public DateTime FechaVigenciaInicio { get; set; }

		public DateTime FechaVigenciaFin { get; set; }

		public RouteElementTableItem()
		{
		}

		public RouteElementTableItem(string heading) : base(heading)
		{
		}

		public RouteElementTableItem(UI.CumplimientoRutaElementoFormato rutaelemento)
		{
			// The heading shows the record's own Clave, while the Clave property takes
			// CaldevelClave. Tag keeps the record id.
			Heading = rutaelemento.Clave;
			SubHeading = rutaelemento.EstatusTexto;

			Clave = rutaelemento.CaldevelClave;
			Descripcion = rutaelemento.CaldevelDescripcion;
			Tag = rutaelemento.Id;
			IdRutaElementoFormato = rutaelemento.IdRutaElementoFormato;

			EstatusCumplimiento = rutaelemento.Estatus;
			// Omitido gives a yellow row, Cumplido a green one, and any other status a white one.
			// The text stays black in all three cases.
			if (EstatusCumplimiento == EstatusCumplimientoRuta.Omitido)
			{
				colorCumplimientoView = Android.Graphics.Color.Yellow;
				colorCumplimientoText = Android.Graphics.Color.Black;
			}
			else if (EstatusCumplimiento == EstatusCumplimientoRuta.Cumplido)
			{
				colorCumplimientoView = Android.Graphics.Color.Green;
				colorCumplimientoText = Android.Graphics.Color.Black;
			}
			else 
			{
				colorCumplimientoView = Android.Graphics.Color.White;
				colorCumplimientoText = Android.Graphics.Color.Black;
			}			
		}
	}

	public class FormatoEnRutaAdapter : BaseAdapter
	{
		Activity context;
		List<RouteElementTableItem> items;

		public SectionDataRouteElement sectionData;
		private IList<SectionDataRouteElement> _data;

		internal IList<SectionDataRouteElement> Data
		{
			get { return _data; }
		}

		public FormatoEnRutaAdapter() : base()
		{ }

		public FormatoEnRutaAdapter(Activity context, List<RouteElementTableItem> lista)
			: base()
		{
			this.items = lista;
			this.context = context;
		}

		public override int Count
		{
			get { return items.Count; }
		}

		public override Java.Lang.Object GetItem(int position)
		{
			return position;
		}

		public override long GetItemId(int position)
		{
			return position;
		}

		public override View GetView(int position, View convertView, ViewGroup parent)
		{
			var item = items[position];

			// When the list view hands back a recycled row, it is reused. Otherwise the cell
			// layout is inflated without attaching it to the parent, and the result is cast to
			// LinearLayout.
			View view = (convertView ?? context.LayoutInflater.Inflate(Resource.Layout.CumplimientoRutaCelda, parent, false)) as LinearLayout;

			//let's create a headline view
			var viewHeading = view.FindViewById(Resource.Id.cell_heading) as TextView;
			viewHeading.SetText(item.Heading.ToString(), TextView.BufferType.Normal);
			//headline goes in the heading

			//subheading view
			var viewSubHeading = view.FindViewById(Resource.Id.cell_subheading) as TextView;
			viewSubHeading.SetText(item.SubHeading.ToString(), TextView.BufferType.Normal);

			//icon
			var viewIcon = view.FindViewById<ImageView>(Resource.Id.cell_icon);
			// Each of these three statuses picks its own drawable, and the checks are independent
			// ifs.
			if (item.EstatusCumplimiento == EstatusCumplimientoRuta.Pendiente)
				viewIcon.SetImageResource(Resource.Drawable.iconbad);

			if (item.EstatusCumplimiento == EstatusCumplimientoRuta.Cumplido)
				viewIcon.SetImageResource(Resource.Drawable.clear);

			if (item.EstatusCumplimiento == EstatusCumplimientoRuta.Omitido)
				viewIcon.SetImageResource(Resource.Drawable.iconwarning);

			
			var viewClave = view.FindViewById<TextView>(Resource.Id.CveRutaFormato);
			// A null or empty key hides the view with Gone, so it takes no space. Both branches
			// set the visibility, because a recycled row may still carry the state from an earlier
			// item.
			if (string.IsNullOrEmpty(item.Clave))
				viewClave.Visibility = ViewStates.Gone;
			else {
				viewClave.Visibility = ViewStates.Visible;
				viewClave.Text = item.Clave;
			}

			var viewDescripcion = view.FindViewById<TextView>(Resource.Id.DescRutaFormato);
			if (string.IsNullOrEmpty(item.Descripcion))
				viewDescripcion.Visibility = ViewStates.Gone;
			else {
				viewDescripcion.Visibility = ViewStates.Visible;
				viewDescripcion.Text = item.Descripcion;
			}

			var fechaInicio = string.Empty;
			var fechaFin = string.Empty;
			var mostrarFechas = string.Empty;

			// A date on or before 1901/01/01, such as the default DateTime, counts as unset and is
			// left out.
			if (item.FechaVigenciaInicio > new DateTime(1901, 1, 1))
				fechaInicio = String.Format("Inicio: {0:yyyy/MM/dd}", item.FechaVigenciaInicio);

			if (item.FechaVigenciaFin > new DateTime(1901, 1, 1)) {
				fechaFin = String.Format("Fin: {0:yyyy/MM/dd}", item.FechaVigenciaFin);
				// The separator is added only when both dates are present, giving "Inicio:
				// yyyy/MM/dd | Fin: yyyy/MM/dd". With only an end date the text is "Fin:
				// yyyy/MM/dd", and with neither it is empty.
				if (!string.IsNullOrWhiteSpace(fechaInicio))
					fechaInicio += " | ";
			}

			mostrarFechas = fechaInicio + fechaFin;
			var viewFechas = view.FindViewById(Resource.Id.FechasRutaFormato) as TextView;
			viewFechas.Text = mostrarFechas;

			//Pintamos (verde y amarillo)
			view.SetBackgroundColor(item.colorCumplimientoView);
			viewSubHeading.SetTextColor(item.colorCumplimientoText);
			viewSubHeading.SetTextColor(item.colorCumplimientoText);

			return view;
		}

		/// <summary>
		/// Positions here are one-based, so position 1 returns the first item and position 0
		/// throws.
		/// </summary>
		public RouteElementTableItem GetItemAtPosition(int position)
		{
			return items[position - 1];
		}

		public class SectionDataRouteElement
		{
			/// <summary>
			/// Writes the integer value of estado into the Estatus of every item in Data. An empty
			/// list changes nothing.
			/// </summary>
			public void SetEstatus(Midazo.WMobile.Estado estado)
			{
				foreach (var item in this.Data) {
					item.Estatus = (int)estado;
				}
			}
			public string Title { get; set; }
			public string CellId { get; set; }
			public IList<RouteElementTableItem> Data { get; set; }

			/// <summary>
			/// Starts with an empty title and a new empty item list, so SetEstatus can run before
			/// any items are added.
			/// </summary>
			public SectionDataRouteElement(string cellId)
			{
				this.Title = string.Empty;
				this.CellId = cellId;
				this.Data = new List<RouteElementTableItem>();
			}
		}
	}
}
