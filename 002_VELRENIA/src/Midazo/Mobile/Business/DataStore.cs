/*
 * Holds app-wide session state in one instance, created the first time the class is used. It keeps
 * the current format, element, data record, route, zone and picture URI, and the lists of
 * available formats and routes. Callers share data by setting and reading these properties. Every
 * object and list property starts as a new empty instance, so it is non-null until someone assigns
 * null. The picture URI starts null, and no property takes a lock.
 */
using VELRENIA.Clases;
using VELRENIA.Clases.Mensajes;
using VELRENIA.Clases.Rutas;
using System;
using System.Collections.Generic;
namespace Midazo.Mobile.Business
{
    public sealed class DataStore
    {
        #region Singleton Pattern
        private static readonly DataStore _instance = new DataStore();

        public static DataStore Instance
        {
            get
            {
                return _instance;
            }
        }
        #endregion
        /// <summary>
        /// This public field backs PictureFileUri, so code can read or set it directly. It starts
        /// null.
        /// </summary>
        public Android.Net.Uri _pictureFileUri;
        public Android.Net.Uri PictureFileUri
        {
            get { return _pictureFileUri; }
            set { _pictureFileUri = value; }
        }
        #region Formatos
        FormatoElemento currentFelementoDraw = new FormatoElemento();
        public FormatoElemento CurrentFelementoDraw
        {
            get { return currentFelementoDraw; }
            set { currentFelementoDraw = value; }
        }
        RegistroDatos currentRegistroDatos = new RegistroDatos();
        public RegistroDatos CurrentRegistroDatos
        {
            get { return currentRegistroDatos; }
            set { currentRegistroDatos = value; }
        }
        #endregion
        #region Rutas

        List<RegistroDatos> cumplimientoRuta = new List<RegistroDatos>();
        public List<RegistroDatos> CumplimientoRuta
        {
            get { return cumplimientoRuta; }
            set { cumplimientoRuta = value; }
        }
        RutaElemento _rutaElemento = new RutaElemento();
        public RutaElemento RutaElemento
        {
            get { return _rutaElemento; }
            set { _rutaElemento = value; }
        }
        #endregion

        Formato _CurrentFormato = new Formato();
        public Formato CurrentFormato
        {
            get { return _CurrentFormato; }
            set { _CurrentFormato = value; }
        }

        Ruta _currentRuta = new Ruta();
        public Ruta CurrentRuta
        {
            get { return _currentRuta; }
            set { _currentRuta = value; }
        }
        string _currentZona = string.Empty;
        public string CurrentZona
        {
            get { return _currentZona; }
            set { _currentZona = value; }
        }

        List<Formato> _fomatos = new List<Formato>();
        public List<Formato> Fomatos
        {
            get { return _fomatos; }
            set { _fomatos = value; }
        }
        List<Ruta> _rutas = new List<Ruta>();
        public List<Ruta> Rutas
        {
            get { return _rutas; }
            set { _rutas = value; }
        }
        /// <summary>
        /// Both counts read whichever list was assigned last, so replacing Fomatos or Rutas updates
        /// them at once.
        /// </summary>
        public int NumFormatosDisponibles
        {
            get { return Fomatos.Count; }
        }
        public int NumRutasDisponibles
        {
            get { return Rutas.Count; }
        }

    }
}
