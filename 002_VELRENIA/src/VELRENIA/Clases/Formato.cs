/*
 * Keeps a form's elements and moves through them page by page, switching elements on or off as
 * answers come in. SetElementos sorts the elements by Orden, numbers their display groups with
 * CreateDisplayGroups and stores the distinct numbers in paginas. idxPagina indexes paginas, and
 * SetInicio, Next and Back load that page's active elements into CurrentElementos. A second
 * cursor, currentIndex, walks elementos by capture group through
 * GetInitial/Next/BackGrupoElementos. NotificaRespuesta matches an answer against the rules in
 * dictFlujo and changes element status, which changes what later page loads return, since those
 * keep only Activa elements.
 */
using System;
using System.Collections.Generic;
using Android.Util;
using System.Linq;
using VELRENIA.Clases.Formatos;
using VELRENIA.Data.Managers;
using Midazo.Mobile.Business;
using Midazo.Mobile.Clases;

namespace VELRENIA.Clases
{
	public class Formato : BaseClase
	{
		/// <summary>
		/// Holds a capture-group id (IdAgrupacionCaptura), not a GrupoDisplay number;
		/// GetGrupoElementos filters on it.
		/// </summary>
		int _currentDisplayGroup;
		int _flags;
		int _CurrentDisplayGroupIndex;
		int _maxNumGrupos;

		string _Descripcion = string.Empty;
		List<int> _gruposDisplay = new List<int> ();

		string _Nombre = string.Empty;

		/// <summary>
		/// Position in the sorted elementos for the group-based cursor; GetCurrentElementos indexes
		/// elementos with it directly, so it must stay in range.
		/// </summary>
		public int currentIndex = 0;
		private int currentOrden=0;

		/// <summary>
		/// Index into paginas, not a GrupoDisplay value; CanBack and CanNext keep it between 0 and
		/// paginas.Count - 1.
		/// </summary>
		public int idxPagina = 0;

		private List<FormatoElemento> currentElementos = new List<FormatoElemento> ();


		//los elementos correspondientes al formato
		public List<FormatoElementoFlujo> dictFlujo = new List<FormatoElementoFlujo>();

		private List<FormatoElemento> elementos = new List<FormatoElemento> ();

		/// <summary>
		/// Distinct GrupoDisplay numbers in Orden sequence, e.g. [1, 2, 3, 4, 5], rebuilt by
		/// SetElementos.
		/// </summary>
		public List<int> paginas = new List<int> ();

		public Formato ()
		{
		}

		public List<FormatoElemento> CurrentElementos{
			get{ return this.currentElementos; }
			set{ currentElementos = value; }
		}

		public int GetPaginaIdx(){
			return this.idxPagina;
		}

		public string Clave{
			get;set;
		}

		public string Descripcion {
			get{ return _Descripcion; }
			set{ _Descripcion = value; }
		}

		public List<FormatoElemento> Elementos {
			get{ return elementos; }
		}

		public int Flags {
			get{ return _flags; }
			set{ _flags = value; }
		}

		public DateTime FechaVigenciaInicio {
			get;
			set;
		}

		public DateTime FechaVigenciaFin {
			get;
			set;
		}

		public string Nombre {
			get{ return _Nombre; }
			set{ _Nombre = value; }
		}

		public void AddNewCatalogoElementoLearned(CatalogoElementoLearned item){
			// The item's IdFormatoElemento must match an element loaded through SetElementos.
			var pregunta = elementos.FirstOrDefault (p => p.Id == item.IdFormatoElemento);
			pregunta.CatalogoElementosLearned.Add (item);
		}

		/// <summary>
		/// Steps idxPagina back one page at a time, skipping pages with no active elements, and
		/// stops at the first non-empty one; if every earlier page is empty, idxPagina ends at 0
		/// and CurrentElementos keeps its old value.
		/// </summary>
		public void Back(int formId){
			while (CanBack ()) {
				idxPagina--;
				List<FormatoElemento> obtainedList = GetCurrentPageElementos (formId);
				if (obtainedList.Count () != 0) {
					currentElementos = obtainedList;
					break;
				}
			}
		}

