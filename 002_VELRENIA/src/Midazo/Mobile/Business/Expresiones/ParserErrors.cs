namespace Midazo.Mobile.Business.Expresiones
{
    /// <summary>
    /// Values are implicit: Warning 0, Error 1, SemanticError 2. Reordering the members changes
    /// their numbers.
    /// </summary>
    public enum ParserErrorType
    {
        /// <summary>
        /// Resuelve el mensaje por la aplicacion
        /// </summary>
        Warning,
        /// <summary>
        /// El error no permite seguir analizando el codigo
        /// </summary>
        Error,
        /// <summary>
        /// Error sintactico que se maneja, el analisis continua y existe un metodo que atiende el mensaje
        /// </summary>
        SemanticError
    }

    public enum ParserError
    {
        /// <summary>
        /// The codes are explicit, so they stay fixed if members move. EOF_Expected is 0, which is
        /// also the default value.
        /// </summary>
        EOF_Expected = 0,
        Id_Expected = 1,
        Simb_OP_Expected = 2,
        Simb_CP_Expected = 3,
        Sum_OP_Expected = 4,
        Subs_Op_Expected = 5,
        Mult_OP_Expected = 6,
        Div_OP_Expected = 7,
        Simb_Corchetes_Abrir = 8,
        Simb_Corchetes_Cerrar = 9,
        Cons_Expected = 10,
        Prop_Expected = 11,
        Delimitador_Expected = 12,
        Invalid_Fi = 13,
    }
}
