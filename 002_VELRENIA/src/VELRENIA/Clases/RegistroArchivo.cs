/*
 * Represents a captured file, held as bytes and a path, attached to a data-record element, a
 * collection action or a GPS record. Each link is kept both as an object reference and as an int
 * id. The setters never copy an id from its object or the reverse, so callers must assign each one
 * themselves. NombreArchivo derives the bare file name from the path.
 */
using System;
using VELRENIA.Clases.Rutas;
using VELRENIA.Clases.Cobranza;
using System.IO;

namespace VELRENIA.Clases
{

	public class RegistroArchivo : BaseClase
	{
		private int idTipo;
		private RegistroDatosElemento registroElemento;
		private VELRENIA.Clases.Cobranza.GestionElemento gestionElemento;
		private RegistroGps registroGps;
		/// <summary>
		/// The id fields start at -1, meaning no link.
		/// </summary>
		private int _idRegistroDatosElemento = -1;
		private int _idGestionElemento = -1;
		private int _idRegistroGps = -1;
		private int _idTipoImagen = -1;

		private int _idTaskLog = -1;
		private string _rutaArchivo = string.Empty;
		/// <summary>
		/// An empty array, so Archivo is not null until something assigns null.
		/// </summary>
		private byte[] archivo = new byte[] { };


		public RegistroArchivo()
		{
		}

		public byte[] Archivo
		{
			get { return archivo; }
			set { archivo = value; }
		}
		public VELRENIA.Clases.Cobranza.GestionElemento GestionElemento
		{
			get { return gestionElemento; }
			set { gestionElemento = value; }
		}


		public int IdGestionElemento
		{
			get { return _idGestionElemento; }
			set { _idGestionElemento = value; }
		}

		public int IdRegistroDatosElemento
		{
			get { return _idRegistroDatosElemento; }
			set { _idRegistroDatosElemento = value; }
		}


		public int IdRegistroGps
		{
			get { return _idRegistroGps; }
			set { _idRegistroGps = value; }
		}


		public int IdTipo
		{
			get { return idTipo; }
			set { idTipo = value; }
		}

		public int IdTipoImagen
		{
			get { return _idTipoImagen; }
			set { _idTipoImagen = value; }
		}

		public RegistroDatosElemento RegistroElemento
		{
			get { return registroElemento; }
			set { registroElemento = value; }
		}


		public RegistroGps RegistroGps
		{
			get { return registroGps; }
			set { registroGps = value; }
		}

		public string RutaArchivo
		{
			get { return _rutaArchivo; }
			set { _rutaArchivo = value; }
		}

		public int IdTaskLog
		{
			get { return _idTaskLog; }
			set { _idTaskLog = value; }
		}

		/// <summary>
		/// Path.GetFileName drops the directories, so "/sdcard/fotos/a.jpg" gives "a.jpg". If that
		/// call throws, the whole stored path is returned instead.
		/// </summary>
		public string NombreArchivo {
			get
			{
				try
				{
					return Path.GetFileName(_rutaArchivo);
				}
				catch (Exception)
				{
					return _rutaArchivo;
				}
			}
		}
		
	}
}
