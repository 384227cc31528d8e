/*---- Symbol para Gramática
Expresion2012    = Exp
Exp              = Term { "+" | "-" Term | }
Fi               = ident | "(" Exp ")" | constante | prop
OP_DIVI          = "/"
OP_MULT          = "*"
OP_SUB           = "-"
OP_SUM           = "+"
SIMBCIERRAPARENTESIS = ")"
SIMBCORCHETEABIERTO = "["
SIMBCORCHETECERRADO = "]"
SIMBABREPARENTESIS = "("
Term             = Fi { "*" | "/" Fi | }

*/

using System.Linq;

using System;
using VELRENIA.Business.Expresiones;
using System.Collections.Generic;
using VELRENIA.Clases;
using Midazo.WMobile;


namespace VELRENIA.Business.Expresiones {

public class FatalError : Exception {
	public FatalError(string m) : base(m) {
	}
}

/// <summary>
/// Parses an arithmetic expression by recursive descent, writing operands and operators onto
/// vectorPolacoStack in postfix order. Eval then resolves element references against the answers
/// and format, and computes the result. Callers set FormatoActual, SetRespuestas and optionally
/// SetItemsActivos before Parse, then read IsSuccessful and Resultado.
/// </summary>
public class Parser {
	/// <summary>
	/// Token kind codes that the scanner assigns; Fi, Term and Exp compare lookAheadToken.kind
	/// against them.
	/// </summary>
	public const int _EOF = 0;
	public const int IDENTIFICADOR = 1;
	public const int SIMBABREPARENTESIS = 2;
	public const int SIMBCIERRAPARENTESIS = 3;
	public const int OP_SUM = 4;
	public const int OP_SUB = 5;
	public const int OP_MULT = 6;
	public const int OP_DIVI = 7;
	public const int SIMBCORCHETEABIERTO = 8;
	public const int SIMBCORCHETECERRADO = 9;
	public const int CONSTANTE_OPERADORA = 10;
	public const int PROP_OPERADORA = 11;
  /// <summary>
  /// Get skips any scanned token whose kind is greater than this value.
  /// </summary>
  public const int maxT = 12;

  /// <summary>
  /// T and x are shorthand used to fill the set table.
  /// </summary>
  const bool T = true;
  const bool x = false;
  /// <summary>
  /// At least this many tokens must be consumed after one error before the next error is reported,
  /// which keeps one mistake from producing a cascade of messages.
  /// </summary>
  const int minErrDist = 2;

	public Scanner scanner;
	public ParserErrors errors;

	public Token lastRecognizedToken;   // last recognized token
	public Token lookAheadToken;   // lookahead token

	/// <summary>
	/// Read by GetValorFromExtraFields to look up the element behind each "&amp;" reference, so it
	/// must be set before Parse whenever the expression contains such references.
	/// </summary>
	private Formato _formatoActual;

	public Formato FormatoActual {

	    get { return _formatoActual; }

	    set { _formatoActual = value; }
  	}

  	/// <summary>
  	/// Starts at double.MinValue and is only overwritten when Eval reaches its ";" sentinel, so it
  	/// keeps that value if evaluation stops early.
  	/// </summary>
  	double _resultado = double.MinValue;

	bool _IsSuccessful;

