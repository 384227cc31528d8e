using System;
using System.Text;

namespace VELRENIA.Business.Expresiones
{
    /// <summary>
    /// One symbol of a formula as the Coco/R parser sees it: its kind (the Parser constants, 0 for
    /// the end), its text, and where it starts (line and column from 1).
    /// </summary>
    public class Token
    {
        public int kind;
        public int line;
        public int col;
        public string val;
    }

    /// <summary>
    /// The formula text read one character at a time. Read past the end gives EOF.
    /// </summary>
    public class Buffer
    {
        public const int EOF = char.MaxValue + 1;

        readonly string texto;
        int pos;

        public Buffer(string texto)
        {
            this.texto = texto ?? string.Empty;
        }

        public int Pos
        {
            get { return pos; }
        }

        public int Read()
        {
            return pos < texto.Length ? texto[pos++] : EOF;
        }

        public int Peek()
        {
            return pos < texto.Length ? texto[pos] : EOF;
        }
    }

    /// <summary>
    /// Splits a calculated field's formula into the tokens the Parser expects:
    /// <list type="bullet">
    /// <item>IDENTIFICADOR: digits, the id of the form element whose answer is used ("15");</item>
    /// <item>CONSTANTE_OPERADORA: "!" and a number, a fixed value ("!2", "!0.16");</item>
    /// <item>PROP_OPERADORA: "&amp;" and digits, a form element whose own value (or chosen catalog
    /// entry's value) is used ("&amp;15");</item>
    /// <item>the symbols ( ) + - * / [ ].</item>
    /// </list>
    /// Blanks and line breaks separate tokens and are skipped. Any other character is returned as
    /// a token of kind maxT, which the Parser reports as a syntax error. After the text, every
    /// call returns kind 0 (_EOF). Token values keep their "!" or "&amp;" prefix; the Parser's
    /// evaluation strips it.
    /// </summary>
    public class Scanner
    {
        const char EOL = '\n';
        // Token kinds are the Parser constants (_EOF 0 ... PROP_OPERADORA 11); an unknown symbol gets maxT (12).
        const int noSym = Parser.maxT;

        public Buffer buffer;

        int ch;
        int line = 1;
        int col = 0;

        public Scanner(string expresion)
        {
            buffer = new Buffer(expresion);
            NextCh();
        }

        void NextCh()
        {
            ch = buffer.Read();
            if (ch == EOL)
            {
                line++;
                col = 0;
            }
            else
            {
                col++;
            }
        }

        static bool EsDigito(int c)
        {
            return c >= '0' && c <= '9';
        }

        void LeeDigitos(StringBuilder sb)
        {
            while (EsDigito(ch))
            {
                sb.Append((char)ch);
                NextCh();
            }
        }

        /// <summary>
        /// The next token of the formula.
        /// </summary>
        public Token Scan()
        {
            while (ch == ' ' || ch == '\t' || ch == '\r' || ch == EOL)
            {
                NextCh();
            }

            var t = new Token { line = line, col = col };
            var sb = new StringBuilder();

            if (ch == Buffer.EOF)
            {
                t.kind = Parser._EOF;
                t.val = string.Empty;
                return t;
            }

            if (EsDigito(ch))
            {
                LeeDigitos(sb);
                t.kind = Parser.IDENTIFICADOR;
            }
            else if (ch == '!')
            {
                sb.Append('!');
                NextCh();
                if (EsDigito(ch))
                {
                    LeeDigitos(sb);
                    if (ch == '.')
                    {
                        sb.Append('.');
                        NextCh();
                        LeeDigitos(sb);
                    }
                    t.kind = Parser.CONSTANTE_OPERADORA;
                }
                else
                {
                    t.kind = noSym;
                }
            }
            else if (ch == '&')
            {
                sb.Append('&');
                NextCh();
                if (EsDigito(ch))
                {
                    LeeDigitos(sb);
                    t.kind = Parser.PROP_OPERADORA;
                }
                else
                {
                    t.kind = noSym;
                }
            }
            else
            {
                switch (ch)
                {
                    case '(': t.kind = Parser.SIMBABREPARENTESIS; break;
                    case ')': t.kind = Parser.SIMBCIERRAPARENTESIS; break;
                    case '+': t.kind = Parser.OP_SUM; break;
                    case '-': t.kind = Parser.OP_SUB; break;
                    case '*': t.kind = Parser.OP_MULT; break;
                    case '/': t.kind = Parser.OP_DIVI; break;
                    case '[': t.kind = Parser.SIMBCORCHETEABIERTO; break;
                    case ']': t.kind = Parser.SIMBCORCHETECERRADO; break;
                    default: t.kind = noSym; break;
                }
                sb.Append((char)ch);
                NextCh();
            }

            t.val = sb.ToString();
            return t;
        }
    }
}
