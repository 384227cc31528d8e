/*
 * A titled group of EnvioTableItem rows; EnvioActivity compares CellId with "sectionEnvio" to find
 * the stage rows.
 */
using System.Collections.Generic;
using Midazo.WMobile;

namespace VELRENIA
{
    public class SectionData2 : BaseTableItem
    {
        #region Properties
        public string Title { get; set; }
        public string CellId { get; set; }
        public IList<EnvioTableItem> Data { get; set; }
        #endregion

        #region Constructors
        public SectionData2(string cellId)
        {
            this.Title = string.Empty;
            this.CellId = cellId;
            this.Data = new List<EnvioTableItem>();
        }
        #endregion

        #region Implementations
        /// <summary>
        /// Gives every row in the section the same status, stored as the enum's int value.
        /// </summary>
        public void SetEstatus(Estado estado)
        {
            foreach (var item in Data)
            {
                item.Estatus = (int)estado;
            }
        }
        #endregion
    }
}