		/// <summary>
		/// Numbers elements from 1 in list order: each ungrouped element (-1) gets its own number
		/// and a run of adjacent elements with the same capture group shares one. For ids [-1, 5,
		/// 5, -1, 7, 5] the numbers are [1, 2, 2, 3, 4, 5], so a group that reappears later gets a
		/// new number. The same list instance is changed and returned.
		/// </summary>
		public static List<FormatoElemento> CreateDisplayGroups(List<FormatoElemento> lista){
			List<FormatoElemento> _lista = lista;


			int displayGroupCounter = 0;
			///Lógica de solo tener un botón para el grupo de pregunttas
			int groupBuffer = -1;
			foreach (var pregunta in lista) {
				if (pregunta.IdAgrupacionCaptura == -1) {
					displayGroupCounter++;
					groupBuffer = -1;
					pregunta.GrupoDisplay = displayGroupCounter;
				} else if (groupBuffer == -1) {
					displayGroupCounter++;
					groupBuffer = pregunta.IdAgrupacionCaptura;
					pregunta.GrupoDisplay = displayGroupCounter;
				} else if (groupBuffer == pregunta.IdAgrupacionCaptura) {
					pregunta.GrupoDisplay = displayGroupCounter;
				} else {
					displayGroupCounter++;
					groupBuffer = pregunta.IdAgrupacionCaptura;
					pregunta.GrupoDisplay = displayGroupCounter;
				} 
			}

			return _lista;
				
		}

		/// <summary>
		/// Returns an empty list at index 0; otherwise moves to the previous element and then back
		/// to what should be the first element of its group.
		/// </summary>
		public List<FormatoElemento> GetBackGrupoElementos(){
			List<FormatoElemento> lista = new List<FormatoElemento>();

			if (currentIndex > 0) {
				currentIndex--;
				// The offset is minus (group size - 1), where the size counts every element with
				// that capture-group id. For groups [-1, 3, 3, 3, -1] and currentIndex 4, the
				// index goes to 3, the group has 3 elements, and it lands on 1. It lands on the
				// group's start only when the group is contiguous.
				currentIndex += CalculaIndexEdge (currentIndex, WizardMovement.Backward);
				currentOrden = elementos [currentIndex].Orden;
				_currentDisplayGroup = elementos [currentIndex].IdAgrupacionCaptura;
				lista = GetCurrentElementos ();

			}


			return lista;
		}

		/// <summary>
		/// An ungrouped element is returned alone; otherwise every element with its capture-group
		/// id is returned, whatever its status or position.
		/// </summary>
		public List<FormatoElemento> GetCurrentElementos (){
			List<FormatoElemento> lista = new List<FormatoElemento> ();

			var formato = elementos [currentIndex];
			if (formato.IdAgrupacionCaptura == -1) {
				lista.Add (formato);
			} else {
				_currentDisplayGroup = formato.IdAgrupacionCaptura;
				lista = GetGrupoElementos ();
			}
			return lista;
		}

		/// <summary>
		/// Gets the elementos activos.
		/// </summary>
		/// <returns>The elementos activos.</returns>
		public List<FormatoElemento>GetElementosActivos(){
			return elementos.Where (p => p.FormatoElementoEstatus == FormatoElementoEstatus.Activa).ToList ();
		}

		public FormatoElemento  GetFormatoElemento (int idFormatoElemento){
			// Returns null when no element has that id.
			return this.elementos.Where (z => z.Id == idFormatoElemento).FirstOrDefault ();
		}

		public List<FormatoElemento> GetGrupoElementos(){
			// Right after SetElementos, _currentDisplayGroup is 0, so this matches elements whose
			// IdAgrupacionCaptura is 0.
			IEnumerable<FormatoElemento> query = elementos.Where (elemento => elemento.IdAgrupacionCaptura == _currentDisplayGroup);

			return query.ToList ();
		}

		public List<FormatoElemento> GetInitialGrupoElementos(){
			List<FormatoElemento> lista = new List<FormatoElemento>();

			// Returns an empty list when currentIndex is past the end, including when elementos is
			// empty.
			if (currentIndex <= elementos.Count - 1) {
				currentOrden = elementos [currentIndex].Orden;
				_currentDisplayGroup = elementos [currentIndex].IdAgrupacionCaptura;
				lista = GetCurrentElementos ();
			}
			return lista;
		}

		/// <summary>
		/// Skips to the last element of the current contiguous run, then steps one further and
		/// returns that element's group. For groups [-1, 3, 3, -1] with currentIndex 1, it moves to
		/// 3. With nothing after the run, it returns empty and currentIndex stays put. elementos
		/// must not be empty, because currentIndex is read first.
		/// </summary>
		public List<FormatoElemento> GetNextGrupoElementos(){
			List<FormatoElemento> lista = new List<FormatoElemento>();
			int indexBuffer = currentIndex;
			int grupoActual = elementos [currentIndex].IdAgrupacionCaptura;
			while (grupoActual != -1 && indexBuffer < elementos.Count - 1 && elementos [indexBuffer + 1].IdAgrupacionCaptura == grupoActual) {
				indexBuffer++;
			}

			if (indexBuffer < elementos.Count - 1) { //ya termina la iteración 
				indexBuffer++;
				currentIndex = indexBuffer;
				currentOrden = elementos [currentIndex].Orden;
				_currentDisplayGroup = elementos [currentIndex].IdAgrupacionCaptura;
				lista = GetCurrentElementos ();

				// Only this cursor method drops elements that are not Activa.
				lista = lista.Where (z => z.FormatoElementoEstatus == FormatoElementoEstatus.Activa).ToList();			
			}
			return lista;
		}

