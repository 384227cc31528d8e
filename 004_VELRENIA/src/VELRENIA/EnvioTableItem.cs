/*
 * A list row: Section decides how EnvioAdapter draws it, and Estatus holds its stage status as an
 * int.
 */
using Android.Views;


namespace VELRENIA
{
    public class EnvioTableItem : BaseTableItem
    {
        #region Members
        public string ImageName { get; set; }

        public int Estatus { get; set; }
        public int Section { get; set; }
        #endregion        
    }
}
