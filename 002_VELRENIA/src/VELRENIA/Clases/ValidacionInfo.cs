namespace VELRENIA.Clases
{
    /// <summary>
    /// One row of a validation query that the server stores in a device parameter (e.g.
    /// "validacioninfocheckout"). ValorInt1 = 1 asks to show ValorString1; ValorInt2 = 1 lets the
    /// user go on anyway.
    /// </summary>
    public class ValidacionInfo
    {
        public int ValorInt1 { get; set; }

        public int ValorInt2 { get; set; }

        public string ValorString1 { get; set; }
    }
}
