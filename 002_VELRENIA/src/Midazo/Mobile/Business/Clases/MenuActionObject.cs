using Midazo.Mobile.Business.Business.Enums;

namespace Midazo.Mobile.Business.Clases
{
    /// <summary>
    /// One tile of the main menu: the action it runs and its label. A Java.Lang.Object so the grid
    /// adapter can hand it out and a button can carry it as its Tag.
    /// </summary>
    public class MenuActionObject : Java.Lang.Object
    {
        #region Properties

        public MenuActions accion { get; set; }

        public string etiqueta { get; set; } = string.Empty;

        #endregion Properties
    }
}
