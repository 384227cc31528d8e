/*
 * Java-compatible data holder with two text values and a time; it has no behaviour of its own.
 */
using System;
using Java.Lang;

namespace VELRENIA
{
    public class ChildBaseTableItem : Java.Lang.Object
    {
        #region Members

        public string txtChild1
        {
            get;
            set;
        }
        public string txtChild2
        {
            get;
            set;
        }
        public DateTime hora { get; set; }

        #endregion
    }
}
