/*
 * Data holder pairing a page number with its display name, filled by Formato.GetPaginas.
 */
namespace VELRENIA.Clases
{
	public class AgrupacionCapturaDS
	{
		public AgrupacionCapturaDS ()
		{
		}

		public int Id {
			get;
			set;
		}

		public string Nombre {
			get;
			set;
		}
	}
}
