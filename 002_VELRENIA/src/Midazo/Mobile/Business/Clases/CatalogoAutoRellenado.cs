namespace Midazo.Mobile.Business.Clases
{
    /// <summary>
    /// One suggestion for auto-filling a field from a catalog: the catalog entry's Id and the text
    /// (valor) put in the field. A Java.Lang.Object so lists and views can hold it.
    /// </summary>
    public class CatalogoAutoRellenado : Java.Lang.Object
    {
        #region Properties

        public int Id { get; set; } = -1;

        public string valor { get; set; } = string.Empty;

        #endregion Properties
    }
}
