/*
 * Codes for what the expression parser expected and did not find, each paired with a separate
 * severity of warning, error or semantic error.
 */
namespace VELRENIA.Business.Expresiones
{
    public enum ParserError
    {
        EOF_Expected,
        Id_Expected,
        Simb_OP_Expected,
        Simb_CP_Expected,
        Sum_OP_Expected,
        Subs_Op_Expected,
        Mult_OP_Expected,
        Div_OP_Expected,
        Simb_Corchetes_Abrir,
        Simb_Corchetes_Cerrar,
        Cons_Expected,
        Prop_Expected,
        Delimitador_Expected,
        Invalid_Fi
    }
    public enum ParserErrorType
    {
        Warning,
        Error,
        SemanticError
    }
}
