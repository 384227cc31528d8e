namespace VELRENIA.Clases
{
    /// <summary>
    /// Send status of a record (a push-message log, a message's state): NONE has nothing to send,
    /// PENDING is waiting to be sent. Constants, so they go straight into int Estatus columns.
    /// </summary>
    public static class StatusControl
    {
        public const int NONE = 0;
        public const int PENDING = 1;
    }
}
