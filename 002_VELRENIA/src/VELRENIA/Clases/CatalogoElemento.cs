using Midazo.Mobile.Clases;

namespace VELRENIA.Clases
{
	/// <summary>
	/// One entry of a server catalog. As an IItemFiltrado its Data is the Texto, its IdFiltro the
	/// parent entry it is filtered by, and its type TipoCatalogoElemento.Normal.
	/// </summary>
	public class CatalogoElemento : BaseClase, IItemFiltrado
	{
		#region Properties

		public string Texto { get; set; } = string.Empty;

		public string Descripcion { get; set; } = string.Empty;

		/// <summary>
		/// Parent entry (column IdCatalogoElementoPadre); -1 when the entry has none.
		/// </summary>
		public int IdElementoPadre { get; set; } = -1;

		/// <summary>
		/// Numeric value of the entry (column Valor), used by calculated form fields.
		/// </summary>
		public double ValorDouble { get; set; }

		#endregion Properties

		#region IItemFiltrado Members

		public string Data
		{
			get { return Texto; }
		}

		public int IdFiltro
		{
			get { return IdElementoPadre; }
		}

		public int IdTipoCatElemento
		{
			get { return (int)TipoCatalogoElemento.Normal; }
		}

		#endregion

		public override string ToString()
		{
			return Texto;
		}
	}
}
