/*
 * Plain data record of three ids (catalog, catalog element, form element), each starting at -1
 * until set.
 */
namespace VELRENIA.Clases
{
	public class FormatoElementoCatalogo : BaseClase
	{
		int _IdCatalogo = -1;
		int _IdCatalogoElemento = -1;
		int _IdFormatoElemento = -1;


		public FormatoElementoCatalogo ()
		{
		}

		public int IdCatalogo {
			get{ return _IdCatalogo; }
			set{ _IdCatalogo = value; }
		}

		public int IdCatalogoElemento {
			get{ return _IdCatalogoElemento; }
			set{ _IdCatalogoElemento = value; }
		}

		public int IdFormatoElemento {
			get{ return _IdFormatoElemento; }
			set{ _IdFormatoElemento = value; }
		}
	}
}
