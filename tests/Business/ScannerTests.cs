using System.Collections.Generic;
using VELRENIA.Business.Expresiones;
using Xunit;

namespace VELRENIA.Tests.Business
{
    public class ScannerTests
    {
        static List<Token> Tokens(string formula)
        {
            var scanner = new Scanner(formula);
            var tokens = new List<Token>();
            Token t;
            do
            {
                t = scanner.Scan();
                tokens.Add(t);
            } while (t.kind != 0);
            return tokens;
        }

        [Fact]
        public void Scan_SplitsAFormulaIntoTheParserKinds()
        {
            var tokens = Tokens("(15 + &7) * !0.16\n/ 3");
            Assert.Equal(new[] { 2, 1, 4, 11, 3, 6, 10, 7, 1, 0 }, tokens.ConvertAll(z => z.kind).ToArray());
            Assert.Equal(new[] { "(", "15", "+", "&7", ")", "*", "!0.16", "/", "3", "" }, tokens.ConvertAll(z => z.val).ToArray());
            Assert.Equal(2, tokens[8].line);
            Assert.Equal(3, tokens[8].col);
        }

        [Fact]
        public void Scan_GivesAnUnknownSymbolTheKindAboveTheGrammar()
        {
            var tokens = Tokens("2 % x");
            Assert.Equal(new[] { 1, 12, 12, 0 }, tokens.ConvertAll(z => z.kind).ToArray());
        }
    }
}