		/// <summary>
		/// With zero or one page the result is Unica; otherwise it is Inicial at idxPagina 0, Final
		/// at the last index, and Intermedia between them.
		/// </summary>
		public Pagina GetPagina(){
			Pagina res = Pagina.Inicial;
			if (paginas.Count > 1) {
				if (CanBack ()) {
					if (CanNext ()) {
						res = Pagina.Intermedia;
					} else {
						res = Pagina.Final;
					}
				} else {
					res = Pagina.Inicial;
				}
			} else {
				res = Pagina.Unica;
			}

			return res;
		}

		/// <summary>
		/// Builds one entry per page: Id is the GrupoDisplay number, and Nombre comes from
		/// capture-group records loaded from the database for every distinct IdAgrupacionCaptura. A
		/// page with no elements is named "Sin titulo".
		/// </summary>
		public List<AgrupacionCapturaDS> GetPaginas(){
			List<AgrupacionCapturaDS> paginasInfo = new List<AgrupacionCapturaDS> ();
			var manager = new FormatoAgrupacionCapturaManager (ConnectionStringManager.GetConnectionString ());
			var idAgrupacionCaptura = elementos.Select (z => z.IdAgrupacionCaptura).Distinct ().ToList();
			var info = manager.Load (idAgrupacionCaptura).ToList();
			foreach(var pagina in paginas){

				var seleeccion = elementos.Where (z => z.GrupoDisplay == pagina).ToList();
				if (seleeccion != null) {

					if (seleeccion.Count > 0) {
						// The name comes from the page's first element; if no loaded record has
						// that id, for example for an ungrouped element, the name stays empty.
						var paginaInfoSeleccion = info.Where (z => z.Id == seleeccion [0].IdAgrupacionCaptura).ToList ();
						string nombreAgrupacion = string.Empty;
						if (paginaInfoSeleccion != null) {
							if (paginaInfoSeleccion.Count > 0) {
								if (paginaInfoSeleccion [0] != null) {
									nombreAgrupacion = paginaInfoSeleccion [0].Nombre;
								}
							}
						}

						paginasInfo.Add (new AgrupacionCapturaDS {
							Id = pagina,
							Nombre = nombreAgrupacion
						});
					} else {
						paginasInfo.Add (new AgrupacionCapturaDS {
							Id = pagina,
							Nombre = "Sin titulo"
						});
					}
				
				}
			}

			return paginasInfo;
		}

			

		/// <summary>
		/// Next this instance.
		/// </summary>
		public void Next(int formId){
			// Mirrors Back: advances past pages with no active elements. If every later page is
			// empty, idxPagina ends on the last page and CurrentElementos keeps its old value.
			while (CanNext ()) {
				idxPagina++;
				List<FormatoElemento> obtainedList = GetCurrentPageElementos (formId);
				if (obtainedList.Count () != 0) {
					currentElementos = obtainedList;
					break;
				}
			}
		}
			

		public void NotificaRespuesta(RegistroDatosElemento respuesta){
			List<int> opcionesId = respuesta.IdsRespuesta.ToList ();
			// A rule matches when its IdRespuesta is in IdsRespuesta or equals RespuestaInt, and
			// it must belong to the answered element.
			opcionesId.Add (respuesta.RespuestaInt);
			List<FormatoElementoFlujo> seleccion = new List<FormatoElementoFlujo> ();
			seleccion = dictFlujo.Where(p => opcionesId.Contains(p.IdRespuesta) && p.IdFormatoElemento==respuesta.IdFormatoElemento).ToList();
			global::Android.Util.Log.Info ("DEBUGFLUJO", "--------------INICIO----------------");
			global::Android.Util.Log.Info ("DEBUGFLUJO", "Respuesta IdFormatoElemento: " + respuesta.IdFormatoElemento);
			global::Android.Util.Log.Info ("DEBUGFLUJO", "Flujos encontrados: " + seleccion.Count());
			RealizarAcciones (seleccion);
			global::Android.Util.Log.Info ("DEBUGFLUJO", "----------------FIN-----------------");

		}

