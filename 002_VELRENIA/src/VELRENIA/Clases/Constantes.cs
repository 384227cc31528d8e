using System;

namespace VELRENIA.Clases
{
	/// <summary>
	/// Shared constants and defaults. Most of them are static fields rather than const, so they can
	/// be changed at runtime, and every reader sees the new value.
	/// </summary>
	public class Constantes
	{
		/// <summary>
		/// Tamaño del bloque de lectura de descarga.
		/// </summary>
		public const int INT_DataBlockSize = 65536;

		public const string STR_INSTALLHELPER_DEFAULT = "InstallHelper\\InstallHelper.exe";
		public const string STR_INSTALLHELPER = @"InstallHelper.exe";
		public const string STR_WCELOAD = "wceload.exe";
		/// <summary>
		/// Nombre del archivo de descarga que se mandará a ejecutar al WinMobile.
		/// </summary>
		public const string STR_DOWNLOADNAME = "download.cab";

		/// <summary>
		/// Internal String Format.
		/// </summary>
		public static string Cultura_Datetime = "en-US";

		/// <summary>
		/// Formato para representar un Guid como texto.
		/// Se usa como ToString("X") donde X es
		/// este parametro.
		/// </summary>
		public static string GUID_Formato = "N";

		/// <summary>
		/// Fecha por defecto de la clase DateTime.
		/// </summary>
		public static DateTime DefaultDatetime = new DateTime(1900, 1, 1);
		/// <summary>
		/// El formato que se usa para representar fechas en español.
		/// </summary>
		public static string Formato_Datetime = "yyyy-MM-dd HH:mm:ss";

		/// <summary>
		/// El tamaño máximo del comentario en caso de que se desee truncar, para evitar errores posteriores.
		/// </summary>
		public static int MaxLengthComentario = 500;

		/// <summary>
		/// El tamaño máximo de la descripción del catálogo, para evitar errores posteriores.
		/// </summary>
		public static int MaxLengthCatElemento = 200;

		/// <summary>
		/// Formato de salida para dinero.
		/// </summary>
		public static string Formato_Dinero = "C2";

		/// <summary>
		/// Formato de salida para decimales con 2 dígitos.
		/// </summary>
		public static string Formato_DosDecimales = "0.00";

		/// <summary>
		/// Formato de salida para números enteros.
		/// </summary>
		public static string Formato_NoDecimales = "0";


		public Constantes()
		{
		}
	}
}
