/*
 * Describes one Pregunta: text, order and type integers, folio strings, a list of Item answer
 * options, a list of file paths and an optional NormatividadClase. HasFiles and HasNormatividad
 * are computed from these members rather than stored.
 */
using System;
using System.Collections.Generic;

namespace Midazo.Mobile.Clases.Encuestas
{
	public class Pregunta
	{
		private int _flags;
		private int _id;
		private int _idEncuesta;
		private NormatividadClase _normatividad;
		private int _orden;
		private int _tipoPregunta;
		private string _folio = string.Empty;
		private string _grupos = string.Empty;
		private string _subFolio = string.Empty;
		private string _texto = string.Empty;
		/// <summary>
		/// Starts empty rather than null, so callers can add options without first creating the
		/// list.
		/// </summary>
		private List<Item> opcionesRespuesta = new List<Item>();

		private List<string> filePath = new List<string>();

		/// <summary>
		/// The only constructor, so every instance needs an id, a text and an IdEncuesta; both
		/// lists start empty.
		/// </summary>
		public Pregunta(int id, string pregunta, int idEncuesta)
		{
			Id = id;
			Texto = pregunta;
			IdEncuesta = idEncuesta;
		}

		public List<string> Files
		{
			get { return filePath; }
			// Assign a list, not null, because HasFiles reads Files.Count directly.
			set { filePath = value; }
		}

		public int Flags
		{
			get { return _flags; }
			set { _flags = value; }
		}

		public string Folio
		{
			get { return _folio; }
			set { _folio = value; }
		}

		public string Grupos
		{
			get { return _grupos; }
			set { _grupos = value; }
		}

		public bool HasFiles
		{
			get { return Files.Count > 0; }
		}

		public bool HasNormatividad
		{
			// True only when an object is set and its Id is nonzero. A NormatividadClase left at
			// its default Id of 0 counts as absent.
			get { return _normatividad != null && _normatividad.Id != 0; }
		}

		public int Id
		{
			get { return _id; }
			set { _id = value; }
		}

		public int IdEncuesta
		{
			get { return _idEncuesta; }
			set { _idEncuesta = value; }
		}

		public List<Item> ListaOpcionesRespuesta
		{
			get { return opcionesRespuesta; }
			set { opcionesRespuesta = value; }
		}

		public NormatividadClase Normatividad
		{
			get { return _normatividad; }
			set { _normatividad = value; }
		}

		public int Orden
		{
			get { return _orden; }
			set { _orden = value; }
		}

		public string SubFolio
		{
			get { return _subFolio; }
			set { _subFolio = value; }
		}

		public string Texto
		{
			get { return _texto; }
			set { _texto = value; }
		}

		public int TipoPregunta
		{
			get { return _tipoPregunta; }
			set { _tipoPregunta = value; }
		}
	}
}
