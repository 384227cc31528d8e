namespace Midazo.Mobile.Business
{
    /// <summary>
    /// Kind of sync report sent to the server (SyncReportStruct.Tipo): the run's start report, the
    /// per-file download results, and the closing report.
    /// </summary>
    public enum SyncReportEnum
    {
        Normal = 0,
        Archivos = 1,
        Finish = 2
    }
}
