namespace VELRENIA.Sync
{
    /// <summary>
    /// One row of the catalog download list: the table as the heading, its progress message as
    /// the subheading and the table's TablaEnum value in Tag.
    /// </summary>
    public class SyncTableItem : BaseTableItem
    {
    }
}
