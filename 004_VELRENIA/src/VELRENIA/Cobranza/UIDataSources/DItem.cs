/*
 * A mutable pair of string properties, N and V, with no logic.
 */
namespace VELRENIA.Cobranza.UIDataSources
{
	class DItem
	{
		public string N { get; set; }
		public string V { get; set; }
     
		public DItem()
		{ }

	}
}
