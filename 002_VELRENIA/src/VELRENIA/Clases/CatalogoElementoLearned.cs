using System;
using Midazo.Mobile.Clases;

namespace VELRENIA.Clases
{
	/// <summary>
	/// A catalog entry captured on the device for a form field (auto-learning). IdServer stays -1
	/// until the server accepts the entry; UniqueId matches it with the server's answer.
	/// </summary>
	public class CatalogoElementoLearned : BaseClase, IItemFiltrado
	{
		#region Properties

		public string Texto { get; set; } = string.Empty;

		public int IdCatalogoElementoPadre { get; set; } = -1;

		public int IdFormatoElemento { get; set; } = -1;

		public int IdServer { get; set; } = -1;

		public Guid UniqueId { get; set; } = Guid.Empty;

		#endregion Properties

		#region IItemFiltrado Members

		public string Data
		{
			get { return Texto; }
		}

		public int IdFiltro
		{
			get { return IdCatalogoElementoPadre; }
		}

		public int IdTipoCatElemento
		{
			get { return (int)TipoCatalogoElemento.Learned; }
		}

		#endregion

		public override string ToString()
		{
			return Texto;
		}
	}
}
