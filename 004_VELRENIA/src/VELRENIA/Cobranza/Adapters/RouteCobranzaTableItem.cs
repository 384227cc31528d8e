/*
 * Row model for a collection route entry, built from a RutaElementoCuentaDisplay: the constructor
 * copies name, display text, scheduled date, ids and completion status, turning booleans into 0 or
 * 1 ids. An item can hold child items in a lazily created list, read back by index. Through
 * IHasLabel it exposes a label from the inherited Heading, the scheduled date and a date-only
 * grouping key; sorting against RoutingTreeTableItem uses Tag text, and CheckColores maps two
 * flags to a code of 0, 1 or 2.
 */
using System;
using System.Collections.Generic;
using Android.Content;

using VELRENIA.Cobranza.Variables;

namespace VELRENIA.Cobranza.Adapters
{
    public class RouteCobranzaTableItem : BaseTableItem
        , IHasLabel
        , IComparable<RoutingTreeTableItem>
    {
        #region Variables

        /// <summary>
        /// Starts at the construction time, but the constructor immediately replaces it with the
        /// display record's scheduled date.
        /// </summary>
        private DateTime _FechaProgramada = DateTime.Now;
        /// <summary>
        /// Null until the first AddElementos call or an explicit assignment through Elementos.
        /// </summary>
        private List<RouteCobranzaTableItem> _Elementos;
        private string _Header = string.Empty;
        private string _Subheader = string.Empty;
        private int _IdMasTarde = 0;
        private int _IdRutaElemento = 0;
        private int _IdRutaElementoCuenta = 0;
        private int _IdCuenta = 0;
        private int _IdTipoCuenta = 0;
        private int _IdTipoCuentaElemento = 0;
        private bool _Par = false;
        private bool _TipoHeader = false;
        private int colorEtiqueta = 0;
        private bool masTarde = false;
        private bool _Cumplido = false;
        private int _TipoRuta = 0;

        private double _latitud;
        private double _longitud;

        #endregion

        #region Cargareando

        /// <summary>
        /// Empties the list but keeps the instance; does nothing when no child was ever added.
        /// </summary>
        public void ClearElementos()
        {
            if (_Elementos != null)
            {
                _Elementos.Clear();
            }
        }

        /// <summary>
        /// Creates the list on the first add; later adds append in call order, with no check for
        /// duplicates.
        /// </summary>
        public void AddElementos(RouteCobranzaTableItem nodeRutaElemento)
        {
            if (_Elementos == null)
            {
                _Elementos = new List<RouteCobranzaTableItem>();
            }

            _Elementos.Add(nodeRutaElemento);
        }
        #endregion

        #region Mas_Tarde
        /// <summary>
        /// Indexes Elementos directly: before any child is added the list is null and this throws
        /// NullReferenceException, and an index outside 0 to Count-1 throws
        /// ArgumentOutOfRangeException.
        /// </summary>
        public RouteCobranzaTableItem getChildRoute (int value)
        {
            return Elementos[value];
        }
        #endregion



        #region Propiedades

        public DateTime FechaProgramada
        {
            get
            {
                return _FechaProgramada;
            }
            set
            {
                _FechaProgramada = value;
            }
        }

        public string Header
        {
            get
            {
                return _Header;
            }
            set
            {
                _Header = value;
            }
        }

        /// <summary>
        /// The setter replaces the whole list; assigning null sends the next AddElementos back to
        /// lazy creation.
        /// </summary>
        public List<RouteCobranzaTableItem> Elementos
        {
            get
            {
                return _Elementos;
            }
            set
            {
                _Elementos = value;
            }
        }

        public int IdCuenta
        {
            get
            {
                return _IdCuenta;
            }
            set
            {
                _IdCuenta = value;
            }
        }

        public int IdMasTarde
        {
            get
            {
                return _IdMasTarde;
            }
            set
            {
                _IdMasTarde = value;
            }
        }

        public int IdRutaElemento
        {
            get
            {
                return _IdRutaElemento;
            }
            set
            {
                _IdRutaElemento = value;
            }
        }

        public int IdRutaElementoCuenta
        {
            get
            {
                return _IdRutaElementoCuenta;
            }
            set
            {
                _IdRutaElementoCuenta = value;
            }
        }

        public int IdTipoCuenta
        {
            get
            {
                return _IdTipoCuenta;
            }
            set
            {
                _IdTipoCuenta = value;
            }
        }

        public int IdTipoCuentaElemento
        {
            get
            {
                return _IdTipoCuentaElemento;
            }
            set
            {
                _IdTipoCuentaElemento = value;
            }
        }

        #endregion

        #region IHasLabel

        /// <summary>
        /// Reads the inherited Heading, not the Header filled from the display record's Nombre.
        /// </summary>
        public string Label
        {
            get
            {
                return this.Heading;
            }
        }

        public DateTime Date
        {
            get
            {
                return this.FechaProgramada;
            }
        }

        #endregion

        public double Latitud
        {
            get
            {
                return _latitud;
            }
            set
            {
                _latitud = value;
            }
        }

        public double Longitud
        {
            get
            {
                return _longitud;
            }
            set
            {
                _longitud = value;
            }
        }

        public string Subheader
        {
            get
            {
                return _Subheader;
            }
            set
            {
                _Subheader = value;
            }
        }

        /// <summary>
        /// Formats the IHasLabel date with "yyyy/MM/dd", dropping the time so items on the same
        /// calendar day share a key; the "/" is the current culture's date separator, so the text
        /// can differ between cultures.
        /// </summary>
        public string Agrupador
        {
            get
            {
                return ((IHasLabel)this).Date.ToString("yyyy/MM/dd");
            }
        }

        public int TipoRuta
        {
            get
            {
                return _TipoRuta;
            }
        }

        public int ColorEtiqueta
        {
            get
            {
                return colorEtiqueta;
            }
            set
            {
                colorEtiqueta = value;
            }
        }

        public bool TipoHeader
        {
            get
            {
                return _TipoHeader;
            }
            set
            {
                _TipoHeader = value;
            }
        }

        /// <summary>
        /// Copies display fields in one pass; MasTarde, IdTipo and Visitado become 1 when true and
        /// 0 when false, for example Visitado true gives IdTipoCuentaElemento 1. Latitud, Longitud,
        /// ColorEtiqueta and Par are not set here and keep 0 or false.
        /// </summary>
        public RouteCobranzaTableItem(VELRENIA.Cobranza.RutaElementoCuentaDisplay rutaElemento)
            : base()
        {
            this.Header = rutaElemento.Nombre;
            this.Subheader = rutaElemento.DisplayInfo;

            this.FechaProgramada = rutaElemento.FechaProgramada;
            this.IdMasTarde = rutaElemento.MasTarde ? 1 : 0;
            this.IdRutaElemento = rutaElemento.IdRutaElemento;
            this.IdRutaElementoCuenta = rutaElemento.IdRutaElementoCuenta;
            this.IdTipoCuenta = rutaElemento.IdTipo ? 1 : 0;
            this.IdTipoCuentaElemento = rutaElemento.Visitado ? 1 : 0;
            this.TipoHeader = rutaElemento.TipoHeader;
            this.IdCuenta = rutaElemento.IdCuenta;
            this.Complete = rutaElemento.EstatusCumplimiento;
        }

        #region IComparable

        /// <summary>
        /// Same ordering as the account element rows: culture-aware comparison of each Tag's string
        /// form, throwing when a Tag or the other item is null.
        /// </summary>
        int IComparable<RoutingTreeTableItem>.CompareTo(RoutingTreeTableItem other)
        {
            string first, second;

            first = this.Tag.ToString();
            second = other.Tag.ToString();

            return first.CompareTo(second);
        }

        #endregion

        #region Colores

        /// <summary>
        /// Maps two flags without touching state: (false, true) gives 0, (true, false) gives 1, and
        /// both true or both false give 2.
        /// </summary>
        public int CheckColores(bool isAtraso, bool isRegular)
        {
            if (isAtraso == false && isRegular == true)
            {
                return 0;
            }
            else if(isAtraso == true && isRegular == false)
            {
                return 1;
            }
            return 2;
        }

        public bool Par
        {
            get
            {
                return _Par;
            }
            set
            {
                _Par = value;
            }
        }

        public bool Complete
        {
            get
            {
                return _Cumplido;
            }
            set
            {
                _Cumplido = value;
            }
        }
        #endregion
    }
}
