/*
 * Supplies the rows of an Android list, one per form element, each showing the element's heading
 * and a text for its recorded value. GetView looks up the stored record for each element by its Id
 * and picks the value text and color from the element's field type. White text shows a value or an
 * explicit answer, and red text with the text_Vacio resource marks a record with nothing entered.
 * The nested section class groups items under a title and cell id and can set one status on all of
 * them.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

using Android.Content;
using Android.Graphics;
using Android.Runtime;
using Android.Views;
using Android.Widget;

using VELRENIA.Data.Managers;

using Midazo.Mobile.Controles;
using Midazo.Mobile.Business;

using VELRENIA.Clases;

using Midazo.WMobile;


namespace VELRENIA
{
	/// <summary>
	/// Binds the list passed to the constructor to a list view; the reference is kept, so changes
	/// the caller makes to that list show on the next redraw.
	/// </summary>
	public class FormatoElementoAdapter : BaseAdapter
	{
		/// <summary>
		/// Activity used to inflate row layouts and read string resources.
		/// </summary>
		FormatoElementoActivity context;
		
		public List<FormatoElementoTableItem> items;
		
		#region data
		IList<SectionDataFormatoElemento> _data;
		
		internal IList<SectionDataFormatoElemento> Data
		{
			get
			{
				return _data;
			}
		}
		#endregion
		
		public  FormatoElementoAdapter (FormatoElementoActivity context, List<FormatoElementoTableItem> lista):base()
		{
			items=lista;
			this.context=context;
		}
		/// <summary>
		/// Exactly one row per entry in items.
		/// </summary>
		public override int Count {
			get {
				return items.Count;
			}
		}

		public override Java.Lang.Object GetItem(int position)
		{
			
			return position;
			
		}

		public override long GetItemId(int position)
		{
			return position;
		}
		public SectionDataFormatoElemento sectionData;

		public override View GetView(int position, View convertView, ViewGroup parent)
		{
			var menuItem=items[position];
			View view = convertView;
			// A new row is inflated only when the list view has no recycled row to reuse; a
			// recycled row keeps its old color, and every branch of the switch below sets the
			// color again.
			if (convertView == null) 
			{
				view = context.LayoutInflater.Inflate(Resource.Layout.MetaTableSalidaRow, parent, false);
			}
			
			// The root of the row layout is used as a LinearLayout to find its two text views.
			LinearLayout itemViewDetail = view as LinearLayout;
			
			TextView tvTextTask = itemViewDetail.FindViewById(Resource.Id.textViewText) as TextView;
			
			tvTextTask.SetText(menuItem.Heading.ToString(), TextView.BufferType.Normal);
						
			FormatoElemento formatoElemento=menuItem.formatoInterno;
			
			// The record comes from the current data set held by the DataStore singleton, keyed by
			// the element's Id.
			RegistroDatosElemento registro = DataStore.Instance.CurrentRegistroDatos.GetRegistroDatos(formatoElemento.Id);
			
			TextView tvValue = itemViewDetail.FindViewById(Resource.Id.textViewValue) as TextView;
			switch (formatoElemento.TipoCampo)
			{
				case TipoCampo.Codigo:
				case TipoCampo.CodigoBarras:
				case TipoCampo.Numerico:
					// For numeric-like types, a non-zero number or any non-zero answer code counts
					// as entered; with both at zero the row shows red text_Vacio. If the answer
					// code is Vacio or SinDato, the word Vacio is shown in white instead of the
					// number.
					if (registro.ValorNumerico!=0 || registro.ValorRespuesta!=0)
					{
						if (registro.ValorRespuesta!=(int)ValorRespuesta.Vacio && registro.ValorRespuesta!=(int)ValorRespuesta.SinDato)
						{
							tvValue.SetText(registro.ValorNumerico.ToString(), TextView.BufferType.Normal);
							tvValue.SetTextColor(Color.White);
						}
						else
						{
							tvValue.SetText(ValorRespuesta.Vacio.ToString(), TextView.BufferType.Normal);
							tvValue.SetTextColor(Color.White);
						}
					}
					else
					{
						tvValue.SetText(context.Resources.GetString(Resource.String.text_Vacio), TextView.BufferType.Normal);
						tvValue.SetTextColor(Color.Red);
					}
					break;
				case TipoCampo.CodigoAlfabetico:
				case TipoCampo.Alfabetico:
				case TipoCampo.AlfaNumerico:
					// For text types, the row counts as entered when the string is not empty or
					// the answer code is anything but SinDato.
					if (registro.ValorString!=string.Empty || registro.ValorRespuesta!=(int)ValorRespuesta.SinDato)
					{
						if (registro.ValorRespuesta!=(int)ValorRespuesta.Vacio && registro.ValorRespuesta!=(int)ValorRespuesta.SinDato)
						{
							tvValue.SetText(registro.ValorString, TextView.BufferType.Normal);
							tvValue.SetTextColor(Color.White);
						}
						else
						{
							tvValue.SetText(ValorRespuesta.Vacio.ToString(), TextView.BufferType.Normal);
							tvValue.SetTextColor(Color.White);
						}
					}
					else
					{
						tvValue.SetText(context.Resources.GetString(Resource.String.text_Vacio), TextView.BufferType.Normal);
						tvValue.SetTextColor(Color.Red);
					}
					break;
					case TipoCampo.Fecha:
					// For dates, DefaultDatetime marks no value, and a real date is shown in short
					// date form.
					if (registro.ValorFecha!=Constantes.DefaultDatetime || registro.ValorRespuesta!=(int)ValorRespuesta.SinDato)
					{
						if (registro.ValorRespuesta!=(int)ValorRespuesta.Vacio && registro.ValorRespuesta!=(int)ValorRespuesta.SinDato)
						{
							String value = registro.ValorFecha.ToString();
							value = value.Substring(0, value.IndexOf(" "));
							tvValue.SetText(registro.ValorFecha.ToShortDateString(), TextView.BufferType.Normal);
							tvValue.SetTextColor(Color.White);
						}
						else
						{
							tvValue.SetText(ValorRespuesta.Vacio.ToString(), TextView.BufferType.Normal);
							tvValue.SetTextColor(Color.White);
						}
					}
					else
					{
						tvValue.SetText(context.Resources.GetString(Resource.String.text_Vacio), TextView.BufferType.Normal);
						tvValue.SetTextColor(Color.Red);
					}
					break;
					case TipoCampo.Hora:
					// For times, the text shown is the part of ValorFecha.ToString() from its
					// first space on, which is the time portion with its leading space.
					if (registro.ValorFecha!=Constantes.DefaultDatetime || registro.ValorRespuesta!=(int)ValorRespuesta.SinDato)
					{
						if (registro.ValorRespuesta!=(int)ValorRespuesta.Vacio && registro.ValorRespuesta!=(int)ValorRespuesta.SinDato)
						{
							String value = registro.ValorFecha.ToString();
							value = value.Substring(value.IndexOf(" "));
							tvValue.SetText(value, TextView.BufferType.Normal);
							tvValue.SetTextColor(Color.White);
						}
						else
						{
							tvValue.SetText(ValorRespuesta.Vacio.ToString(), TextView.BufferType.Normal);
							tvValue.SetTextColor(Color.White);
						}
					}
					else
					{
						tvValue.SetText(context.Resources.GetString(Resource.String.text_Vacio), TextView.BufferType.Normal);
						tvValue.SetTextColor(Color.Red);
					}
					break;
					case TipoCampo.Lista:
					// For lists, a record with catalog answers shows the Texto of the first
					// catalog element returned for the id held in ValorRespuesta. A new manager is
					// created each time a row is drawn.
					if (registro.RespuestaCatalogos.Count > 0)
					{
						var catalogoManager = new CatalogoElementosManager(ConnectionStringManager.GetConnectionString());
						var valores = catalogoManager.GetCatalogoElementos(new List<int> { registro.ValorRespuesta });
						tvValue.SetText(valores.ElementAt(0).Texto, TextView.BufferType.Normal);
						tvValue.SetTextColor(Color.White);
					}
					else
					{
						tvValue.SetText(context.Resources.GetString(Resource.String.text_Vacio), TextView.BufferType.Normal);
						tvValue.SetTextColor(Color.Red);
					}
					break;
					case TipoCampo.Imagen:
					// Any attached file counts as a captured image.
					if (registro.Archivos.Count>0)
					{
						tvValue.SetText(context.Resources.GetString(Resource.String.text_Capturado), TextView.BufferType.Normal);
						tvValue.SetTextColor(Color.White);
					}
					else
					{
						tvValue.SetText(context.Resources.GetString(Resource.String.text_Vacio), TextView.BufferType.Normal);
						tvValue.SetTextColor(Color.Red);
					}
					break;
					case TipoCampo.Firma:
					// Same rule as images, with the signature text.
					if (registro.Archivos.Count>0)
					{
						tvValue.SetText(context.Resources.GetString(Resource.String.text_CapturadaFirma), TextView.BufferType.Normal);
						tvValue.SetTextColor(Color.White);
					}
					else
					{
						tvValue.SetText(context.Resources.GetString(Resource.String.text_Vacio), TextView.BufferType.Normal);
						tvValue.SetTextColor(Color.Red);
					}
					break;	
				case TipoCampo.ListaOpcional:
				case TipoCampo.OpcionMultiple:
					// Any answer code other than SinDato is cast to ValorRespuesta; Vacio, No and
					// Si show their enum names, and the white color is set after the inner switch.
					if (registro.ValorRespuesta!=(int)ValorRespuesta.SinDato)
					{
						var valRespuesta = (ValorRespuesta)registro.ValorRespuesta;
						
						switch (valRespuesta)
						{
							case ValorRespuesta.Vacio:
							tvValue.SetText(ValorRespuesta.Vacio.ToString(), TextView.BufferType.Normal);
							break;
							case ValorRespuesta.No:
							tvValue.SetText(ValorRespuesta.No.ToString(), TextView.BufferType.Normal);
							break;
							case ValorRespuesta.Si:
							tvValue.SetText(ValorRespuesta.Si.ToString(), TextView.BufferType.Normal);
							break;
						}
						tvValue.SetTextColor(Color.White);
					}
					else
					{
						tvValue.SetText(context.Resources.GetString(Resource.String.text_Vacio), TextView.BufferType.Normal);
						tvValue.SetTextColor(Color.Red);
					}
					break;
				// Any field type not listed above is shown as empty in red.
				default:
					tvValue.SetText(context.Resources.GetString(Resource.String.text_Vacio), TextView.BufferType.Normal);
					tvValue.SetTextColor(Color.Red);
					break;
			}
			return view;
		}

		/// <summary>
		/// Position p above zero maps to items[p - 1], and zero maps to items[0]; for example,
		/// position 3 returns items[2].
		/// </summary>
		public FormatoElementoTableItem GetItemAtPosition(int position) {
			if (position > 0)
				return items[position - 1];
			else
				return items[0];
		}
		#region nested type
		public class SectionDataFormatoElemento
		{
			
			/// <summary>
			/// Writes the integer value of the given state into Estatus on every item in Data.
			/// </summary>
			public void SetEstatus(Estado estado)
			{
				foreach (var item in Data)
				{
					item.Estatus=(int)estado;	
				}
			}
			public string Title { get; set; }
			public string CellId { get; set; }

			public IList<FormatoElementoTableItem> Data { get; set; }

			/// <summary>
			/// Title starts empty and Data starts as an empty list, so SetEstatus can loop before
			/// any item is added.
			/// </summary>
			public SectionDataFormatoElemento (string cellId)
			{
				Title=string.Empty;
				CellId = cellId;

				Data = new List<FormatoElementoTableItem> ();
			}
		}
		#endregion
	}
}
