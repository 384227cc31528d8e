using System.Collections.Generic;
using System.Linq;

namespace VELRENIA.Clases.Inventarios
{
	/// <summary>
	/// Representa un almacén o sucursal.
	/// </summary>
  public class Almacen : BaseClase
  {
		/// <summary>
		/// Read-only from outside. The list can only be replaced through SetEstantes.
		/// </summary>
		private List<AlmacenEstante> _almacenEstantes = new List<AlmacenEstante>();
    /// <summary>
    /// Coleccion con estantes de productos que pueda tener el almacén.
    /// </summary>
		public List<AlmacenEstante> AlmacenEstantes
		{
			get { return _almacenEstantes; }
		}

    private string _Clave = string.Empty;
		/// <summary>
		/// Clave o Identificador del almacén.
		/// </summary>
		public string Clave
		{
			get { return _Clave; }
			set { _Clave = value; }
		}

    private int _IdTipo;
		/// <summary>
		/// El tipo de almacén al que pertenece.
		/// </summary>
		public int IdTipo
		{
			get { return _IdTipo; }
			set { _IdTipo = value; }
		}
    private string _Nombre = string.Empty;
		/// <summary>
		/// Nombre o descripción del almacén.
		/// </summary>
		[System.Obsolete("Use Descripcion instead.")]
		[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
		public string Nombre
		{
			get { return this.Descripcion; }
			set { this.Descripcion = value; }
		}

		public string Descripcion
		{
			get { return _Nombre; }
			set { _Nombre = value; }
		}

		/// <summary>
		/// Sets this warehouse as the owner of every shelf, then stores a copy of the list. Changes
		/// to the caller's list after this call are not seen.
		/// </summary>
		public void SetEstantes(IList<AlmacenEstante> estantes)
		{
			foreach (var item in estantes)
			{
				item.Almacen=this;
			}
			_almacenEstantes = estantes.ToList();
		}
  }
}
