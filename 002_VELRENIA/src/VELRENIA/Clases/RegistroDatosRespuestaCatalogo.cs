namespace VELRENIA.Clases
{
	/// <summary>
	/// Representa una respuesta a un catálogo de valores pertinente a una de las respuestas en un RegistroDatosElemento.
	/// </summary>
	public class RegistroDatosRespuestaCatalogo : BaseClase
	{

		/// <summary>
		/// Id al registro de datos del elemento actual.
		/// </summary>
		private int _IdRegistroDatosElemento = -1;
		/// <summary>
		/// Id del campo específico del catálogo.
		/// </summary>
		private int _IdCatalogoElemento = -1;
		/// <summary>
		/// Id used when TipoCatalogo is Learned; IdCatalogoElemento is used for Normal.
		/// </summary>
		private int _IdCElementoLearned = -1;
		/// <summary>
		/// Defaults to the enum's zero value.
		/// </summary>
		private TipoCatalogoElemento _tipoCatalogo;
		public RegistroDatosRespuestaCatalogo()
		{
		}

		#region Propiedades

		public int IdCatalogoElemento
		{
			get { return _IdCatalogoElemento; }
			set
			{
				if (_IdCatalogoElemento == value) return;
				_IdCatalogoElemento = value;
			}
		}

		public int IdCElementoLearned
		{
			get { return _IdCElementoLearned; }
			set { _IdCElementoLearned = value; }
		}


		public int IdRegistroDatosElemento
		{
			get { return _IdRegistroDatosElemento; }
			set { _IdRegistroDatosElemento = value; }
		}


		public TipoCatalogoElemento TipoCatalogo
		{
			get { return _tipoCatalogo; }
			set { _tipoCatalogo = value; }
		}


		#endregion


	}
}
