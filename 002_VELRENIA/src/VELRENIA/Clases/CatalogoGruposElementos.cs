/*
 * Plain data record with two catalog ids and an order value, with no behavior of its own.
 */
namespace VELRENIA.Clases
{
	public class CatalogoGruposElementos : BaseClase
	{
		public int IdCatalogo;
		public int IdCatalogoElemento;
		public int Orden;

		public CatalogoGruposElementos ()
		{
		}
	}
}
