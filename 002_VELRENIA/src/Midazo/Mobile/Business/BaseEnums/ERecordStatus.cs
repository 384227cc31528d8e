namespace Midazo.Mobile.Business.BaseEnums
{
    /// <summary>
    /// Record status kept in an entity's Estatus column.
    /// </summary>
    public enum ERecordStatus
    {
        ACTIVE = 1
    }
}
