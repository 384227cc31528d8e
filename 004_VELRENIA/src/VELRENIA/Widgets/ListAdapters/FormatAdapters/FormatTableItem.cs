using VELRENIA.Clases;

namespace VELRENIA.Widgets.ListAdapters.FormatAdapters
{
    /// <summary>
    /// A form as a list row: its name as the heading (the sort key), its key as the subheading
    /// and its Id in Tag.
    /// </summary>
    public class FormatTableItem : BaseTableItem
    {
        #region Constructors

        public FormatTableItem(Formato formato) : base(formato.Nombre)
        {
            SubHeading = formato.Clave;
            Tag = formato.Id;
        }

        #endregion
    }
}
