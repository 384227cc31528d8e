/*
 * Holds one form element as it is shown on screen: its format definition, the view of its control,
 * and an answer kept in several typed slots for text, double, int, single and multiple catalog
 * selections, a date, and attached files. Contestada is not derived from those slots; callers set
 * it themselves. Deriving from Java.Lang.Object lets instances be handed to Android APIs that
 * expect Java objects.
 */
using Midazo.Mobile.Clases;
using System;
using System.Collections.Generic;
using Android.Views;

namespace VELRENIA.Controles
{
    public partial class DisplayElemento : Java.Lang.Object, VELRENIA.Clases.IDisplayElemento, IControlRespuesta
    {
        private String _nombre = string.Empty;
        private VELRENIA.Clases.FormatoElemento _fElemento = new VELRENIA.Clases.FormatoElemento();
        private int _IdFormatoElemento;
        private List<VELRENIA.Clases.RegistroArchivo> _Archivos = new List<VELRENIA.Clases.RegistroArchivo>();
        /// <summary>
        /// Set to the clock time at construction, so an unset date answer reads as the moment the
        /// object was created.
        /// </summary>
        private DateTime _ValorTiempo = DateTime.Now;
        private View controlDisplay;

        #region propertys

        public VELRENIA.Clases.FormatoElemento FElemento
        {
            get { return _fElemento; }
            set { _fElemento = value; }
        }

        /// <summary>
        /// Reads through FElemento, so it throws if FElemento has been set to null.
        /// </summary>
        public int IdFormatoElemento
        {
            get { return FElemento.Id; }
        }

        private int _cantidadFormatos;
        public int CantidadFormatos
        {
            get { return _cantidadFormatos; }
            set { _cantidadFormatos = value; }
        }    

        public View ControlDisplay
        {
            get { return controlDisplay; }
            set
            {
                // The equality check only skips an assignment that would change nothing; no
                // notification follows either way.
                if (controlDisplay == value) return;

                controlDisplay = value;
            }
        }

        public Object ExtraInfo { get; set; }

        public String Nombre
        {
            get { return _nombre; }
            set
            {
                if (_nombre == value)
                    return;

                _nombre = value;
            }
        }

        public bool Contestada
        {
            get { return _Contestada; }
            set
            {
                _Contestada = value;
            }
        }

        private bool _Contestada;

        private string _Respuesta_Texto;

        public string ObtenTexto
        {
            get { return _Respuesta_Texto; }
            set { _Respuesta_Texto = value; }
        }

        private double _Respuesta_Double;

        public double ObtenDouble
        {
            get { return _Respuesta_Double; }
            set { _Respuesta_Double = value; }
        }

        private int _Respuesta_Int;

        public int ObtenInt
        {
            get { return _Respuesta_Int; }
            set { _Respuesta_Int = value; }
        }

        /// <summary>
        /// Starts null, as does ValorCatalogoMultiple, so readers must check before enumerating.
        /// </summary>
        private List<Midazo.Mobile.Clases.IItemFiltrado> _ValorCatalogo;

        public List<Midazo.Mobile.Clases.IItemFiltrado> ValorCatalogo
        {
            get { return _ValorCatalogo; }
            set { _ValorCatalogo = value; }
        }

        private List<int> _ValorCatalogoMultiple;

        public List<int> ValorCatalogoMultiple
        {
            get { return _ValorCatalogoMultiple; }
            set { _ValorCatalogoMultiple = value; }
        }

        /// <summary>
        /// Starts as an empty list, but the setter accepts null.
        /// </summary>
        public List<VELRENIA.Clases.RegistroArchivo> Archivos
        {
            get { return _Archivos; }
            set { _Archivos = value; }
        }

        public DateTime ValorTiempo
        {
            get { return _ValorTiempo; }
            set { _ValorTiempo = value; }
        }

        private bool _ChkEnable;

        public bool ChkEnable
        {
            get { return _ChkEnable; }
            set { _ChkEnable = value; }
        }

        #endregion
    }
}
