using System;

namespace VELRENIA.Business.Expresiones
{
    /// <summary>
    /// Collects the errors the Parser reports: each is counted and written to the console as
    /// "-- line L col C: message", the Coco/R way.
    /// </summary>
    public class ParserErrors
    {
        /// <summary>
        /// Number of errors reported so far.
        /// </summary>
        public int count = 0;

        public string errMsgFormat = "-- line {0} col {1}: {2}";

        /// <summary>
        /// A syntax error: the symbol at line/col is not what the grammar expects there.
        /// </summary>
        public void SynErr(int line, int col, ParserError n)
        {
            string s;
            switch (n)
            {
                case ParserError.EOF_Expected: s = "EOF expected"; break;
                case ParserError.Id_Expected: s = "IDENTIFICADOR expected"; break;
                case ParserError.Simb_OP_Expected: s = "\"(\" expected"; break;
                case ParserError.Simb_CP_Expected: s = "\")\" expected"; break;
                case ParserError.Sum_OP_Expected: s = "\"+\" expected"; break;
                case ParserError.Subs_Op_Expected: s = "\"-\" expected"; break;
                case ParserError.Mult_OP_Expected: s = "\"*\" expected"; break;
                case ParserError.Div_OP_Expected: s = "\"/\" expected"; break;
                case ParserError.Simb_Corchetes_Abrir: s = "\"[\" expected"; break;
                case ParserError.Simb_Corchetes_Cerrar: s = "\"]\" expected"; break;
                case ParserError.Cons_Expected: s = "CONSTANTE_OPERADORA expected"; break;
                case ParserError.Prop_Expected: s = "PROP_OPERADORA expected"; break;
                case ParserError.Delimitador_Expected: s = "delimiter expected"; break;
                case ParserError.Invalid_Fi: s = "invalid Fi"; break;
                default: s = "error " + (int)n; break;
            }
            Console.WriteLine(errMsgFormat, line, col, s);
            count++;
        }

        /// <summary>
        /// A semantic error with its own message.
        /// </summary>
        public void SemErr(int line, int col, string s)
        {
            Console.WriteLine(errMsgFormat, line, col, s);
            count++;
        }
    }
}
