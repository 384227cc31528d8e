namespace Midazo.WMobile
{
    /// <summary>
    /// Result code of a web-service request; OK is 0, the OpCode of a successful call
    /// (Midazo.Mobile.Business.OperationCode.OperacionCorrecta).
    /// </summary>
    public enum PeticionOK
    {
        OK = 0
    }
}
