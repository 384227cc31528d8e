/*
 * Holds one entry of a Gestion's Elementos or Pagos list: an amount, account and type ids, an
 * anomaly id, notes and its own GPS record. Gestion sums Importe across these objects, filters
 * them by TipoCuenta and stamps IdGestion through SetId. The GPS id is kept in step with the
 * attached RegistroGps object rather than stored alone, and each instance gets its own Guid on
 * construction.
 */
using Android.Net;
using Android.Util;
using System;

namespace VELRENIA.Clases.Cobranza
{
    public class GestionElemento : BaseClase
    {
        #region Propiedades

        private int _IdTipoCuenta;
        /// <summary>
        /// No initializer, so it starts at 0, while the Gestion-level IdTipoCuentaRef starts at -1.
        /// </summary>
        private int _IdTipoCuentaRef;
        private int _IdTipoPago;
        private int _IdAnomalia;
        private double _Importe;
        private int _NumAdicionales;
        /// <summary>
        /// Not set by the constructor, so it keeps the default until assigned, unlike Gestion,
        /// which stamps the current time.
        /// </summary>
        private DateTime _FechaCreacion = Constantes.DefaultDatetime;
        private int _IdBancoRef = -1;
        private int _IdCuenta = -1;
        private int _IdCuentaElemento = -1;
        /// <summary>
        /// Stays -1 until Gestion.SetId copies the parent's id in.
        /// </summary>
        private int _IdGestion = -1;
        private int _idRegistroGps = -1;
        private int _IdTipo = -1;
        private string _Observaciones = string.Empty;
        /// <summary>
        /// Each element starts with its own RegistroGps object, so IdRegistroGps reads through to
        /// it unless the object is set to null.
        /// </summary>
        private RegistroGps _registroGps = new RegistroGps();
        private Guid _UniqueId = Guid.Empty;

        #endregion Propiedades

        public GestionElemento()
        {
            this._UniqueId = Guid.NewGuid();
        }

        #region Propiedad

        public DateTime FechaCreacion
        {
            get
            {
                return _FechaCreacion;
            }
            set
            {
                _FechaCreacion = value;
            }
        }
        public int IdBancoRef
        {
            get
            {
                return _IdBancoRef;
            }
            set
            {
                _IdBancoRef = value;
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
        public int IdGestion
        {
            get
            {
                return _IdGestion;
            }
            set
            {
                _IdGestion = value;
            }
        }
        /// <summary>
        /// The attached RegistroGps wins when present: setting 5 writes 5 to both RegistroGps.Id
        /// and the field; if RegistroGps is later replaced by an object with Id 9, the getter
        /// returns 9, and only after RegistroGps is set to null does it fall back to the stored 5.
        /// </summary>
        public int IdRegistroGps
        {
            get
            {
                if (this.RegistroGps != null)
                {
                    return this.RegistroGps.Id;
                }

                return this._idRegistroGps;
            }
            set
            {
                if (this.RegistroGps != null)
                {
                    this.RegistroGps.Id = value;
                }

                this._idRegistroGps = value;
            }
        }
        public int IdTipo
        {
            get
            {
                return _IdTipo;
            }
            set
            {
                _IdTipo = value;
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
        public int IdTipoCuentaRef
        {
            get
            {
                return _IdTipoCuentaRef;
            }
            set
            {
                _IdTipoCuentaRef = value;
            }
        }
        public int IdTipoPago
        {
            get
            {
                return _IdTipoPago;
            }
            set
            {
                _IdTipoPago = value;
            }
        }
        public double Importe
        {
            get
            {
                return _Importe;
            }
            set
            {
                _Importe = value;
            }
        }
        public int NumAdicionales
        {
            get
            {
                return _NumAdicionales;
            }
            set
            {
                _NumAdicionales = value;
            }
        }
        public string Observaciones
        {
            get
            {
                return _Observaciones;
            }
            set
            {
                _Observaciones = value;
            }
        }
        public RegistroGps RegistroGps
        {
            get
            {
                return _registroGps;
            }
            set
            {
                _registroGps = value;
            }
        }
        public Guid UniqueId
        {
            get
            {
                return _UniqueId;
            }
            set
            {
                _UniqueId = value;
            }
        }
        /// <summary>
        /// Plain cast with no range check; an IdTipoCuenta with no matching member still yields
        /// that numeric enum value, so TienePago never matches it against a named member.
        /// </summary>
        public TipoCuentaElemento TipoCuenta
        {
            get
            {
                return (TipoCuentaElemento)IdTipoCuenta;
            }
        }
        public int IdAnomalia { get => _IdAnomalia; set => _IdAnomalia = value; }

        #endregion Propiedad

    }
}
