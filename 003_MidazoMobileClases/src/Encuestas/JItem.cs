/*
 * Matches Item member for member: a Java.Lang.Object subclass pairing Data text with an integer
 * Value and a Nombre string.
 */
using Java.Lang;

namespace Midazo.Mobile.Clases.Encuestas
{
	public class JItem : Object
	{
		private int _value;
		private string _data = string.Empty;
		private string _nombre = string.Empty;

		public JItem(string data, int value)
		{
			Data = data;
			Value = value;
		}

		public JItem()
		{
		}

		public int Value
		{
			get { return this._value; }
			set { this._value = value; }
		}

		public string Nombre
		{
			get { return _nombre; }
			set { _nombre = value; }
		}

		public string Data
		{
			get { return _data; }
			set { _data = value; }
		}

		public override string ToString()
		{
			// Returns Data only, so Nombre and Value never appear in the string form.
			return Data;
		}
	}
}
