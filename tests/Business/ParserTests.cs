using System.Collections.Generic;
using VELRENIA.Business.Expresiones;
using VELRENIA.Clases;
using Xunit;

namespace VELRENIA.Tests.Business
{
    public class ParserTests
    {
        static List<RegistroDatosElemento> Respuestas(params (int id, double valor)[] valores)
        {
            var lista = new List<RegistroDatosElemento>();
            foreach (var v in valores)
            {
                lista.Add(new RegistroDatosElemento { IdFormatoElemento = v.id, ValorNumerico = v.valor });
            }
            return lista;
        }

        static Parser Evalua(string formula, List<RegistroDatosElemento> respuestas)
        {
            var parser = new Parser(formula);
            parser.SetRespuestas(respuestas);
            parser.FormatoActual = new Formato();
            parser.Parse();
            return parser;
        }

        [Fact]
        public void Parse_EvaluatesAnswersAndConstantsWithPrecedenceAndParentheses()
        {
            var respuestas = Respuestas((10, 8), (11, 2), (12, 3));

            var suma = Evalua("10 + 11 * 12", respuestas);
            Assert.True(suma.IsSuccessful);
            Assert.Equal(14, suma.Resultado);

            var agrupada = Evalua("(10 - 11) / 12", respuestas);
            Assert.True(agrupada.IsSuccessful);
            Assert.Equal(2, agrupada.Resultado);

            var conConstante = Evalua("10 * !0.5 - !1", respuestas);
            Assert.True(conConstante.IsSuccessful);
            Assert.Equal(3, conConstante.Resultado);
            Assert.Equal(0, conConstante.errors.count);
        }

        [Fact]
        public void Parse_CountsOnlyActiveElements_AndRefusesDivisionByZero()
        {
            var respuestas = Respuestas((10, 8), (11, 2));
            var parser = new Parser("10 + 11");
            parser.SetRespuestas(respuestas);
            parser.SetItemsActivos(new[] { 10 });
            parser.Parse();
            Assert.True(parser.IsSuccessful);
            Assert.Equal(8, parser.Resultado);

            var cero = Evalua("10 / !0", respuestas);
            Assert.False(cero.IsSuccessful);
        }

        [Fact]
        public void Parse_ReportsASyntaxError()
        {
            var parser = Evalua("10 11", Respuestas((10, 8)));
            Assert.Equal(1, parser.errors.count);
        }

        [Fact]
        public void Parse_WithoutAnswers_FailsInsteadOfThrowing()
        {
            var parser = new Parser("10 + 11");
            parser.FormatoActual = new Formato();
            parser.Parse();
            Assert.False(parser.IsSuccessful);
        }
    }
}
