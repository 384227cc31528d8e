namespace Midazo.WMobile
{
    /// <summary>
    /// The device's system kind, read as a number from the "SistemaDevice" app setting and kept in
    /// GlobalCache.DeviceSistema. The number is stored as given; no value has a name yet.
    /// </summary>
    public enum DeviceSistema
    {
    }
}
