/*
 * Holds one EvaluacionProgramada record: many integer fields, the related Encuesta and Equipo
 * objects, unit and division ids, and a FechaAsignacion timestamp. Every member is a plain
 * settable property.
 */
using System;

namespace Midazo.Mobile.Clases.Encuestas
{
	public class EvaluacionProgramada
	{
        /// <summary>
        /// All of these start at 0. Estatus is kept as a raw integer, not an enum.
        /// </summary>
        private int _asistententeId, _encuestaId, _equipoId, _estatus, _idProgramacion, _operacionId, _pdaId, _perforadorId, _pozoId, _tecnicoId, _turnoId;

        /// <summary>
        /// The object and EncuestaId are stored separately and never synced. Encuesta stays null
        /// until assigned, while the id defaults to 0.
        /// </summary>
        private Encuesta _encuesta;
        /// <summary>
        /// EquipoT is likewise null until set and is independent of EquipoId.
        /// </summary>
        private Equipo _equipoT;
        private int _IdUnidadOperativa;
        private int _IdDivision;
        /// <summary>
        /// Defaults to the construction time, so an instance that is never assigned a date still
        /// carries the moment it was created.
        /// </summary>
        private DateTime _fechaAsignacion = DateTime.Now;

		public EvaluacionProgramada()
		{
		}

		public int AsistententeId
		{
			get { return _asistententeId; }
			set { _asistententeId = value; }
		}

		public Encuesta Encuesta
		{
			get { return _encuesta; }
			set { _encuesta = value; }
		}

		public int EncuestaId
		{
			get { return _encuestaId; }
			set { _encuestaId = value; }
		}

		public int EquipoId
		{
			get { return _equipoId; }
			set { _equipoId = value; }
		}

		public Equipo EquipoT
		{
			get { return _equipoT; }
			set { _equipoT = value; }
		}

		public int Estatus
		{
			get { return _estatus; }
			set { _estatus = value; }
		}

        public DateTime FechaAsignacion
        {
            get { return _fechaAsignacion; }
            set { _fechaAsignacion = value; }
        }

		public int IdDivision
		{
			get { return _IdDivision; }
			set { _IdDivision = value; }
		}

		public int IdProgramacion
		{
			get { return _idProgramacion; }
			set { _idProgramacion = value; }
		}

		public int IdUnidadOperativa
		{
			get { return _IdUnidadOperativa; }
			set { _IdUnidadOperativa = value; }
		}

		public int OperacionId
		{
			get { return _operacionId; }
			set { _operacionId = value; }
		}

		public int PdaId
		{
			get { return _pdaId; }
			set { _pdaId = value; }
		}

		public int PerforadorId
		{
			get { return _perforadorId; }
			set { _perforadorId = value; }
		}

		public int PozoId
		{
			get { return _pozoId; }
			set { _pozoId = value; }
		}

		public int TecnicoId
		{
			get { return _tecnicoId; }
			set { _tecnicoId = value; }
		}

		public int TurnoId
		{
			get { return _turnoId; }
			set { _turnoId = value; }
		}
	}
}
