namespace VELRENIA.Clases
{
	/// <summary>
	/// Shared base of the collection cuts, Cierre (end of day) and Parcial (interim cut): the
	/// totals both carry (the common columns of the Cierre and Parcial tables) on top of the sync
	/// identity of BaseSincroniza.
	/// </summary>
	public abstract class CorteBase : BaseSincroniza, ICorteBase
	{
		#region Properties

		public int IdRegistroGps { get; set; } = -1;

		public int IdRuta { get; set; } = -1;

		public string RutaNombre { get; set; } = string.Empty;

		public double SaldoResultante { get; set; }

		public double EficienciaDia { get; set; }

		public int NumeroVisitasAtraso { get; set; }

		public int NumeroVisitasAtrasoCobradas { get; set; }

		/// <summary>
		/// Number of collections made (column NumeroCobros).
		/// </summary>
		public int NumeroTotalCobros { get; set; }

		/// <summary>
		/// Additional receipts collected (column AdicionalesCobrados).
		/// </summary>
		public int RecibosAdicionalesCobrados { get; set; }

		public int NumeroClienteSinGestion { get; set; }

		public int NumeroRecibosCuentaNormalCobrados { get; set; }

		public int NumeroRecibosCuentaNuevaCobrados { get; set; }

		public int NumeroVisitasClientesAtraso { get; set; }

		#endregion Properties

		#region ICorteBase Members

		public double Eficiencia { get; set; }

		public int NumeroVisitas { get; set; }

		public int NumeroVisitasProgramadas { get; set; }

		public int NumeroGestiones { get; set; }

		public double MontoTotal { get; set; }

		public double MontoRegular { get; set; }

		public double MontoAdicional { get; set; }

		public double MontoAtrasado { get; set; }

		#endregion
	}
}