		/// <summary>
		/// Sets the elementos.
		/// </summary>
		/// <param name="elementos">Elementos.</param>
		public void SetElementos(List<FormatoElemento> elementos){
			// Sorting first makes CreateDisplayGroups number the pages in Orden sequence.
			List<FormatoElemento> elementosOrdered = elementos.OrderBy (p => p.Orden).ToList ();
			this.elementos = elementosOrdered;

			// On an empty list, elementos becomes empty but paginas and both cursors keep their
			// previous values; idxPagina is not reset here even for a non-empty list, which
			// ResetIndex handles.
			if (elementos.Count > 0) {
				currentOrden = elementos.FirstOrDefault().Orden;
				currentIndex = 0;
				_currentDisplayGroup = 0;

				List<int> pagination = GetKeys (elementos);
				this.elementos = CreateDisplayGroups (this.elementos);
				paginas = this.elementos.Select (z => z.GrupoDisplay).Distinct ().ToList ();
			}
		}

		public void SetFlujo(IList<FormatoElementoFlujo> flujo){
			// Copies the rules into a new list, so later changes to the caller's collection are
			// not seen.
			dictFlujo = flujo.ToList ();


		}

		/// <summary>
		/// Loads the page at the current idxPagina, not always the first; with no pages nothing
		/// changes.
		/// </summary>
		public void SetInicio(int formId){
			if (this.paginas != null) {
				if (this.paginas.Count > 0) {
					currentElementos = GetCurrentPageElementos (formId);
				}
			}
		}

		/// <summary>
		/// The result comes from the currentIndex field, read through GetCurrentElementos, not from
		/// the argument. A group of 3 gives -2 for Backward and +2 for Forward; an ungrouped
		/// element gives 0.
		/// </summary>
		private int CalculaIndexEdge(int currentIndex, WizardMovement movement) {
			int _temp = GetCurrentElementos ().Count () - 1;


			int _res = 0;

			switch (movement) {
			case WizardMovement.Backward:
				_res -= _temp;
				break;
			case WizardMovement.Forward:
				_res += _temp;
				break;
			default:
				break;
			}
			
			return _res;
		}

		/// <summary>
		/// Determines whether this instance can back.
		/// </summary>
		/// <returns><c>true</c> if this instance can back; otherwise, <c>false</c>.</returns>
		private bool CanBack(){
			return (idxPagina > 0);
		}

		/// <summary>
		/// Determines whether this instance can next.
		/// </summary>
		/// <returns><c>true</c> if this instance can next; otherwise, <c>false</c>.</returns>
		private bool CanNext(){
			// With an empty paginas the bound is -1, so this is false.
			return (idxPagina < paginas.Count - 1);
		}
			

		/// <summary>
		/// Gets the current page elementos.
		/// </summary>
		/// <returns>The current page elementos.</returns>
		private List<FormatoElemento> GetCurrentPageElementos(int formId){
			int pagina = this.paginas[idxPagina];
			List<FormatoElemento> elementosPagina = elementos.Where (z => z.GrupoDisplay==pagina && z.FormatoElementoEstatus==FormatoElementoEstatus.Activa).OrderBy(p=>p.Orden).ToList();
			if (formId != 0) {
				var formManager = new FormatoElementoManager (ConnectionStringManager.GetConnectionString ());
				var etiquetasBD = formManager.LoadByFormatoId (formId);
				//Seccion de detección de cambio de etiqueta.
				var etiquetasqueva = etiquetasBD.Where (formOb => elementosPagina.Any (formTerm => formOb.Id == formTerm.Id)).ToList ();
				Console.WriteLine (etiquetasqueva);

				for (int i = 0; i < elementosPagina.Count; i++) {

					var etiquetaNueva = etiquetasqueva.Where (z => z.Id == elementosPagina [i].Id).FirstOrDefault ();

					if (!etiquetaNueva.Etiqueta.Equals (elementosPagina [i].Etiqueta)) {
						// Only the returned list gets the loaded object; elementos keeps the
						// earlier instance, which is the one NotificaRespuesta later changes.
						elementosPagina [i] = etiquetaNueva;
					}
				}


			}
			return elementosPagina;

		}
		/// <summary>
		/// Returns distinct capture-group ids in ascending order. Because the buffer starts at -1,
		/// the id -1 is never added: [5, -1, 3, -1] sorts to [-1, -1, 3, 5] and yields [3, 5].
		/// </summary>
		private List<int> GetKeys(List<FormatoElemento> elementos){
			var query = elementos.OrderBy (z => z.IdAgrupacionCaptura);
			var ids = new List<int> ();
			var idbuffer = -1;
			foreach (var e in query) {
				if (idbuffer != e.IdAgrupacionCaptura) {
					idbuffer = e.IdAgrupacionCaptura;
					ids.Add (e.IdAgrupacionCaptura);
				}
			}
			return ids;
		}

