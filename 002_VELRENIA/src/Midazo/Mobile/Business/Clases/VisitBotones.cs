using System.Collections.Generic;

namespace Midazo.Mobile.Business.Clases
{
    /// <summary>
    /// The buttons of the visit screen as the device is configured: in the order they are shown.
    /// </summary>
    public class VisitBotones
    {
        #region Properties

        public List<VisitBotonesOrden> orden { get; set; } = new List<VisitBotonesOrden>();

        #endregion Properties
    }

    /// <summary>
    /// One button of the visit screen: Posicion is its two-letter key (a VisitBotonesKey
    /// description, e.g. "CH" check, "PO" pólizas) and Etiquetas its labels; the check button uses
    /// the first for check-in and the second for check-out. A Java.Lang.Object so a button can carry
    /// it as its Tag.
    /// </summary>
    public class VisitBotonesOrden : Java.Lang.Object
    {
        #region Properties

        public string Posicion { get; set; } = string.Empty;

        public List<string> Etiquetas { get; set; } = new List<string>();

        #endregion Properties
    }
}
