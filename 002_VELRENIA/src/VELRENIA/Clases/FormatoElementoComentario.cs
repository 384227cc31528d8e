namespace VELRENIA.Clases
{
//	-----
//	- Nombre: FormatoElementoComentario
//	- Objetivo: colecciona los identificadores de los comentarios secundarios para cada elemeto de captura de un formato
//	-----



	public class FormatoElementoComentario: BaseClase
	{
		/// <summary>
		/// Both ids are -1 until loaded, meaning no link.
		/// </summary>
		public int IdFormatoElemento = -1;
		public int IdCometario = -1;


		public FormatoElementoComentario ()
		{
		}
	}
}