	/// <summary>
	/// Alias that only forwards to IsSuccessful.
	/// </summary>
	[Obsolete("Use IsSuccessful instead.")]
	[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
	public bool IsSuccesful {

	    get { return IsSuccessful; }

	}

	public bool IsSuccessful {

	    get { return _IsSuccessful; }

	}

	public double Resultado {
       get { return _resultado; }
   	}

	/// <summary>
	/// Holds operators and "FONDO_FALSO" markers while their right operand is still being parsed;
	/// each operator moves to vectorPolacoStack as soon as that operand is done.
	/// </summary>
	Stack<Object> operadoresStack = new Stack<Object>();
	/// <summary>
	/// Output of parsing in postfix order: for "a - b * c" it receives a, b, c, "*", "-", with "-"
	/// on top.
	/// </summary>
	Stack<Object> vectorPolacoStack = new Stack<Object>();

	/// <summary>
	/// Starts at minErrDist so that the very first error is reported.
	/// </summary>
	int errDist = minErrDist;

	List<int> _preguntasActivas;
	List<RegistroDatosElemento> _respuesta;
	/// <summary>
	/// When non-null, only element ids in this set contribute their real values; every other
	/// referenced element evaluates to 0.
	/// </summary>
	IEnumerable<int> idFElementos;

/// <summary>
/// Rejects a null or empty expression before building a scanner over it.
/// </summary>
public Parser(string expresion)  {

    if (string.IsNullOrEmpty(expresion)) {
        throw new ArgumentException("expresion is null or empty.", "expresion");
    }

    this.scanner = new Scanner(expresion);
    this.errors = new ParserErrors();
}

Parser(Scanner scanner) {

  this.scanner = scanner;
  errors = new ParserErrors();

	}

/// <summary>
/// Parsing fills vectorPolacoStack, and Eval consumes it. Eval runs whether or not syntax errors
/// were recorded, because those errors are only collected in errors.
/// </summary>
public void Parse(){
    // Seeds a dummy lookahead so that the first Get moves it into lastRecognizedToken and reads
    // the real first token.
    lookAheadToken = new Token() { val = String.Empty };
    Get();

    Expresion2012();



    Expect(_EOF);


    Eval();


}

/// <summary>
/// Reports against the last consumed token, subject to the same minErrDist suppression that SynErr
/// uses.
/// </summary>
public void SemErr(string msg)
{
  if (errDist >= minErrDist) errors.SemErr(lastRecognizedToken.line, lastRecognizedToken.col, msg);
  errDist = 0;
}

/// <summary>
/// Restricts which element ids count; see idFElementos.
/// </summary>
public void SetItemsActivos(IEnumerable<int> idFormatoElemento) {
    idFElementos = idFormatoElemento;
}

/// <summary>
/// Must be called before Parse. Without answers, the first element reference makes Eval fail.
/// </summary>
public void SetRespuestas(List<RegistroDatosElemento> respuestas)
{
    _respuesta = respuestas;
}

/// <summary>
/// The first loop pops vectorPolacoStack into pilaTmp, which restores postfix order with the first
/// item on top, and replaces references with numbers. The second loop runs a standard postfix
/// evaluation on resultados. Any failed lookup or division by zero sets _IsSuccessful to false.
/// </summary>
void Eval() {

    Stack<Object> pilaTmp = new Stack<Object>();
    Stack<Object> resultados = new Stack<object>();

    double res_actual;
    double op1 = 0;
    double op2 = 0;
    int idPreg = 0;

    // Pushed first so it sits at the bottom of pilaTmp and is handled last, where it stores the
    // final value.
    pilaTmp.Push(";");
    _IsSuccessful = true;

    //Iterar sobre el stack de los operadores y propiedades
    while (vectorPolacoStack.Count > 0) {

        Object valor = vectorPolacoStack.Pop();

        //Verificar si un object es numero (Es un Id de una pregunta, necesitamos su valor)
        if (Utils.TryConvertToInt(valor, ref idPreg)) {

            double valorPregunta = 0;
            if (GetValorFromData(idPreg, out valorPregunta)) {
                pilaTmp.Push(valorPregunta);
            } else {
                _IsSuccessful = false;
                break;
            }
        } else if (valor.ToString().StartsWith("!")) {  //Sacar valor de un elemento coorespondiente a una propiedad

            string val = valor.ToString();
            // A "!" prefix is stripped, and the rest is passed on as a literal operand.
            pilaTmp.Push(val.Substring(1));

        } else if (valor.ToString().StartsWith("&")) {

            // A "&" prefix marks an extra-field id, resolved through the current format. A
            // non-integer id fails the evaluation.
            string val = valor.ToString().Substring(1);

            int idFormatoElemento = 0;
            if (Utils.TryConvertToInt(val, ref idFormatoElemento)) {

                double valorLeido = 0;
                if (GetValorFromExtraFields(idFormatoElemento, out valorLeido)) {

                    pilaTmp.Push(valorLeido);
                } else {
                    _IsSuccessful = false;
                    break;
                }
            } else {
                _IsSuccessful = false;
                break;
            }
        } else {
            pilaTmp.Push(valor);
        }
    }

    //Recorrer el vector de Operadores
    bool banderaError = !_IsSuccessful;
    while (pilaTmp.Count > 0 && !banderaError) {
        string op_actual = pilaTmp.Pop().ToString();

        switch (op_actual) {
            case "+":
                op1 = Convert.ToDouble(resultados.Pop());
                op2 = Convert.ToDouble(resultados.Pop());
                resultados.Push(op1 + op2);
                break;
            case "-":
                // op1 is the right operand because it was pushed last. For "8 - 3", resultados
                // holds 8 then 3, so op1 = 3, op2 = 8 and 5 is pushed.
                op1 = Convert.ToDouble(resultados.Pop());
                op2 = Convert.ToDouble(resultados.Pop());
                resultados.Push(op2 - op1);
                break;
            case "*":
                op1 = Convert.ToDouble(resultados.Pop());
                op2 = Convert.ToDouble(resultados.Pop());
                resultados.Push(op2 * op1);
                break;
            case "/":
                op1 = Convert.ToDouble(resultados.Pop());
                op2 = Convert.ToDouble(resultados.Pop());
                // A zero divisor stops evaluation, and _resultado keeps its previous value.
                if (op1 != 0) {
                    resultados.Push(op2 / op1);
                } else {
                    _IsSuccessful = false;
                    banderaError = true;
                    break;
                }
                break;
            case ";":
                // Only this case writes _resultado. By this point resultados should hold just the
                // full expression's value.
                res_actual = Convert.ToDouble(resultados.Pop());
                _resultado = res_actual;
                _IsSuccessful = true;
                System.Console.WriteLine("Valor Actual: {0}", res_actual);
                resultados.Push(res_actual);
                break;
            // Operands, including numbers resolved in the first loop, go onto resultados as text.
            default:
                resultados.Push(op_actual);
                break;
        }
    }
}

/// <summary>
/// Gets the valor from the selected field at the answers list.
/// </summary>
/// <param name="idFormatoElemento">The identifier of the field</param>
/// <param name="valor">The valor that will be returned if the field was found at the answer list.</param>
/// <returns><c>false</c> if there is a field where is not possible to determine that field value; otherwise <c>true</c>.</returns>
private bool GetValorFromData(int idFormatoElemento, out double valor) {

    // Fails only when no answers were supplied. A missing answer or an inactive element yields 0
    // with success.
    valor = double.MinValue;
    bool method_result = false;

    if (_respuesta == null) {
        return method_result;
    }

    //Buscar pregunta y valor de la respuesta
    RegistroDatosElemento respuestaActual = _respuesta.Where(z => z.IdFormatoElemento == idFormatoElemento && z.ValorNumerico != double.MinValue).FirstOrDefault();

    if (respuestaActual != null) {

        //Si solo se evaluan ciertas preguntas (secciones que no se han evaluado).
        if (idFElementos != null) {

            if (idFElementos.Contains(respuestaActual.IdFormatoElemento)) {
                valor = respuestaActual.ValorNumerico;
                method_result = true;
            } else {
                valor = 0;
                method_result = true;
            }
        } else {
            valor = respuestaActual.ValorNumerico;
            method_result = true;
        }
    } else {
        valor = 0;
        method_result = true;
    }

    return method_result;
}

/// <summary>
/// Gets the valor from the selected field at the answers list.
/// </summary>
/// <param name="idFormatoElemento">The identifier of the field</param>
/// <param name="valor">The valor that will be returned if the field was found at the answer list.</param>
/// <returns><c>false</c> if there is a field where is not possible to determine that field value; otherwise <c>true</c>.</returns>
private bool GetValorFromExtraFields(int idFormatoElemento, out double valor) {

    valor = double.MinValue;
    bool method_result = false;

    if (_respuesta == null) {
        return method_result;
    }

    //Buscar pregunta y valor de la respuesta
    RegistroDatosElemento respuestaActual = _respuesta.Where(z => z.IdFormatoElemento == idFormatoElemento).FirstOrDefault();
    // Dereferences _formatoActual, which therefore has to be set before an "&" reference is
    // evaluated.
    FormatoElemento campoExtra = this._formatoActual.GetFormatoElemento(idFormatoElemento);

    if (respuestaActual != null && campoExtra != null) {

        TipoCampo tc = campoExtra.TipoCampo;

        // Catalog fields take their number from the catalog entry matching the answer. Other
        // fields use the format element's own Valor rather than the answer.
        if (tc == TipoCampo.Catalogo) {

            if (idFElementos != null) {

                if (idFElementos.Contains(respuestaActual.IdFormatoElemento)) {
                    valor = GetValorViaCatalogo(respuestaActual, campoExtra);
                    method_result = true;

                } else {

                    valor = 0;
                    method_result = true;
                }
            } else {

                valor = GetValorViaCatalogo(respuestaActual, campoExtra);
                method_result = true;
            }
        } else {

            if (idFElementos != null) {

                if (idFElementos.Contains(respuestaActual.IdFormatoElemento)) {
                    valor = campoExtra.Valor;
                    method_result = true;

                } else {

                    valor = 0;
                    method_result = true;
                }
            } else {

                valor = campoExtra.Valor;
                method_result = true;
            }
        }
    } else {
        // A missing answer or a missing format element counts as 0 and does not fail the
        // evaluation.
        valor = 0;
        method_result = true;

        return method_result;
    }

    return method_result;
}

private static double GetValorViaCatalogo(RegistroDatosElemento elementoFormato, FormatoElemento formatoElemento) {
    double result = 0;
    // Each iteration overwrites result, so with several selected ids the last one's ValorDouble
    // wins. With no ids the result is 0.
    foreach (int respuesta in elementoFormato.IdsRespuesta) {

        CatalogoElemento catalogoElem =
            formatoElemento.CatalogoElementos.Where(z => z.Id == respuesta).FirstOrDefault();

        result = catalogoElem.ValorDouble;
    }

    return result;
}



/// <summary>
/// Handles + and -, left associative, over Term operands. Because each operator moves to output
/// right after its right-hand Term, "a - b - c" becomes a b - c -.
/// </summary>
void Exp() {
		Term();
		while (lookAheadToken.kind == OP_SUM || lookAheadToken.kind == OP_SUB) {
			if (lookAheadToken.kind == OP_SUM) {
			    operadoresStack.Push(lookAheadToken.val);
				Get();
            }
                else {
                operadoresStack.Push(lookAheadToken.val);
				Get();
}
      Term();

      // The operator just pushed is normally on top here, since Term and Fi leave operadoresStack
      // as they found it.
      if (operadoresStack.Count > 0)
      {
          if (operadoresStack.Peek().Equals("+"))
          {
              vectorPolacoStack.Push(operadoresStack.Peek());
              operadoresStack.Pop();
          }
          if (operadoresStack.Count > 0 && operadoresStack.Peek().Equals("-"))
          {
              vectorPolacoStack.Push(operadoresStack.Peek());
              operadoresStack.Pop();
          }
      }
		}
    // Writes both stacks to the console as a trace after every Exp, including nested ones inside
    // parentheses.
    Console.WriteLine("VP");
    foreach (Object val in vectorPolacoStack) {
        Console.WriteLine("     {0}", val);
    }
    Console.WriteLine("OP");
    foreach (Object val in operadoresStack) {
        Console.WriteLine("     {0}", val);
    }
    Console.WriteLine("");
}

	/// <summary>
	/// On a match it consumes the token; otherwise it records a syntax error without consuming
	/// anything.
	/// </summary>
	void Expect(int n) {
	    if (lookAheadToken.kind == n) {
	        Get();
	    } else {
	        SynErr(n);
	    }
	}

	/// <summary>
	/// After an error it skips tokens until one belongs to the follow set row of set.
	/// </summary>
	void ExpectWeak(int n, int follow) {
		if (lookAheadToken.kind == n) Get();
		else {
			SynErr(n);
			while (!StartOf(follow)) Get();
		}
	}


	void Expresion2012() {
		Exp();
	}

	/// <summary>
	/// Identifiers, constants and properties go straight to output with their token text. A
	/// parenthesised group parses a full Exp.
	/// </summary>
	void Fi() {
		if (lookAheadToken.kind == IDENTIFICADOR) {
                        Get();
                        vectorPolacoStack.Push(lastRecognizedToken.val);
		} else if (lookAheadToken.kind == SIMBABREPARENTESIS) {
			 // Marker that separates operators inside the parentheses from any outer ones. It is
			 // removed after the closing parenthesis only if it is on top.
			 operadoresStack.Push("FONDO_FALSO");
                        Get();
			Exp();
             Expect(SIMBCIERRAPARENTESIS);
             if (operadoresStack.Peek().Equals("FONDO_FALSO")) {
                operadoresStack.Pop();
             }
		} else if (lookAheadToken.kind == CONSTANTE_OPERADORA) {
			Get();
            vectorPolacoStack.Push(lastRecognizedToken.val);
		} else if (lookAheadToken.kind == PROP_OPERADORA) {
			Get();
            vectorPolacoStack.Push(lastRecognizedToken.val);
		} else SynErr((int)ParserError.Invalid_Fi);
	}



/// <summary>
/// Shifts the lookahead into lastRecognizedToken and scans a new one. A token above maxT is
/// discarded and the scan repeats, and errDist counts only the tokens that are kept.
/// </summary>
void Get () {
    for (;;) {
        lastRecognizedToken = lookAheadToken;
        lookAheadToken = scanner.Scan();
        if (lookAheadToken.kind <= maxT) { ++errDist; break; }

        lookAheadToken = lastRecognizedToken;
    }
}

	/// <summary>
	/// Looks up whether the current lookahead kind belongs to row s of set.
	/// </summary>
	bool StartOf(int s) {
		return set[s, lookAheadToken.kind];
	}

	/// <summary>
	/// Reports at the lookahead's position, and only when enough tokens have passed since the
	/// previous error.
	/// </summary>
	void SynErr(int n) {
		if (errDist >= minErrDist) errors.SynErr(lookAheadToken.line, lookAheadToken.col, (ParserError)n);
		errDist = 0;
	}

    /// <summary>
    /// Handles * and / over Fi operands, binding tighter than Exp. "a + b * c" yields a b c * +
    /// because the * is emitted inside this Term, before Exp emits the +.
    /// </summary>
    void Term() {
		Fi();
		while (lookAheadToken.kind == OP_MULT || lookAheadToken.kind == OP_DIVI) {
			if (lookAheadToken.kind == OP_MULT) {
			    operadoresStack.Push(lookAheadToken.val);
                Get();
}
                else {
                operadoresStack.Push(lookAheadToken.val);
                Get();
}
      Fi();

      if (operadoresStack.Count > 0)
      {
          if (operadoresStack.Peek().Equals("*"))
          {
              vectorPolacoStack.Push(operadoresStack.Peek());
              operadoresStack.Pop();
          }
          if (operadoresStack.Count > 0 && operadoresStack.Peek().Equals("/"))
          {
              vectorPolacoStack.Push(operadoresStack.Peek());
              operadoresStack.Pop();
          }


      }
		}
	}

	/// <summary>
	/// Returns true when the separator is present. If a repeat-follow token is seen instead, it
	/// returns false without error. Otherwise it reports an error, skips tokens until one belongs
	/// to either follow row or row 0, and returns whether a syntax-follow token was reached.
	/// </summary>
	bool WeakSeparator(int n, int syFol, int repFol) {
	    int kind = lookAheadToken.kind;
		if (kind == n) {Get(); return true;}
		else if (StartOf(repFol)) {return false;}
		else {
			SynErr(n);
			while (!(set[syFol, kind] || set[repFol, kind] || set[0, kind])) {
				Get();
				kind = lookAheadToken.kind;
			}
			return StartOf(syFol);
		}
	}

	/// <summary>
	/// Row 0 holds only _EOF as true; StartOf and WeakSeparator index its columns by token kind.
	/// </summary>
	static readonly bool[,] set = {
		{T,x,x,x, x,x,x,x, x,x}
	};
} // end Parser
} // namespace VELRENIA.Business.Expresiones
