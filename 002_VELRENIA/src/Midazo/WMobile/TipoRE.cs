namespace Midazo.WMobile
{
    /// <summary>
    /// Where a route stop lives: Local for one created on the device (RutaElementoLocal), Normal
    /// for one downloaded from the server. Local is 0 as in TipoRutaElemento.
    /// </summary>
    public enum TipoRE
    {
        Local = 0,
        Normal = 1
    }
}
