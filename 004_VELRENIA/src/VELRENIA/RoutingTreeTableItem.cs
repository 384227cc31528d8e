/*
 * Turns one route stop record (RutaElemento) into a list row item. It copies identifiers, dates
 * and coordinates, builds localized heading, subheading, address and notes strings, and picks the
 * row's background and text colors. The grouping field depends on the GlobalCache flags active
 * when the item is built. The Tag set here is what IdRutaElemento and the CompareTo ordering read
 * back later.
 */
using System;
using Android.App;
using Android.Graphics;
using Midazo.Mobile.Business;
using VELRENIA.Clases;
using VELRENIA.Clases.Rutas;

namespace VELRENIA
{
    /// <summary>
    /// Only the RutaElemento constructor fills the stop fields; the parameterless and heading-only
    /// constructors leave them at their defaults.
    /// </summary>
    public class RoutingTreeTableItem : BaseTableItem, IHasLabel, IComparable<RoutingTreeTableItem>
    {
        #region Constructors
        public int Estatus { get; set; }
        public int EstatusCumplimiento { get; set; }
        public DateTime FechaProgramada { get; set; }
        public string Referencia { get; set; }
        public string Domicilio { get; set; }
        public string Observaciones { get; set; }
        public Color colorCumplimientoView { get; set; }
        public Color colorCumplimientoText { get; set; }
        public double _latitud { get; set; }
        public double _longitud { get; set; }
        public int _tipo { get; set; }
        public string Agrupador { get; set; }
        public int TipoRuta { get; set; }

        public int Banderas { get; set; }

        public RoutingTreeTableItem(string heading) : base(heading) { }
        public RoutingTreeTableItem() { }

        public RoutingTreeTableItem(Activity context, RutaElemento rutaelemento)
        {
            this.Banderas = rutaelemento.Banderas;
            // Tag carries the stop Id, and IdRutaElemento and CompareTo both recover it through
            // ToString, so its text must be the numeric id.
            this.Tag = rutaelemento.Id;
            this.EstatusCumplimiento = rutaelemento.EstatusCumplimiento;
            this.FechaProgramada = rutaelemento.FechaProgramada;

            // With both the channel-detail and debug flags on, items group by Agrupador1 and
            // record the route's type; otherwise they group by Agrupador2 and TipoRuta keeps its
            // default 0.
            if (GlobalCache.Instance.IsCanalDetalle && GlobalCache.Instance.DebugIsON)
            {
                this.Agrupador = rutaelemento.Agrupador1;
                this.TipoRuta = rutaelemento.Ruta.Tipo;
            }
            else
            {
                this.Agrupador = rutaelemento.Agrupador2;
            }

            this.SubHeading = string.Format("{0} {1}", context.Resources.GetString(Resource.String.clienteRuta), rutaelemento.ClienteNombre ?? string.Empty);
            this.Heading = string.Format("{0} {1}", context.Resources.GetString(Resource.String.codigoClienteCaptura), rutaelemento.ClienteClave);

            this.Referencia = rutaelemento.Referencia;
            this._latitud = rutaelemento.Latitud;
            this._longitud = rutaelemento.Longitud;
            this._tipo = rutaelemento.IdTipo;

            // The five address parts are joined with single spaces in the order state,
            // municipality, neighborhood, street, postal code, so an empty part still leaves its
            // separator.
            this.Domicilio = String.Format("{0} {1} {2} {3} {4}",
                 rutaelemento.Domicilio.Estado,
                 rutaelemento.Domicilio.Municipio,
                 rutaelemento.Domicilio.Colonia,
                 rutaelemento.Domicilio.Calle,
                 rutaelemento.Domicilio.CodigoPostal);

            string obs = string.Empty;

            // Stop-level notes win; company notes are used only when the stop has none and the
            // address links to a company with a positive IdEmpresa, otherwise the label is
            // followed by empty text.
            if (rutaelemento.Observaciones.Length > 0)
            {
                obs = rutaelemento.Observaciones;
            }
            else
            {
                if (rutaelemento.Domicilio != null && (rutaelemento.Domicilio.IdEmpresa > 0 && rutaelemento.Domicilio.Empresa != null))
                {
                    obs = rutaelemento.Domicilio.Empresa.Observaciones;
                }
            }

            this.Observaciones = string.Format("{0} {1}", context.Resources.GetString(Resource.String.observaciones), obs);

            // -1 means no explicit color, so the fulfilment status picks a colored background with
            // white text, and any unlisted status, for example 0 or 3, falls back to white with
            // black text.
            if (rutaelemento.IdColor == -1) // no hay color seleccionado
            {
                switch (rutaelemento.EstatusCumplimiento)
                {
                    case 2: // Completo
                        this.colorCumplimientoView = Color.Green;
                        this.colorCumplimientoText = Color.White;
                        break;
                    case 1: // Parcial
                        this.colorCumplimientoView = Color.Yellow;
                        this.colorCumplimientoText = Color.White;
                        break;
                    case 4: // Rechazado
                        this.colorCumplimientoView = Color.Red;
                        this.colorCumplimientoText = Color.White;
                        break;
                    case 5: // Ya realizado
                        this.colorCumplimientoView = Color.Orange;
                        this.colorCumplimientoText = Color.White;
                        break;
                    default:
                        this.colorCumplimientoView = Color.White;
                        this.colorCumplimientoText = Color.Black;
                        break;
                }
            }
            else
            {
                // Any other IdColor is read as a packed ARGB int and rebuilt component by
                // component; for example 0xFF00FF00 gives a 255, r 0, g 255, b 0, an opaque green,
                // always with black text.
                var r = Color.GetRedComponent(rutaelemento.IdColor);
                var g = Color.GetGreenComponent(rutaelemento.IdColor);
                var b = Color.GetBlueComponent(rutaelemento.IdColor);
                var a = Color.GetAlphaComponent(rutaelemento.IdColor);

                this.colorCumplimientoView = Color.Argb(a, r, g, b);
                this.colorCumplimientoText = Color.Black;
            }

        }
        #endregion


        public int IdRutaElemento
        {
            get { return Convert.ToInt32(Tag.ToString()); }
        }

        #region IHasLabel Members
        public string Label
        {
            get { return Heading; }
        }

        public DateTime Date
        {
            get { return FechaProgramada; }
        }
        #endregion

        #region IComparable Members      

        /// <summary>
        /// Ordering compares Tag text rather than numbers, so id 10 sorts before id 9 because "1"
        /// precedes "9".
        /// </summary>
        int IComparable<RoutingTreeTableItem>.CompareTo(RoutingTreeTableItem other)
        {
            string s = Tag.ToString();
            string t = other.Tag.ToString();
            return s.CompareTo(t);
        }
        #endregion
    }
}
