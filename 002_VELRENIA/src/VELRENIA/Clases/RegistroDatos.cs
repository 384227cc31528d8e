using System;
using System.Collections.Generic;
using System.Linq;
using VELRENIA.Clases.Rutas;

namespace VELRENIA.Clases
{
	/// <summary>
	/// Representa un registro de datos hecho a un formato.
	/// </summary>
	public class RegistroDatos : BaseClase
	{
		/// <summary>
		/// Id de RutaElementoFormato
		/// </summary>
		private int _IdRutaElementoFormato;
		#region Propiedades

		/// <summary>
		/// Fecha de Inicio de Registro.
		/// </summary>
		private DateTime _fechaInicio = Constantes.DefaultDatetime;
		/// <summary>
		/// Fecha de Fin de Registro.
		/// </summary>
		private DateTime _fechaFin = Constantes.DefaultDatetime;
		
		
		/// <summary>
		/// Diccionario para acceder por llave a los elementos
		/// </summary>
		private Dictionary<int, RegistroDatosElemento> dElementos = new Dictionary<int, RegistroDatosElemento>();
		
		/// <summary>
		/// Colección de Elementos otenidos del Registro
		/// </summary>
		private List<RegistroDatosElemento> elementos = new List<RegistroDatosElemento>();
		
		/// <summary>
		/// Fecha de Creación del Registro
		/// </summary>
		private DateTime _fechaCreacion = Constantes.DefaultDatetime;
		/// <summary>
		/// Representa el formato al que pertenece el registro
		/// </summary>
		private int _IdFormato = -1;
		/// <summary>
		/// Representa un identificador de la instancia de la clase.
		/// </summary>
		private Guid uniqueId = Guid.Empty;
		/// <summary>
		/// Representa la id de un mensaje indicando que está listo para enviarse 
		/// o ya contiene la información de un mensaje que se pueda desplegar.
		/// </summary>
		private int _idMensaje;
		/// <summary>
		/// Id del Mensaje Destino.
		/// </summary>
		private int _idEstadoMensaje;
		/// <summary>
		/// Id de la estructura de formato/rutaElemento en el dispositivo.
		/// </summary>
		private int _idFormatoElemento;
		/// <summary>
		/// Ruta/Elemento en que se hizo el registro y usuario que lo hizo.
		/// </summary>
		private int _idRutaElemento = -1;
		/// <summary>
		/// -1 means no user has been set.
		/// </summary>
		private int _IdUsuario = -1;
		/// <summary>
		/// Posición del registro.
		/// </summary>
		private RegistroGps _registroGPS = new RegistroGps();
		private int _serverId = -1;

		#endregion

		/// <summary>
		/// Each new instance gets a fresh UniqueId. Loaded records must overwrite it through
		/// UniqueId or SetUniqueId to keep their identity.
		/// </summary>
		public RegistroDatos()
		{
			uniqueId = Guid.NewGuid();
		}

		#region Propiedades

		/// <summary>
		/// Fecha de Inicio de Registro.
		/// </summary>
		public DateTime FechaInicio
		{
			get { return _fechaInicio; }
			set { _fechaInicio = value; }
		}

		/// <summary>
		/// Fecha de Fin de Registro.
		/// </summary>
		public DateTime FechaFin
		{
			get { return _fechaFin; }
			set { _fechaFin = value; }
		}


		/// <summary>
		/// Colección de Elementos otenidos del Registro
		/// </summary>
		/// <returns></returns>
		public List<RegistroDatosElemento> Elementos
		{
			get { return elementos; }
			// Assigning the same list instance is a no-op. Any other list replaces the current one
			// without copying it.
			set
			{
				if (elementos == value) return;
				elementos = value;
			}
		}

		public DateTime FechaCreacion
		{
			get { return _fechaCreacion; }
			set
			{
				if (_fechaCreacion == value) return;
				_fechaCreacion = value;
			}
		}

		public int IdFormatoElemento
		{
			get { return _idFormatoElemento; }
			set { _idFormatoElemento = value; }
		}

		public int IdFormato
		{
			get { return _IdFormato; }
			set
			{
				if (_IdFormato == value) return;
				_IdFormato = value;
			}
		}

		/// <summary>
		/// Representa el Id en que se hizo el registro
		/// </summary>
		public int IdRutaElemento
		{
			get { return _idRutaElemento; }
			set { _idRutaElemento = value; }
		}


		public int IdMensaje
		{
			get { return _idMensaje; }
			set { _idMensaje = value; }
		}


		public int IdEstadoMensaje
		{
			get { return _idEstadoMensaje; }
			set { _idEstadoMensaje = value; }
		}


