using VELRENIA.Clases;
using VELRENIA.Data.Fields;

namespace Midazo.Mobile.Business.Clases.Rutas
{
    /// <summary>
    /// A prize of a route, seeded at one route element and won at another. Estatus holds the
    /// Enviado column. The column constants are those of PremioFields.
    /// </summary>
    public class Premio : BaseClase
    {
        #region Columns

        public const string NOMBRE_TABLA = PremioFields.TableName;
        public const string COLUMN_ID = PremioFields.Id;
        public const string COLUMN_ID_RUTA = PremioFields.IdRuta;
        public const string COLUMN_FOLIO = PremioFields.Folio;
        public const string COLUMN_ID_RUTAELEMENTO_SEMBRADO = PremioFields.IdRutaElementoSembrado;
        public const string COLUMN_ID_RUTAELEMENTO_GANADO = PremioFields.IdRutaElementoGanado;
        public const string COLUMN_CANTIDAD_PREMIO = PremioFields.CantidadPremio;
        public const string COLUMN_ENVIADO = PremioFields.Enviado;

        #endregion

        #region Properties

        public int IdRuta { get; set; }
        public int Folio { get; set; }
        /// <summary>
        /// The route element where the prize was seeded (column IdRutaElementoSembrado).
        /// </summary>
        public int RutaElementoSembrado { get; set; }
        /// <summary>
        /// The route element where the prize was won (column IdRutaElementoGanado).
        /// </summary>
        public int RutaElementoGanado { get; set; }
        public double CantidadPremio { get; set; }

        #endregion Properties
    }
}
