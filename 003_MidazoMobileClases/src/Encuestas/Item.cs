/*
 * Pairs a Data string with an integer Value, plus a Nombre string. It subclasses Java.Lang.Object,
 * so it can be passed to Android APIs that expect Java objects.
 */
using Java.Lang;

namespace Midazo.Mobile.Clases.Encuestas
{
	public class Item : Object
	{
		private int _value;
		private string _data = string.Empty;
		private string _nombre = string.Empty;

		public Item(string data, int value)
		{
			Data = data;
			Value = value;
		}

		public Item()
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
			// Returns Data, so Data is the text shown; Nombre and Value never appear in the string
			// form.
			return Data;
		}
	}
}
