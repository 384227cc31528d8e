/*
 * Holds the data of one account element: amount, issue and due dates, folio, concept, remarks,
 * payment number, a checked flag and a type. The IdTipo setter keeps the integer type id and the
 * TipoCuentaElemento enum in step, and it is the only way the enum changes. The copy constructor
 * duplicates an existing element, including the base Id and Estatus.
 */
using System;


namespace VELRENIA.Clases.Cobranza
{
    public class CuentaElemento : BaseClase
    {
        string _Detalles = string.Empty;
        int _IdCuenta;
        int _idTipo;
        double _Importe;
        bool _IsChecked;
        string _Concepto = string.Empty;
        DateTime _FechaEmision = Constantes.DefaultDatetime;
        DateTime _FechaVencimiento = Constantes.DefaultDatetime;
        string _Folio = string.Empty;
        string _Observaciones = string.Empty;
        int _NumeroPago;

        /// <summary>
        /// This is derived from _idTipo and has no setter of its own. A new instance holds the
        /// enum's zero value until IdTipo is assigned.
        /// </summary>
        TipoCuentaElemento _TipoCuentaElemento;

        public CuentaElemento(CuentaElemento elemento)
        {
            Id = elemento.Id;
            Estatus = elemento.Estatus;

            _IsChecked = elemento.IsChecked;
            _Concepto = elemento.Concepto;
            _FechaEmision = elemento.FechaEmision;
            _FechaVencimiento = elemento.FechaVencimiento;
            _Folio = elemento.Folio;
            _IdCuenta = elemento.IdCuenta;
            // This assigns through the property rather than the field, so the copied element's
            // TipoCuentaElemento is also set.
            IdTipo = elemento.IdTipo;
            _Importe = elemento.Importe;
            _Observaciones = elemento.Observaciones;
            // Because this reads the source's private field directly, a subclass override of
            // NumeroPago would not affect the copied value.
            _NumeroPago = elemento._NumeroPago;
        }

        public CuentaElemento()
        { }

        public string Concepto
        {
            get { return _Concepto; }
            set { _Concepto = value; }
        }

        public string Detalles
        {
            get { return _Detalles; }
            set { _Detalles = value; }
        }

        public DateTime FechaEmision
        {
            get { return _FechaEmision; }
            set { _FechaEmision = value; }
        }

        public DateTime FechaVencimiento
        {
            get { return _FechaVencimiento; }
            set { _FechaVencimiento = value; }
        }

        public string Folio
        {
            get { return _Folio; }
            set { _Folio = value; }
        }

        public int IdCuenta
        {
            get { return _IdCuenta; }
            set { _IdCuenta = value; }
        }
        public int IdTipo
        {
            get { return _idTipo; }
            set
            {
                _idTipo = value;
                // The cast does not validate the value. An id with no matching enum member, such
                // as 99, is stored as an unnamed enum value.
                _TipoCuentaElemento = (TipoCuentaElemento)_idTipo;
            }
        }

        public double Importe
        {
            get { return _Importe; }
            set { _Importe = value; }
        }

        public bool IsChecked
        {
            get { return _IsChecked; }
            set { _IsChecked = value; }
        }

        public int NumeroPago
        {
            get { return _NumeroPago; }
            set { _NumeroPago = value; }
        }

        public string Observaciones
        {
            get { return _Observaciones; }
            set { _Observaciones = value; }
        }

        public TipoCuentaElemento TipoCuentaElemento
        {
            get { return _TipoCuentaElemento; }
        }
    }
}
