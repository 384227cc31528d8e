/*
 * Implements IItemFiltrado with settable properties. Id and IdFiltro start at -1, and a copy
 * constructor takes all four values from another implementation.
 */
namespace Midazo.Mobile.Clases
{
	public class ItemFiltrado : IItemFiltrado
	{
		private int _IdTipoCatElemento;
		private string _Data = string.Empty;
		private int _Id = -1;
		private int _IdFiltro = -1;

		public ItemFiltrado()
		{
		}

		/// <summary>
		/// Copies the four values from any IItemFiltrado. A null item throws NullReferenceException
		/// when its first property is read.
		/// </summary>
		public ItemFiltrado(IItemFiltrado item)
		{
			IdFiltro = item.IdFiltro;
			Id = item.Id;
			IdTipoCatElemento = item.IdTipoCatElemento;
			Data = item.Data;
		}

		public string Data
		{
			get { return _Data; }
			set { _Data = value; }
		}

		public int Id
		{
			get { return _Id; }
			set { _Id = value; }
		}

		public int IdFiltro
		{
			get { return _IdFiltro; }
			set { _IdFiltro = value; }
		}

		public int IdTipoCatElemento
		{
			get { return _IdTipoCatElemento; }
			set { _IdTipoCatElemento = value; }
		}

		public override string ToString()
		{
			// Returns Data, so the string form shows only the text.
			return Data;
		}
	}
}
