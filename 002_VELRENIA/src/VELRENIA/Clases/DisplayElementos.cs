/*
 * Pairs a FormatoElemento with the Android View that displays it and a display name.
 */
using Android.Views;

namespace VELRENIA.Clases
{
	public partial class DisplayElementos : IDisplayElemento, IControlRespuesta
	{
		private int _IdFormatoElemento;
		private FormatoElemento _fElemento = new FormatoElemento();

		public FormatoElemento FElemento
		{
			get { return _fElemento; }
			set { _fElemento = value; }
		}

		public int IdFormatoElemento
		{
			// Derived from FElemento.Id rather than stored, so replacing FElemento changes it, and
			// there is no setter.
			get { return this.FElemento.Id; }
		}
		private View controlDisplay;





		public View ControlDisplay
		{
			get { return controlDisplay; }
			set
			{
				// A reference already held is not reassigned.
				if (controlDisplay == value) return;
				controlDisplay = value;
			}
		}

		public string Nombre
		{
			get { return _nombre; }
			set
			{
				if (_nombre == value) return;
				_nombre = value;
			}
		}
		private string _nombre = string.Empty;
	}
}
