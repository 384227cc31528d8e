using System;
using System.Text;
using System.Reflection;

namespace VELRENIA.Clases
{
	/// <summary>
	/// Shared base for the model classes. Both Estatus and Id start at -1.
	/// </summary>
	public abstract class BaseClase : ICloneable
	{
		private int _estatus = -1;
		/// <summary>
		/// Representa el estatus de la clase.
		/// -1 indica que está en operación.
		/// 0 indica que ya ha sido borrado.
		/// </summary>
		public int Estatus
		{
			get { return _estatus; }
			set { _estatus = value; }
		}

		private int _id = -1;
		public int Id
		{
			get { return _id; }
			set { _id = value; }
		}



		#region ICloneable Members

		/// <summary>
		/// Shallow copy. Lists and other referenced objects are shared with the clone.
		/// </summary>
		public object Clone()
		{
			return MemberwiseClone();
		}

		#endregion

		private PropertyInfo[] _PropertyInfos;


		/// <summary>
		/// Lists every public property as "Name: value" on its own line, and writes "(null)" for
		/// null values. The property list is looked up once per instance and reused.
		/// </summary>
		public string FullToString()
		{
			if (_PropertyInfos == null)
				_PropertyInfos = GetType().GetProperties();

			StringBuilder stringBuilder = new StringBuilder();

			foreach (var p in _PropertyInfos)
			{
				object obj = p.GetValue(this, null) ?? "(null)";
				stringBuilder.AppendLine(p.Name + ": " + obj.ToString());
			}
			return stringBuilder.ToString();
		}
	}
}
