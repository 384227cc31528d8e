/*
 * Declares read-only Data, Id, IdFiltro and IdTipoCatElemento, which ItemFiltrado implements and
 * can copy.
 */
namespace Midazo.Mobile.Clases
{
	public interface IItemFiltrado
	{
		string Data { get; }
		int Id { get; }
		int IdFiltro { get; }
		int IdTipoCatElemento { get; }
	}
}