		public int IdRutaElementoFormato
		{
			get { return _IdRutaElementoFormato; }
			set { _IdRutaElementoFormato = value; }
		}

		/// <summary>
		/// Id de la persona que hizo el registro
		/// </summary>
		public int IdUsuario
		{
			get { return _IdUsuario; }
			set { _IdUsuario = value; }
		}

		/// <summary>
		/// Posición del registro.
		/// </summary>
		/// <returns></returns>
		public RegistroGps RegistroGPS
		{
			get { return _registroGPS; }
			set { _registroGPS = value; }
		}

		public int ServerId
		{
			get { return _serverId; }
			set { _serverId = value; }
		}

		/// <summary>
		/// Identificador único de una instancia de un registro.
		/// Para buscarlo directamente y no con un for.
		/// </summary>
		/// <returns></returns>
		public Guid UniqueId
		{
			get { return uniqueId; }
			set { uniqueId = value; }
		}

		public RutaElementoFormato RutaElementoFormato { get; set; }

		/// <summary>
		/// Never returns null. If no answer matches the element, a new blank RegistroDatosElemento
		/// is returned, and it is not added to Elementos.
		/// </summary>
		public RegistroDatosElemento GetRegistroDatos(int idFormatoElemento)
		{
			RegistroDatosElemento res = new RegistroDatosElemento();
			res = Elementos.Where(p => p.IdFormatoElemento == idFormatoElemento).FirstOrDefault();
			return res == null ? new RegistroDatosElemento() : res;
		}

		public void SetElementos(List<RegistroDatosElemento> elementos)
		{
			this.elementos = elementos;
		}

		/// <summary>
		/// Pushes the id down to every answer before setting its own Id, so children and parent
		/// always carry the same id.
		/// </summary>
		public void SetId(int idRegistroDatos)
		{
			foreach(RegistroDatosElemento elemento in elementos)
			{
				elemento.IdRegistroDatos = idRegistroDatos;
			}
			Id = idRegistroDatos;
		}
		/// <summary>
		/// Actualiza el contenido de la pregunta
		/// </summary>
		/// <param name="item"></param>
		public void UpdateRegistroDatos(RegistroDatosElemento item)
		{
			int idx = elementos.FindIndex(p => p.IdFormatoElemento == item.IdFormatoElemento);
			if (idx != -1)
			{
				RegistroDatosElemento objBuscado = elementos[idx];
				objBuscado.RegistroGPS = item.RegistroGPS;
				objBuscado.RespuestaCatalogos = item.RespuestaCatalogos;
				objBuscado.IdRegistroDatos = item.IdRegistroDatos;
				objBuscado.IdFormatoElemento = item.IdFormatoElemento;
				objBuscado.Estatus = item.Estatus;
				objBuscado.ValorFecha = item.ValorFecha;
				objBuscado.ValorNumerico = item.ValorNumerico;
				objBuscado.ValorRespuesta = item.ValorRespuesta;
				objBuscado.ValorString = item.ValorString;
				objBuscado.Archivos = item.Archivos;
			}
			else
			{
				elementos.Add(item);
			}
		}

		/// <summary>
		/// Modifies the record: answers whose element is not active in the format are removed
		/// before counting. The record is finished only when the counts match. Duplicate answers
		/// for one element can make the counts match even when an element has no answer.
		/// </summary>
		public bool ValidaTerminado(Formato formato)
		{

			List<FormatoElemento> elementosFormato = formato.GetElementosActivos();
			IEnumerable<int> elementosFormatoIds = elementosFormato.Select(z => z.Id);
			// Walks backwards so that RemoveAt does not shift the indexes still to be visited.
			for (int i = Elementos.Count - 1; i >= 0; i--)
			{
				// Eliminar los elementos que no están incluidos en la lista.
				if (!elementosFormatoIds.Contains(Elementos[i].IdFormatoElemento)) Elementos.RemoveAt(i);
			}

			if (elementosFormato.Count != Elementos.Count) return false;

			return true;
		}


		/// <summary>
		/// Always returns true, whatever is passed in.
		/// </summary>
		public bool ValidaPaginaTerminada(List<FormatoElemento> currentElementos)
		{
			return true;
		}

		#endregion


		internal void SetUniqueId(Guid uniqueId)
		{
			this.uniqueId = uniqueId;
		}


		public int IdTipoRutaElemento
		{
			get { return _idTipoRutaElemento; }
			set { _idTipoRutaElemento = value; }
		}
		/// <summary>
		/// Starts at 1, unlike the other ids, which start at -1.
		/// </summary>
		private int _idTipoRutaElemento = 1;
	}


}
