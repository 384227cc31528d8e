namespace Midazo.Mobile.Business.Managers.Polizas
{
    /// <summary>
    /// A policy's send state (Poliza.IsPendiente): 1 while only the header is pending, 2 once the
    /// header is on the server (SyncPoliza writes 2 after a successful send). 0 is neither.
    /// </summary>
    public enum ERecordSyncStatus
    {
        PENDING_WITHOUT_REGISTROS = 1,
        PENDING_WITH_REGISTROS = 2
    }
}
