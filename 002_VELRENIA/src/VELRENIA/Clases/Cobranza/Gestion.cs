/*
 * Models one collection visit on an account: two lists of GestionElemento, Elementos and Pagos,
 * plus account, route, closing and server ids, dates, flags, notes and a GPS record. Callers fill
 * the lists through the Add and Set methods, which keep the same list instances, and read totals
 * through the GetImporte methods. EstaPagado compares the summed Pagos with the summed Elementos
 * to decide whether they balance. SetId copies a new id onto the record and onto every element in
 * both lists, so it has to run after the lists are filled; elements added later keep IdGestion -1.
 */
using Android.Util;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;

namespace VELRENIA.Clases.Cobranza
{
    public class Gestion : BaseClase
    {
        #region Propiedades

        /// <summary>
        /// Stored as the GestionBanderas enum but exposed as an int through Banderas;
        /// BanderasOperacion is a separate value not tied to it.
        /// </summary>
        private GestionBanderas _Banderas;
        private int _IdCuenta;
        private int _IdRutaElemento;
        private int _IdServer;
        private int _IdTipo;
        private int _IdParcial;
        private int _IdCierre;
        private int _IdUsuario;
        private double _Importe;
        private double _SaldoResultado;
        private double _PagoTotal;
        private string _ControlTexto;
        private int _IdRutaElementoCuenta;

        public int BanderasOperacion { get; set; }

        /// <summary>
        /// Starts at -1, like _IdBancoRef, while the other id fields start at 0.
        /// </summary>
        private int _IdTipoCuentaRef = -1;

        private List<GestionElemento> _elementos = new List<GestionElemento>();

        /// <summary>
        /// Field initializers run before the constructor, so _FechaCreacion is replaced with the
        /// current time on construction, while _FechaInicio and _FechaFin keep the default until
        /// assigned.
        /// </summary>
        private DateTime _FechaCreacion = Constantes.DefaultDatetime;
        private DateTime _FechaFin = Constantes.DefaultDatetime;
        private DateTime _FechaInicio = Constantes.DefaultDatetime;

        private string _observaciones = string.Empty;

        private List<GestionElemento> _pagos = new List<GestionElemento>();

        private RegistroGps _RegistroGps = new RegistroGps();

        private Guid _UniqueId = Guid.Empty;

        #endregion Propiedades

        /// <summary>
        /// Each new instance gets a fresh Guid and a local-time creation stamp; both can be
        /// overwritten through their setters.
        /// </summary>
        public Gestion()
        {
            this._UniqueId = Guid.NewGuid();
            this.FechaCreacion = DateTime.Now;
        }

        #region Propiedad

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

        private int _IdBancoRef = -1;
        /// <summary>
        /// Any int is accepted and cast to GestionBanderas without validation, so values outside
        /// the defined flags round-trip unchanged.
        /// </summary>
        public int Banderas
        {
            get
            {
                return (int)_Banderas;
            }
            set
            {
                _Banderas = (GestionBanderas)value;
            }
        }
        /// <summary>
        /// Returns the live list, not a copy, so changes made by callers affect the totals and
        /// EstaPagado directly.
        /// </summary>
        public List<GestionElemento> Elementos
        {
            get
            {
                return _elementos;
            }
        }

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
        public DateTime FechaFin
        {
            get
            {
                return _FechaFin;
            }
            set
            {
                _FechaFin = value;
            }
        }
        public DateTime FechaInicio
        {
            get
            {
                return _FechaInicio;
            }
            set
            {
                _FechaInicio = value;
            }
        }

