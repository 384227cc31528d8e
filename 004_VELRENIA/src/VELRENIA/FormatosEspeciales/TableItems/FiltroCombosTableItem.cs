namespace VELRENIA.FormatosEspeciales.TableItems
{
    /// <summary>
    /// One filter combo of a special format: Id is the filter's position (the column index of the
    /// key parts) and Nombre the name shown above its spinner.
    /// </summary>
    public class FiltroCombosTableItem : Java.Lang.Object
    {
        #region Properties

        public int Id { get; set; }

        public string Nombre { get; set; }

        #endregion
    }
}
