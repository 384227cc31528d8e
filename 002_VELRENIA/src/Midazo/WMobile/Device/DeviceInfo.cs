namespace Midazo.WMobile.Device
{
    /// <summary>
    /// What the device tells the equipment service about itself when it asks to be activated.
    /// </summary>
    public class DeviceInfo
    {
        #region Propiedades

        public string SerialNumber { get; set; }

        public string SubscriberID { get; set; }

        public string AppVersion { get; set; }

        public string OsVersion { get; set; }

        public string OsName { get; set; }

        public string Fabricante { get; set; }

        public string Modelo { get; set; }

        public string VersionSistemaOperativo { get; set; }

        public string Telefono { get; set; }

        public string TipoSistemaOperativo { get; set; }

        #endregion
    }
}