        public int IdCierre
        {
            get
            {
                return _IdCierre;
            }
            set
            {
                _IdCierre = value;
            }
        }
        public int IdCierreServer { get; set; }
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
        public int IdParcial
        {
            get
            {
                return _IdParcial;
            }
            set
            {
                _IdParcial = value;
            }
        }
        public int IdParcialServer { get; set; }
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
        public int IdServer
        {
            get
            {
                return _IdServer;
            }
            set
            {
                _IdServer = value;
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
        public int IdUsuario
        {
            get
            {
                return _IdUsuario;
            }
        }
        /// <summary>
        /// Obsolete with error set to true, so any reference to it fails to compile; amounts are
        /// computed from the element lists instead.
        /// </summary>
        [Obsolete("No Usar", true)]
        private double Importe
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
        public double PagoTotal
        {
            get
            {
                return _PagoTotal;
            }
            set
            {
                _PagoTotal = value;
            }
        }
        public string Observaciones
        {
            get
            {
                return _observaciones;
            }
            set
            {
                _observaciones = value;
            }
        }
        public string ControlTexto
        {
            get
            {
                return _ControlTexto;
            }
            set
            {
                _ControlTexto = value;
            }
        }
        public List<GestionElemento> Pagos
        {
            get
            {
                return _pagos;
            }
        }
        public RegistroGps RegistroGps
        {
            get
            {
                return _RegistroGps;
            }
            set
            {
                _RegistroGps = value;
            }
        }
        public double SaldoResultado
        {
            get
            {
                return _SaldoResultado;
            }
            set
            {
                _SaldoResultado = value;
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

        #endregion Propiedad

        #region Metodos

        /// <summary>
        /// Looks only in Elementos, not Pagos, for at least one element whose TipoCuenta equals the
        /// argument; an empty list gives false.
        /// </summary>
        public bool TienePago(TipoCuentaElemento tipoCuenta)
        {
            bool resultado = false;

            List<GestionElemento> temp = Elementos.Where(z => z.TipoCuenta == tipoCuenta).ToList();

            resultado = temp != null && temp.Count > 0;

            return resultado;
        }

        /// <summary>
        /// Appends to the existing list, recreating it only if null; passing null throws from
        /// AddRange, and duplicates are not checked.
        /// </summary>
        public void AddElementos(List<GestionElemento> elementos)
        {
            if (this._elementos == null)
            {
                _elementos = new List<GestionElemento>();
            }

            this._elementos.AddRange(elementos);
        }

        public void AddPagos(List<GestionElemento> elementos)
        {
            if (this._pagos == null)
            {
                _pagos = new List<GestionElemento>();
            }

            this._pagos.AddRange(elementos);
        }

        /// <summary>
        /// Empties the list in place, so references obtained earlier through Elementos see it empty
        /// too.
        /// </summary>
        public void ClearElementos()
        {
            if (Elementos != null)
            {
                Elementos.Clear();
            }
        }

        public void ClearPagos()
        {
            if (Pagos != null)
            {
                Pagos.Clear();
            }
        }

        /// <summary>
        /// Each Importe is converted to decimal before summing so the comparison with zero is exact
        /// in base ten: Pagos of 0.1 and 0.2 against one element of 0.3 give 0.3 - 0.3 = 0 and
        /// true, while summing those doubles directly gives 0.30000000000000004. Two empty lists
        /// also count as paid. A NaN or infinite Importe makes the decimal conversion throw
        /// OverflowException.
        /// </summary>
        public bool EstaPagado()
        {
            bool pagado = false;
            pagado = Pagos.Sum(p => (decimal)p.Importe) - Elementos.Sum(e => (decimal)e.Importe) == 0;
            return pagado;
        }

        /// <summary>
        /// Builds a new list with all Elementos followed by all Pagos; the list is separate but the
        /// items are the same objects.
        /// </summary>
        public List<GestionElemento> GetGestionElementos()
        {
            List<GestionElemento> resultado = new List<GestionElemento>();

            if (Elementos != null)
            {
                resultado.AddRange(Elementos);
            }

            if (Pagos != null)
            {
                resultado.AddRange(Pagos);
            }
            return resultado;
        }

        /// <summary>
        /// Compares the raw IdTipoCuenta with the enum's integer value, which matches TipoCuenta
        /// because that property is a plain cast. Sums in double, so totals can differ slightly
        /// from the decimal sums in EstaPagado.
        /// </summary>
        public double GetImporteElementos(TipoCuentaElemento tipoCuenta)
        {
            double total = 0;

            foreach (GestionElemento item in Elementos)
            {
                if (item.IdTipoCuenta == (int)tipoCuenta)
                {
                    total += item.Importe;
                }
            }
            return total;
        }

        public double GetImporteElementos()
        {
            double total = 0;

            foreach (GestionElemento item in Elementos)
            {
                total += item.Importe;
            }
            return total;
        }

        public double GetImportePagos()
        {
            double total = 0;

            foreach (GestionElemento item in Pagos)
            {
                total += item.Importe;
            }
            return total;
        }

        /// <summary>
        /// Replaces the contents but keeps the same list instance, so references returned by
        /// Elementos stay valid; because Clear runs before AddRange, passing the list's own
        /// instance leaves it empty.
        /// </summary>
        public void SetElementos(List<GestionElemento> elementos)
        {
            if (this._elementos == null)
            {
                _elementos = new List<GestionElemento>();
            }

            this._elementos.Clear();
            this._elementos.AddRange(elementos);
        }

        /// <summary>
        /// Writes the id into IdGestion of every element in both lists and then into the inherited
        /// Id, linking the children to the parent; elements added afterwards are not updated.
        /// </summary>
        public void SetId(int idGestion)
        {
            foreach (GestionElemento item in this._elementos)
            {
                item.IdGestion = idGestion;
            }

            foreach (GestionElemento item in this._pagos)
            {
                item.IdGestion = idGestion;
            }

            this.Id = idGestion;
        }

        /// <summary>
        /// Same replace-in-place rule as SetElementos, applied to Pagos.
        /// </summary>
        public void SetPagos(List<GestionElemento> elementos)
        {
            if (this._pagos == null)
            {
                _pagos = new List<GestionElemento>();
            }

            this._pagos.Clear();
            this._pagos.AddRange(elementos);
        }

        /// <summary>
        /// Positive when Pagos exceed Elementos, for example pagos of 150 and elementos of 100 give
        /// 50; computed in double, unlike EstaPagado.
        /// </summary>
        private double GetMontoActual()
        {
            return GetImportePagos() - GetImporteElementos();
        }

        #endregion Metodos
    }
}
