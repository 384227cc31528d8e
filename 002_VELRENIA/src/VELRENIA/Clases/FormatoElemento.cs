/*
 * Holds one element of a form: its label, order, capture group, flow parent, catalog options and
 * display status. Formato reads IdAgrupacionCaptura, writes GrupoDisplay when it builds pages, and
 * changes status through SetEstatus when flow rules fire. Each new element starts Activa, with
 * both group fields at -1.
 */
using System.Collections.Generic;
using Midazo.Mobile.Clases;
using Midazo.Mobile.Business;
using VELRENIA.Clases.Formatos;
using VELRENIA.Data.Managers;

namespace VELRENIA.Clases
{
	public class FormatoElemento : BaseClase
	{
		int _Filtrado=0;
		int _IdCatalogoFiltro;

		string _Clave = string.Empty;
		int _idFormato;
		List<Comentario> _catalogoComentario = new List<Comentario>();
		int _IdFormatoElementoPadre;
		int _IdFormatoElementoPadreFlujo = 0;
		int _Orden;

		FormatoElementoFlags _flagsFormatoElemento;

		List<CatalogoElemento> _catalogoElementos = new List<CatalogoElemento> ();
		List<CatalogoElementoLearned> _catalogoElementosLearned = new List<CatalogoElementoLearned>();

		TipoCampo _tipoCampo;

		string _displayData = string.Empty;

		/// <summary>
		/// -1 is the value CreateDisplayGroups treats as no capture group, so such an element gets
		/// a page of its own.
		/// </summary>
		int _IdDisplayAgrupacion = -1;
		/// <summary>
		/// Stays -1 until CreateDisplayGroups assigns a number from 1 upward.
		/// </summary>
		int _IdGrupoDisplay = -1;

		/// <summary>
		/// Starts Activa, so an element is shown until a flow rule changes it.
		/// </summary>
		VELRENIA.Clases.Formatos.FormatoElementoEstatus _preguntaEstatus = FormatoElementoEstatus.Activa;
		string _ExpresionAutocalculado = string.Empty;
		int _idFormatoAsignado;
		double _Valor=0.0;

		string _AgrupacionNombre;

		public FormatoElemento (){
		}

		public List<Comentario> CatalogoComentario {
			get{ return _catalogoComentario; }
			set{ _catalogoComentario = value; }
		}

		public string AgrupacionNombre {
			get{ return _AgrupacionNombre; }
			set{ _AgrupacionNombre = value; }
		}

		public List<CatalogoElemento> CatalogoElementos {
			get{ return _catalogoElementos; }
			set{ _catalogoElementos = value; }
		}

		public List<CatalogoElementoLearned> CatalogoElementosLearned {
			get{ return _catalogoElementosLearned; }
			set{ _catalogoElementosLearned = value; }
		}

		public string Clave {
			get{ return _Clave; }
			set{ _Clave = value; }
		}



		/// <summary>
		/// GetCurrentPageElementos compares this label with the database copy to decide whether to
		/// swap the object.
		/// </summary>
		public string Etiqueta {
			get{ return _displayData; }
			set{ _displayData = value; }
		}

		public string ExpresionAutocalculado {
			get{ return _ExpresionAutocalculado; }
			set{ _ExpresionAutocalculado = value; }
		}

		public int Filtrado {
			get{ return _Filtrado; }
			set{ _Filtrado = value; }
		}

		public FormatoElementoFlags FlagsFormatoElemento {
			get{ return _flagsFormatoElemento; }
			set{ _flagsFormatoElemento = value; }
		}

		public Formatos.FormatoElementoEstatus FormatoElementoEstatus {
			get{ return _preguntaEstatus; }
			set{ _preguntaEstatus = value; }
		}

		public int GrupoDisplay {
			get{ return _IdGrupoDisplay; }
			set{ _IdGrupoDisplay = value; }
		}

		public int IdAgrupacionCaptura {
			get{ return _IdDisplayAgrupacion; }
			set{ _IdDisplayAgrupacion = value; }
		}

		public int IdCatalogoFiltro {
			get{ return _IdCatalogoFiltro; }
			set{ _IdCatalogoFiltro = value; }
		}

		public int IdFormato {
			get{ return this._idFormato; }
			set{ this._idFormato = value; }
		}

		public int IdFormatoElementoPadre {
			get{ return _IdFormatoElementoPadre; }
			set{ _IdFormatoElementoPadre = value; }
		}

		/// <summary>
		/// Zero by default; GetPreguntasDependientes follows this link to collect the elements that
		/// change along with this one.
		/// </summary>
		public int IdFormatoElementoPadreFlujo {
			get{ return _IdFormatoElementoPadreFlujo; }
			set{ _IdFormatoElementoPadreFlujo = value; }
		}

		/// <summary>
		/// SetElementos sorts on this, and page loads order their elements by it.
		/// </summary>
		public int Orden {
			get{ return _Orden; }
			set{ _Orden = value; }
		}

		public TipoCampo TipoCampo {
			get{ return _tipoCampo; }
			set{ _tipoCampo = value; }
		}

		public string ValorMinimo {
			get;
			set;
		}

		public string ValorMaximo {
			get;
			set;
		}


		/// <summary>
		/// Builds a new list on each call, with one ItemFiltrado for each catalog element.
		/// </summary>
		public List<ItemFiltrado> GetCatalogos(){
			List<ItemFiltrado> items = new List<ItemFiltrado> ();
			foreach (var z in this._catalogoElementos) {
				items.Add (new ItemFiltrado(z));
			}
			return items;
		}

		public override string ToString ()
		{
			return string.Format("Id {0} EstatusPregunta {1} IdFEPadreFlujo {2}",Id, FormatoElementoEstatus, IdFormatoElementoPadreFlujo);
		}

		/// <summary>
		/// Has the same effect as the FormatoElementoEstatus setter; Formato calls it when flow
		/// rules fire.
		/// </summary>
		internal void SetEstatus(VELRENIA.Clases.Formatos.FormatoElementoEstatus estatus){
			this._preguntaEstatus = estatus;
		}


		public double Valor {
			get{ return _Valor; }
			set{ _Valor = value; }
		}
			

		public int IdFormatoAsignado {
			get {
				return this._idFormatoAsignado;
			}
			set {
				_idFormatoAsignado = value;
			}
		}

	}
}
