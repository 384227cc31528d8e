/*
 * Six validation kinds, Ninguna zero through MenorIgual five, explicitly numbered.
 */
namespace VELRENIA.Controles
{
    public enum ValidacionTipo
    {
        Ninguna = 0, Mayor = 1, Igual = 2, Menor = 3,
        MayorIgual = 4, MenorIgual = 5
    }
}
