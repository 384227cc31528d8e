/*
 * Row model for an account element in a list: plain properties hold status, folio, header and
 * subheader text, route and account ids, ticket type and a checked flag, all starting at zero,
 * false or empty strings rather than null. The display label and the sort order come from members
 * inherited from BaseTableItem, Heading and Tag, not from the fields declared here.
 */
using System;
using Android.Content;

using VELRENIA.Cobranza.Variables;

namespace VELRENIA.Cobranza.Adapters
{
    public class CuentaElementoTableItem : BaseTableItem
        , IComparable<RoutingTreeTableItem>
    {
        #region Variables

        /// <summary>
        /// Backing fields; strings start empty, so Header, IdFolio and Subheader read as empty
        /// rather than null until a setter assigns something else.
        /// </summary>
        private int _Estatus = 0;
        private string _Header = string.Empty;
        private string _IdFolio = string.Empty;
        private int _IdCuentaElemento = 0;
        private int _IdRutaElemento = 0;
        private int _IdRutaElementoCuenta = 0;
        private string _Subheader = string.Empty;
        private int _TipoTicket = 0;
        private bool _IsChecked = false;

        #endregion

        #region Propiedades

        public int TipoTicket
        {
            get
            {
                return _TipoTicket;
            }
            set
            {
                _TipoTicket = value;
            }
        }

        public string IdFolio
        {
            get
            {
                return _IdFolio;
            }
            set
            {
                _IdFolio = value;
            }
        }

        public int Estatus
        {
            get
            {
                return _Estatus;
            }
            set
            {
                _Estatus = value;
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

        public int IdCuentaElemento
        {
            get
            {
                return _IdCuentaElemento;
            }
            set
            {
                _IdCuentaElemento = value;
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

        public bool IsChecked
        {
            get
            {
                return _IsChecked;
            }
            set
            {
                _IsChecked = value;
            }
        }

        /// <summary>
        /// Returns the inherited Heading rather than the Header property declared in this class, so
        /// assigning Header does not by itself feed Label.
        /// </summary>
        public string Label
        {
            get
            {
                return Heading;
            }
        }

        #endregion

        #region IComparable

        /// <summary>
        /// Compares the string form of each item's Tag with culture-aware string comparison, so
        /// ordering is textual: tags 10 and 9 put "10" first because '1' sorts before '9'. A null
        /// Tag on either side, or a null other, throws.
        /// </summary>
        int IComparable<RoutingTreeTableItem>.CompareTo(RoutingTreeTableItem other)
        {
            string first, second;

            first = this.Tag.ToString();
            second = other.Tag.ToString();

            return first.CompareTo(second);
        }

        #endregion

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
    }
}
