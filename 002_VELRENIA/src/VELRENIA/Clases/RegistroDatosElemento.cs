using System;
using VELRENIA.Clases.Cobranza;
using System.Linq;
using System.Collections.Generic;

namespace VELRENIA.Clases
{
	/// <summary>
	/// Representa la existencia de una pregunta en una respuesta de un FormatoElementoPregunta.
	/// </summary>
	public class RegistroDatosElemento : BaseClase
	{
		/// <summary>
		/// Each answer gets its own UniqueId and is stamped with the local creation time.
		/// </summary>
		public RegistroDatosElemento()
		{
			_uniqueId = Guid.NewGuid();
			_FechaCreacion = DateTime.Now;
		}

		#region Propiedades
		/// <summary>
		/// Representa la fecha de la respuesta si se ocupa.
		/// </summary>
		private DateTime _valorFecha = Constantes.DefaultDatetime;
		/// <summary>
		/// Representa la fecha en la cual fué creado el registro.
		/// </summary>
		private DateTime _FechaCreacion;
		/// <summary>
		/// Representa la respuesta de tipo entero.
		/// </summary>
		private int _valorRespuesta = -2;
		/// <summary>
		/// Representa la respuesta si es necesaria como numérico
		/// </summary>
		private double valorNumerico = 0;
		/// <summary>
		/// Representa la respuesta si es necesaria como string
		/// </summary>
		private string _valorString = string.Empty;
		/// <summary>
		/// Id del registro padre.
		/// </summary>
		private int idRegistroDatos;

		/// <summary>
		/// Id del elemento.
		/// </summary>
		private int _idFormatoElemento;

		private RegistroGps registroGPS = new RegistroGps();
		/// <summary>
		/// Representa un identificador de la instancia de la clase.
		/// </summary>
		private Guid _uniqueId = Guid.Empty;
		/// <summary>
		/// Not read anywhere in this class.
		/// </summary>
		const int INT_MAXLENGTH = 500;
		private List<RegistroArchivo> archivos = new List<RegistroArchivo>();
		private List<RegistroDatosRespuestaCatalogo> respuestaCatalogos = new List<RegistroDatosRespuestaCatalogo>();
		/// <summary>
		/// Colección de Archivos que se contestaron en la pregunta
		/// </summary>
		/// <returns></returns>	
		public List<RegistroArchivo> Archivos
		{
			get { return archivos; }
			set { archivos = value; }
		}

		/// <summary>
		/// Fecha de Creación del Registro
		/// </summary>
		/// <returns></returns>
		public DateTime FechaCreacion
		{
			get { return _FechaCreacion; }
			set
			{
				if (_FechaCreacion == value) return;
				_FechaCreacion = value;
			}
		}

		/// <summary>
		/// Id del elemento 
		/// </summary>
		public int IdFormatoElemento
		{
			get { return _idFormatoElemento; }
			set { _idFormatoElemento = value; }
		}

		/// <summary>
		/// Id del registro padre.
		/// </summary>
		/// <returns></returns>
		public int IdRegistroDatos
		{
			get { return idRegistroDatos; }
			set
			{
				if (idRegistroDatos == value) return;
				idRegistroDatos = value;
			}
		}

		/// <summary>
		/// Obtiene los ids de las respuestas.
		/// </summary>
		/// <returns></returns>
		public int[] IdsRespuesta
		{
			get { 
				if(respuestaCatalogos!=null)
					return respuestaCatalogos.Select(p=>p.IdCatalogoElemento).ToArray();
				return new int[]{};
			}
		}

		/// <summary>
		/// Posición del registro.
		/// </summary>
		/// <returns></returns>
		public RegistroGps RegistroGPS
		{
			get { return registroGPS; }
			set { registroGPS = value; }
		}
		/// <summary>
		/// Respuestas para este registro.
		/// </summary>
		/// <returns></returns>
		public List<RegistroDatosRespuestaCatalogo> RespuestaCatalogos
		{
			get { return respuestaCatalogos; }
			set { respuestaCatalogos = value; }
		}

		/// <summary>
		/// Ligado a ValorRespuesta
		/// </summary>
		/// <returns></returns>
		public int RespuestaInt
		{
			get { return ValorRespuesta; }
			set { ValorRespuesta = value; }
		}

		/// <summary>
		/// Identificador único de una instancia de un registro.
		/// Para buscarlo directamente y no con un for.
		/// </summary>
		/// <returns></returns>
		public Guid UniqueId
		{
			get { return _uniqueId; }
			set
			{
				_uniqueId = value;
			}
		}

		/// <summary>
		/// Representa la fecha si es necesaria
		/// </summary>
		public DateTime ValorFecha
		{
			get { return _valorFecha; }
			set
			{
				_valorFecha = value;
			}
		}

		/// <summary>
		/// Representa la respuesta si es necesaria como numérico
		/// </summary>
		public double ValorNumerico
		{
			get { return valorNumerico; }
			set { valorNumerico = value; }
		}
		/// <summary>
		/// Representa la respuesta como es
		/// </summary>
		public int ValorRespuesta
		{
			get { return _valorRespuesta; }
			set
			{
				_valorRespuesta = value;
			}
		}

		/// <summary>
		/// Valor String de como se capturó la respuesta.
		/// </summary>
		public string ValorString
		{
			get { return _valorString; }
			set
			{
				_valorString = value;
			}
		}

		#endregion

		/// <summary>
		/// One filter item per catalog answer. Normal answers use IdCatalogoElemento and Learned
		/// answers use IdCElementoLearned. Any other type adds an item whose Id is left at its
		/// default.
		/// </summary>
		public List<Midazo.Mobile.Clases.IItemFiltrado> GetIdCatalogoElemento()
		{
			List<Midazo.Mobile.Clases.IItemFiltrado> IdCatalogoElemento = new System.Collections.Generic.List<Midazo.Mobile.Clases.IItemFiltrado>();
			foreach (RegistroDatosRespuestaCatalogo registroDatosRespuestaCatalogo in respuestaCatalogos)
			{
				var elem = new Midazo.Mobile.Clases.ItemFiltrado();
				elem.IdTipoCatElemento = (int)registroDatosRespuestaCatalogo.TipoCatalogo;
				switch (registroDatosRespuestaCatalogo.TipoCatalogo)
				{
					case TipoCatalogoElemento.Normal:
						elem.Id = registroDatosRespuestaCatalogo.IdCatalogoElemento;
						break;
					case TipoCatalogoElemento.Learned:
						elem.Id = registroDatosRespuestaCatalogo.IdCElementoLearned;
						break;
					default:
						break;
				}

				IdCatalogoElemento.Add(elem);
			}
			return IdCatalogoElemento;
		}

		/// <summary>
		/// Establece el id a usar.
		/// </summary>
		public void SetId(int idRegistroDatosElemento)
		{
			foreach (RegistroDatosRespuestaCatalogo respuesta in respuestaCatalogos)
			{
				respuesta.IdRegistroDatosElemento = idRegistroDatosElemento;
			}
			foreach (RegistroArchivo archivo in archivos)
			{
				archivo.IdRegistroDatosElemento = idRegistroDatosElemento;
			}
			Id = idRegistroDatosElemento;
		}
	}
}
