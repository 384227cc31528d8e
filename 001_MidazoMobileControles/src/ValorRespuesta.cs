namespace Midazo.Mobile.Controles
{
    /// <summary>
    /// Qué es lo que responde el usuario al hacer selecciones
  	/// con los controles Simple, Doble.
    /// NOTA: Tiene que haber correspondencia entre los valores
    ///      de esta enumeración y lo que se usará como lógica de
    ///      complemento, porque en el Designer no se puede poner
    ///      null como valor de una propiedad.
	  /// </summary>
	  public enum ValorRespuesta {
        /// <summary>
        /// NA stands for no answer; it is set where the designer cannot take null for a property
        /// value.
        /// </summary>
        NA = -1,
        Vacio = -2,
        SinDato = -3,
		    /// <summary>
		    /// No and Si keep the values 0 and 1.
		    /// </summary>
		    No = 0,
		    Si = 1,
    }
}
