using System.Collections.Generic;

namespace VELRENIA.Clases.Cobranza
{
	/// <summary>
	/// Interim cut of the collection work: the totals of the Gestion records made since the last
	/// one. A later Cierre takes it in (IdCierre); IdCierreServer and ElementosIds are filled in
	/// just before it is sent.
	/// </summary>
	public class Parcial : CorteBase
	{
		#region Fields

		private string _Observaciones = string.Empty;
		private List<Gestion> elementos = new List<Gestion>();

		#endregion Fields

		#region Properties

		/// <summary>
		/// The Gestion records this cut adds up.
		/// </summary>
		public List<Gestion> Elementos
		{
			get { return elementos; }
			set { elementos = value; }
		}

		/// <summary>
		/// Server ids of the Gestion records, set just before sending. Starts null.
		/// </summary>
		public List<int> ElementosIds { get; set; }

		public System.DateTime FechaCreacion { get; set; }

		public System.DateTime FechaInicio { get; set; }

		public int IdTipo { get; set; }

		/// <summary>
		/// Local id of the Cierre that took this cut in; -1 while there is none.
		/// </summary>
		public int IdCierre { get; set; } = -1;

		/// <summary>
		/// Server id of that Cierre, or -1 when it is not known.
		/// </summary>
		public int IdCierreServer { get; set; } = -1;

		public string Observaciones
		{
			get { return _Observaciones; }
			set { _Observaciones = value; }
		}

		public RegistroGps RegistroGps { get; set; }

		#endregion Properties
	}
}