		/// <summary>
		/// Each element is changed only by rules that target it through IdFormatoElementoAccion;
		/// elements with no matching rule keep their status. If both Activar and Nada rules match,
		/// Activar wins. The element and all of its dependents get the same status.
		/// </summary>
		private void RealizarAcciones(List<FormatoElementoFlujo> seleccion){
			foreach (var pregunta in elementos) {
				var dependientes = GetPreguntasDependientes (pregunta);
				global::Android.Util.Log.Info ("DEBUGFLUJO", "Pregunta: " + pregunta.Etiqueta + " tiene dependientes: " + dependientes.Count.ToString());
				var flujospreg = new List<FormatoElementoFlujo> ();
				flujospreg = seleccion.Where (z => z.IdFormatoElementoAccion == pregunta.Id).ToList();
				global::Android.Util.Log.Info ("DEBUGFLUJO", "FlujosEncontrados: " + flujospreg.Count);
				if (flujospreg.Count > 0) {
					var activar = flujospreg.Count (z => z.Accion == Accion.Activar);
					global::Android.Util.Log.Info ("DEBUGFLUJO", "PreguntasActivar: " + activar);
					var desactivar = flujospreg.Count (z => z.Accion == Accion.Nada);
					global::Android.Util.Log.Info ("DEBUGFLUJO", "PreguntasDesactivar: " + desactivar);
					if (activar > 0) {
						GeneraAccionV2 (pregunta, Accion.Activar);
						GeneraAccionV2 (dependientes, Accion.Activar);
					} else if (desactivar > 0) {
						GeneraAccionV2(pregunta, Accion.Nada);
						GeneraAccionV2 (dependientes, Accion.Nada);
					}
				}
			}
		}

		/// <summary>
		/// Depth-first: adds each direct child (IdFormatoElementoPadreFlujo equal to this id), then
		/// that child's own dependents. Parent links must not form a cycle, because nothing records
		/// which elements were already visited.
		/// </summary>
		internal List<FormatoElemento> GetPreguntasDependientes(FormatoElemento pregunta){
			var seleccion = elementos.Where (p => p.IdFormatoElementoPadreFlujo == pregunta.Id).ToList();
			var returnList = new List<FormatoElemento> ();
			foreach (var preg in seleccion) {
				returnList.Add (preg);
				returnList.AddRange (GetPreguntasDependientes (preg));
			}
			return returnList;
		}

		/// <summary>
		/// Resets both cursors but leaves CurrentElementos as it was; SetInicio reloads the first
		/// page.
		/// </summary>
		public void ResetIndex(){
			currentIndex = 0;
			idxPagina = 0;
		}
		private static void GeneraAccion(FormatoElemento pregunta, FormatoElementoFlujo accionFlujo){
			pregunta.SetEstatus ((FormatoElementoEstatus)accionFlujo.Accion);
		}
		private static void GeneraAccion(IList<FormatoElemento> pregunta, FormatoElementoFlujo accionFlujo){
			foreach (FormatoElemento z in pregunta) {
				z.SetEstatus ((FormatoElementoEstatus)accionFlujo.Accion);
			}
		}
		/// <summary>
		/// The cast maps Accion to FormatoElementoEstatus by numeric value, so both enums must
		/// share their values.
		/// </summary>
		private static void GeneraAccionV2(FormatoElemento pregunta, Accion accionFlujo){
			pregunta.SetEstatus ((FormatoElementoEstatus)accionFlujo);
		}
		private static void GeneraAccionV2(IList<FormatoElemento> pregunta, Accion accionFlujo){
			foreach (FormatoElemento z in pregunta) {
				z.SetEstatus ((FormatoElementoEstatus)accionFlujo);
			}
		}
		/// <summary>
		/// An element with Filtrado 0 gets the enum's zero value; any other Filtrado makes it
		/// Activa.
		/// </summary>
		private static void GeneraAccionSinFlujoV3(IList<FormatoElemento> pregunta){
			foreach (FormatoElemento z in pregunta) {
				if (z.Filtrado == 0) {
					z.SetEstatus (default(FormatoElementoEstatus));
				} else {
					z.SetEstatus (FormatoElementoEstatus.Activa);
				}
			}
		}
	}
}
