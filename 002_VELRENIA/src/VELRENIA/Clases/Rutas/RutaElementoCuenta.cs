/*
 * Holds the in-memory model for routes and their stops (Rutas) and for accounts and closings
 * (Cobranza), with no storage or I/O of its own. An Empresa carries lists of Domicilio and Ruta. A
 * Ruta owns a list of RutaElemento and offers lookups and bulk updates keyed by element Id. Each
 * RutaElemento points at one Domicilio and holds RutaElementoCuenta and RutaElementoFormato lists,
 * deriving display names, keys, address text and coordinates from that Domicilio with fallbacks to
 * its own fields. Lookups in both namespaces report "not found" as -1, an empty placeholder object
 * or null, depending on the method.
 */
using System.Collections.Generic;
using System.Linq;

namespace VELRENIA.Clases.Rutas
{
    /// <summary>
    /// Plain data holder: every property just stores and returns its backing field, and the two
    /// lists start empty rather than null.
    /// </summary>
    public class Empresa : Clases.BaseClase
    {
        #region Properties (15)

        /// <summary>
        /// The equality check only skips an assignment of the same value; no event or other side
        /// effect follows in either branch, so removing it would not change behaviour.
        /// </summary>
        public string Clave
        {
            get { return _clave; }
            set
            {
                if (_clave == value)
                {
                    return;
                }
                _clave = value;
            }
        }

        /// <summary>
        /// Lists are compared by reference here, so assigning a different list with the same
        /// contents still replaces the field; the caller's list is stored, not copied.
        /// </summary>
        public List<Domicilio> Domicilios
        {
            get { return _domicilios; }
            set
            {
                if (_domicilios == value)
                {
                    return;
                }
                _domicilios = value;
            }
        }

        public string Foto
        {
            get { return _foto; }
            set { _foto = value; }
        }

        public string IdFormatos
        {
            get { return _idFormatos; }
            set
            {
                if (_idFormatos == value)
                {
                    return;
                }
                _idFormatos = value;
            }
        }

        /// <summary>
        /// Starts at -1, the same value the lookups in this file return for "not found", rather
        /// than 0.
        /// </summary>
        public int IdCliente
        {
            get { return _idCliente; }
            set
            {
                if (_idCliente == value)
                {
                    return;
                }
                _idCliente = value;
            }
        }

        public string Nombre
        {
            get { return _nombre; }
            set
            {
                if (_nombre == value)
                {
                    return;
                }
                _nombre = value;
            }
        }

        public string Observaciones
        {
            get { return _observaciones; }
            set
            {
                if (_observaciones == value)
                {
                    return;
                }
                _observaciones = value;
            }
        }

        public List<Ruta> Rutas
        {
            get { return _rutas; }
            set
            {
                if (_rutas == value)
                {
                    return;
                }
                _rutas = value;
            }
        }

        public int Tipo
        {
            get { return _tipo; }
            set
            {
                if (_tipo == value)
                {
                    return;
                }
                _tipo = value;
            }
        }

        public int ToSend
        {
            get { return _toSend; }
            set { _toSend = value; }
        }

        #endregion Properties

        #region Constructors (2)

        public Empresa()
        {
        }

        /// <summary>
        /// Only Id (inherited from BaseClase) is set; every other member keeps its field
        /// initializer.
        /// </summary>
        public Empresa(int idEntidad)
        {
            Id = idEntidad;
        }

        #endregion Constructors

        #region Fields (9)

        /// <summary>
        /// The string fields start empty and both lists start non-null, but _foto and _idFormatos
        /// have no initializer and start null.
        /// </summary>
        private string _clave = string.Empty;
        private List<Domicilio> _domicilios = new List<Domicilio>();
        private string _foto;
        private string _idFormatos;

        private int _idCliente = -1;
        private string _nombre = string.Empty;
        private string _observaciones = string.Empty;
        private List<Ruta> _rutas = new List<Ruta>();
        private int _tipo = -1;
        private int _toSend;
        #endregion Fields
    }

    /// <summary>
    /// Groups an ordered set of RutaElemento stops. The Id-based methods search RutaElementos by
    /// RutaElemento.Id, and the Update methods change every stop with that Id in place.
    /// </summary>
    public class Ruta : Clases.BaseClase
    {
        #region Methods (10)

        /// <summary>
        /// Iterates RutaElementos without a null check, so the list has to be assigned (via the
        /// property or SetElementos) before this is called; SetGestionados is its counterpart that
        /// sets the flag on all stops.
        /// </summary>
        public void ClearGestionados()
        {
            foreach (var rutaElemento in RutaElementos)
            {
                rutaElemento.Gestionado = false;
            }
        }

        /// <summary>
        /// Resets the MasTarde flag on every stop; like ClearGestionados it expects RutaElementos
        /// to be non-null.
        /// </summary>
        public void ClearVisitasMasTardes()
        {
            foreach (var e in RutaElementos)
            {
                e.MasTarde = false;
            }
        }

        /// <summary>
        /// Asks each stop whose Id matches for its RutaElementoCuenta Id for idCuenta; if several
        /// stops share the Id, the last one's answer wins, and -1 comes back when no stop matches
        /// or the stop has no such account.
        /// </summary>
        public int GetRutaElementoCuenta(int idRutaElemento, int idCuenta)
        {
            var id = -1;
            foreach (var ruta in RutaElementos.Where(ruta => ruta.Id == idRutaElemento))
            {
                id = ruta.GetRutaElementoCuenta(idCuenta);
            }
            return id;
        }

        /// <summary>
        /// Builds a fresh list with one entry per stop, the first account of that stop as returned
        /// by GetDisplay; returns an empty list when RutaElementos is null.
        /// </summary>
        public List<RutaElementoCuenta> GetRutaElementoCuentaDisplay()
        {
            var rutaElementoCuentas = new List<RutaElementoCuenta>();
            if (RutaElementos != null)
            {
                foreach (var rutaElemento in RutaElementos)
                {
                    var rutaElementoCuenta = rutaElemento.GetDisplay();
                    // A stop with no accounts yields a newly constructed RutaElementoCuenta from
                    // GetDisplay, and it lands in the result only if its Id is above -1.
                    if (rutaElementoCuenta.Id > -1)
                    {
                        rutaElementoCuentas.Add(rutaElementoCuenta);
                    }
                }
            }
            return rutaElementoCuentas;
        }

        /// <summary>
        /// Returns the first stop with the given Id, or a new RutaElemento with constructor
        /// defaults when the list is null or nothing matches, so callers get a non-null object and
        /// must check its Id to tell a miss from a hit.
        /// </summary>
        public RutaElemento GetRutaElemento(int idRutaElemento)
        {
            var regreso = new RutaElemento();
            if (RutaElementos != null)
            {
                var e = RutaElementos.Where(z => z.Id == idRutaElemento).FirstOrDefault();
                if (e != null)
                {
                    regreso = e;
                }
            }
            return regreso;
        }

        /// <summary>
        /// Marks every stop as handled; internal, so only code in the same assembly can call it.
        /// </summary>
        internal void SetGestionados()
        {
            foreach (var rutaElemento in RutaElementos)
            {
                rutaElemento.Gestionado = true;
            }
        }

        /// <summary>
        /// Returns Nombre, which is an empty string until set.
        /// </summary>
        public override string ToString()
        {
            return Nombre;
        }

        /// <summary>
        /// Applies the colour to every stop whose Id equals idRutaElemento, so duplicates are all
        /// updated; nothing happens when the list is null or no Id matches.
        /// </summary>
        public void UpdateColor(int color, int idRutaElemento)
        {
            if (_rutaElementos != null)
            {
                var rutaElements = _rutaElementos.Where(z => z.Id == idRutaElemento).ToList();
                if (rutaElements != null)
                {
                    foreach (var rutaElement in rutaElements)
                    {
                        rutaElement.IdColor = color;
                    }
                }
            }
        }

        /// <summary>
        /// Same matching as UpdateColor, writing Estatus on each matching stop.
        /// </summary>
        public void UpdateEstatus(int estatus, int idRutaElemento)
        {
            if (_rutaElementos != null)
            {
                var rutaElements = _rutaElementos.Where(z => z.Id == idRutaElemento).ToList();
                if (rutaElements != null)
                {
                    foreach (var rutaElement in rutaElements)
                    {
                        rutaElement.Estatus = estatus;
                    }
                }
            }
        }

        /// <summary>
        /// Only FechaProgramada changes; FechaProgramadaFinal on the same stops keeps its previous
        /// value.
        /// </summary>
        public void UpdateProgramacion(System.DateTime fecha, int idRutaElemento)
        {
            if (_rutaElementos != null)
            {
                var rutaElements = _rutaElementos.Where(z => z.Id == idRutaElemento).ToList();
                if (rutaElements != null)
                {
                    foreach (var rutaElement in rutaElements)
                    {
                        rutaElement.FechaProgramada = fecha;
                    }
                }
            }
        }

        /// <summary>
        /// Stores the caller's list itself, so later changes made to that list through either
        /// reference are seen by this route.
        /// </summary>
        public void SetElementos(List<RutaElemento> elementos)
        {
            _rutaElementos = elementos;
        }

        #endregion Methods

        #region Properties (10)

        public string Clave
        {
            get { return _clave; }
            set
            {
                if (_clave == value)
                {
                    return;
                }
                _clave = value;
            }
        }

        /// <summary>
        /// Kept separately from the CentroDistribucion object: setting one never updates the other,
        /// and it starts at -1.
        /// </summary>
        public int IdCentroDistribucion
        {
            get { return _idCentroDistribucion; }
            set
            {
                if (_idCentroDistribucion == value)
                {
                    return;
                }
                _idCentroDistribucion = value;
            }
        }

        public string Nombre
        {
            get { return _nombre; }
            set
            {
                if (_nombre == value)
                {
                    return;
                }
                _nombre = value;
            }
        }

        public int Tipo
        {
            get { return _tipo; }
            set
            {
                if (_tipo == value)
                {
                    return;
                }
                _tipo = value;
            }
        }

        /// <summary>
        /// Likewise independent of IdEmpresa; assigning an Empresa does not copy its Id into
        /// IdEmpresa.
        /// </summary>
        public Empresa Empresa
        {
            get { return _empresa; }
            set
            {
                if (_empresa == value)
                {
                    return;
                }
                _empresa = value;
            }
        }

        public Domicilio CentroDistribucion
        {
            get { return _centroDistribucion; }
            set
            {
                if (_centroDistribucion == value)
                {
                    return;
                }
                _centroDistribucion = value;
            }
        }

        public int Tiempo
        {
            get { return _tiempo; }
            set
            {
                if (_tiempo == value)
                {
                    return;
                }
                _tiempo = value;
            }
        }

        public int Distancia
        {
            get { return _distancia; }
            set
            {
                if (_distancia == value)
                {
                    return;
                }
                _distancia = value;
            }
        }

        public int IdEmpresa
        {
            get { return _idEmpresa; }
            set
            {
                if (_idEmpresa == value)
                {
                    return;
                }
                _idEmpresa = value;
            }
        }

        /// <summary>
        /// Starts null (no initializer on _rutaElementos), which is why several methods above test
        /// it before use.
        /// </summary>
        public List<RutaElemento> RutaElementos
        {
            get { return _rutaElementos; }
            set
            {
                if (_rutaElementos == value)
                {
                    return;
                }
                _rutaElementos = value;
            }
        }

        #endregion Properties

        #region Constructors (2)

        public Ruta()
        {
        }

        public Ruta(int idEntidad)
        {
            Id = idEntidad;
        }

        #endregion Constructors

        #region Fields (9)

        private string _clave = string.Empty;
        private Domicilio _centroDistribucion;
        private int _distancia;
        private Empresa _empresa;
        private int _idCentroDistribucion = -1;
        private int _idEmpresa = -1;
        private string _nombre = string.Empty;
        private List<RutaElemento> _rutaElementos;
        private int _tiempo;
        private int _tipo = -1;
        #endregion Fields
    }

    #region Classes (2)

    /// <summary>
    /// One stop on a route. Most read-only properties resolve the company through Domicilio.Empresa
    /// and accept it only when both the address Id and the company Id are positive, falling back to
    /// this stop's own fields otherwise.
    /// </summary>
    public class RutaElemento : Clases.BaseClase
    {
        #region Methods (5)

        /// <summary>
        /// Example: an address with Id 5 whose Empresa has Id 0 fails the check and the stop's
        /// Clave is returned instead of the company name.
        /// </summary>
        public string ClienteNombre
        {
            get
            {
                if (_domicilio != null)
                {
                    // A Domicilio object can exist with a non-positive Id, because the Domicilio
                    // getter creates an empty one on first read and IdDomicilio's setter builds
                    // one from a bare Id, so the Id tests matter as well as the null tests.
                    if (_domicilio.Id > 0
                        && _domicilio.Empresa != null
                        && _domicilio.Empresa.Id > 0)
                    {
                        return _domicilio.Empresa.Nombre;
                    }
                    else
                    {
                        return Clave;
                    }
                }
                else
                {
                    return Clave;
                }
            }
        }

        /// <summary>
        /// Same company rule as ClienteNombre, but the two fallbacks differ: Observaciones when an
        /// address object exists without a usable company, Clave when there is no address object at
        /// all.
        /// </summary>
        public string ClienteNombreNomina
        {
            get
            {
                if (_domicilio != null)
                {
                    if (_domicilio.Id > 0
                        && _domicilio.Empresa != null
                        && _domicilio.Empresa.Id > 0)
                    {
                        return _domicilio.Empresa.Nombre;
                    }
                    else
                    {
                        // Reading the Domicilio property beforehand creates an empty address,
                        // which moves a stop with no address from the Clave branch to this one.
                        return _observaciones;
                    }
                }
                else
                {
                    return Clave;
                }
            }
        }

        /// <summary>
        /// Treats double.MinValue and double.MaxValue as "no coordinate"; zero is not rejected
        /// here, and the Latitud and Longitud getters may already have substituted the address
        /// coordinates for a local zero.
        /// </summary>
        public bool GeoLocationDisponible()
        {
            return Latitud != double.MinValue
                   && Longitud != double.MaxValue
                   && Longitud != double.MinValue
                   && Latitud != double.MaxValue;
        }

        /// <summary>
        /// Returns the RutaElementoFormato record Id (not the format Id) of the first entry with a
        /// matching IdFormato, or -1 when none matches.
        /// </summary>
        public int GetRutaElementoFormato(int idFormato)
        {
            var formato = _formatos.Where(z => z.IdFormato == idFormato).FirstOrDefault();
            if (formato != null)
            {
                return formato.Id;
            }
            else
            {
                return -1;
            }
        }

        /// <summary>
        /// Returns the link record's own Id for the first account with the given IdCuenta, or -1;
        /// Ruta.GetRutaElementoCuenta relies on this -1 for misses.
        /// </summary>
        public int GetRutaElementoCuenta(int idCuenta)
        {
            var cuenta = _cuentas.Where(z => z.IdCuenta == idCuenta).FirstOrDefault();
            if (cuenta != null)
            {
                return cuenta.Id;
            }
            else
            {
                return -1;
            }
        }

        /// <summary>
        /// Returns the first account in the list itself, so changes to the result change the stored
        /// entry; with no accounts, a new, unattached RutaElementoCuenta is returned instead.
        /// </summary>
        public RutaElementoCuenta GetDisplay()
        {
            var c = new RutaElementoCuenta();
            if (_cuentas != null && _cuentas.Count > 0)
            {
                c = _cuentas[0];
            }
            return c;
        }

        /// <summary>
        /// Copies the Estatus of the given Cobranza.Cuenta onto the matching account links of this
        /// stop; a null cuenta or a null Cuentas list makes it return without changes.
        /// </summary>
        public void UpdateCuentaEstatus(VELRENIA.Clases.Cobranza.Cuenta cuenta)
        {
            if (cuenta == null)
            {
                return;
            }

            if (Cuentas == null)
            {
                return;
            }

            // Matches RutaElementoCuenta.IdCuenta against Cuenta.Id and does not stop at the first
            // hit, so every link to that account is updated.
            for (var i = 0; i < this.Cuentas.Count; i++)
            {
                if (this.Cuentas[i].IdCuenta == cuenta.Id)
                {
                    this.Cuentas[i].Estatus = cuenta.Estatus;
                }
            }
        }

        /// <summary>
        /// Reads through the Domicilio getter, which creates an empty address first if none is set.
        /// </summary>
        public override string ToString()
        {
            return Domicilio.Empresa.Nombre;
        }

        /// <summary>
        /// True only when the format list exists and has at least one entry.
        /// </summary>
        public bool TieneCuestionarios()
        {
            return _formatos != null && _formatos.Count > 0;
        }

        /// <summary>
        /// Sets -1 for the Id-like fields, the default date from Constantes for both scheduled
        /// dates, empty strings for text, and empty lists, so a new stop never has null
        /// collections.
        /// </summary>
        public RutaElemento()
        {
            _idRuta = -1;
            _orden = -1;
            _IdFormato = new List<int>() { -1 };
            _formatos = new List<RutaElementoFormato>();
            _cuentas = new List<RutaElementoCuenta>();
            _fechaProgramada = Constantes.DefaultDatetime;
            _fechaProgramadaFinal = Constantes.DefaultDatetime;
            _idTipo = -1;
            _referencia = string.Empty;
            _observaciones = string.Empty;
            _clave = string.Empty;
            _zona = string.Empty;
            _encabezado1 = string.Empty;
            _encabezado2 = string.Empty;
            _encabezado3 = string.Empty;
            _encabezado4 = string.Empty;
        }

        /// <summary>
        /// Repeats the parameterless constructor's defaults and also sets Id; a new default added
        /// to one constructor has to be added to the other too.
        /// </summary>
        public RutaElemento(int idEntidad)
        {
            _idRuta = -1;
            _orden = -1;
            _IdFormato = new List<int>() { -1 };
            _formatos = new List<RutaElementoFormato>();
            _cuentas = new List<RutaElementoCuenta>();
            _fechaProgramada = Constantes.DefaultDatetime;
            _fechaProgramadaFinal = Constantes.DefaultDatetime;
            _idTipo = -1;
            _referencia = string.Empty;
            _observaciones = string.Empty;
            _clave = string.Empty;
            _zona = string.Empty;
            _encabezado1 = string.Empty;
            _encabezado2 = string.Empty;
            _encabezado3 = string.Empty;
            _encabezado4 = string.Empty;
            Id = idEntidad;
        }

        #endregion Methods

        #region Properties (30)

        public string Clave
        {
            get { return _clave; }
            set
            {
                if (_clave == value)
                {
                    return;
                }
                _clave = value;
            }
        }

        public int EstatusCumplimiento
        {
            get { return _EstatusCumplimiency; }
            set
            {
                if (_EstatusCumplimiency == value)
                {
                    return;
                }
                _EstatusCumplimiency = value;
            }
        }

        public string DisplayData { get; set; }
        /// <summary>
        /// The setter has no equality check and accepts null; GetDisplay and UpdateCuentaEstatus
        /// test for a null list before use.
        /// </summary>
        public List<RutaElementoCuenta> Cuentas
        {
            get
            {
                return _cuentas;
            }

            set
            {
                _cuentas = value;
            }
        }

        public List<RutaElementoFormato> Formatos
        {
            get
            {
                return _formatos;
            }

            set
            {
                _formatos = value;
            }
        }

        public bool Gestionado
        {
            get { return _Gestionado; }
            set { _Gestionado = value; }
        }

        public int IdColor
        {
            get { return _IdColor; }
            set { _IdColor = value; }
        }

        /// <summary>
        /// Computed from Formatos on each read as a new list: Formatos set to null yields { -1 },
        /// while an empty Formatos yields an empty list.
        /// </summary>
        public List<int> IdFormato
        {
            get
            {
                if (this.Formatos != null)
                {
                    return this.Formatos.Select(p => p.IdFormato).ToList();
                }
                else
                {
                    return new List<int>() { -1 };
                }
            }
        }

        /// <summary>
        /// Company key when the address and company Ids are both positive, otherwise this stop's
        /// Clave.
        /// </summary>
        public string ClienteClave
        {
            get
            {
                if (_domicilio != null
                    && _domicilio.Id > 0
                    && _domicilio.Empresa != null
                    && _domicilio.Empresa.Id > 0)
                {
                    return _domicilio.Empresa.Clave;
                }
                else
                {
                    return Clave;
                }
            }
        }

        /// <summary>
        /// Same check as ClienteClave, but the fallback is the fixed text "No disponible" rather
        /// than a field of this stop.
        /// </summary>
        public string EmpresaData
        {
            get
            {
                if (_domicilio != null
                    && _domicilio.Id > 0
                    && _domicilio.Empresa != null
                    && _domicilio.Empresa.Id > 0)
                {
                    return _domicilio.Empresa.Nombre;
                }
                else
                {
                    return "No disponible";
                }
            }
        }

        public bool MasTarde { get; set; }

        /// <summary>
        /// Address text is built only for an address with a positive Id; otherwise the fixed text
        /// "No Disponible" is returned.
        /// </summary>
        public string Ubicacion
        {
            get
            {
                if (_domicilio != null && _domicilio.Id > 0)
                {
                    // TrimEnd strips trailing '#', ',' and spaces left by empty parts: with Calle
                    // "Reforma" and the other three parts formatting as empty, "Reforma , , "
                    // becomes "Reforma".
                    return string.Format(
                        "{0} {1}, {2}, {3}",
                        _domicilio.Calle,
                        _domicilio.NumeroExterior,
                        _domicilio.Colonia,
                        _domicilio.CodigoPostal).TrimEnd('#', ',', ' ');
                }
                else
                {
                    return "No Disponible";
                }
            }
        }

        public double Peso { get { return _Peso; } set { _Peso = value; } }

        public int IdRuta
        {
            get { return _idRuta; }
            set
            {
                if (_idRuta == value)
                {
                    return;
                }
                _idRuta = value;
            }
        }

        /// <summary>
        /// -1 when no address object exists; note that merely reading the Domicilio property
        /// creates one, after which this returns that new object's Id.
        /// </summary>
        public int IdDomicilio
        {
            get
            {
                if (_domicilio == null)
                {
                    return -1;
                }
                else
                {
                    return Domicilio.Id;
                }
            }
            set
            {
                // Replaces the whole address with a new Domicilio carrying only the Id, discarding
                // any company, coordinates or street data previously loaded.
                _domicilio = new Domicilio() { Id = value };
            }
        }

        public Ruta Ruta
        {
            get { return _ruta; }
            set
            {
                if (_ruta == value)
                {
                    return;
                }
                _ruta = value;
            }
        }

        public int Orden
        {
            get { return _orden; }
            set
            {
                if (_orden == value)
                {
                    return;
                }
                _orden = value;
            }
        }

        public System.DateTime FechaProgramada
        {
            get { return _fechaProgramada; }
            set
            {
                if (_fechaProgramada == value)
                {
                    return;
                }
                _fechaProgramada = value;
            }
        }

        public System.DateTime FechaProgramadaFinal
        {
            get { return _fechaProgramadaFinal; }
            set
            {
                if (_fechaProgramadaFinal == value)
                {
                    return;
                }
                _fechaProgramadaFinal = value;
            }
        }

        public int IdTipo
        {
            get { return _idTipo; }
            set
            {
                if (_idTipo == value)
                {
                    return;
                }
                _idTipo = value;
            }
        }

        /// <summary>
        /// Lazily creates an empty Domicilio, so this getter never returns null but does change
        /// _domicilio, which the other properties test.
        /// </summary>
        public Domicilio Domicilio
        {
            get
            {
                if (_domicilio == null)
                {
                    _domicilio = new Domicilio();
                }
                return _domicilio;
            }
            set
            {
                if (_domicilio == value)
                {
                    return;
                }
                _domicilio = value;
            }
        }

        /// <summary>
        /// A locally stored zero means "not set": the address latitude is returned instead, and
        /// setting 0 later makes the address value show again.
        /// </summary>
        public double Latitud
        {
            get
            {
                // Exact comparison with 0 is used, so only a stored zero falls through; any other
                // value, including the MinValue and MaxValue markers, is returned as is.
                if (_latitud == 0)
                {
                    if (_domicilio != null)
                    {
                        return _domicilio.Latitud;
                    }
                    else
                    {
                        return _latitud;
                    }
                }
                else
                {
                    return _latitud;
                }
            }

            set
            {
                if (_latitud == value)
                {
                    return;
                }
                _latitud = value;
            }
        }

        /// <summary>
        /// Follows the same zero-means-use-the-address rule as Latitud.
        /// </summary>
        public double Longitud
        {
            get
            {
                if (_longitud == 0)
                {
                    if (_domicilio != null)
                    {
                        return _domicilio.Longitud;
                    }
                    else
                    {
                        return _longitud;
                    }
                }
                else
                {
                    return _longitud;
                }
            }

            set
            {
                if (_longitud == value)
                {
                    return;
                }
                _longitud = value;
            }
        }

        public string Referencia
        {
            get { return _referencia; }
            set
            {
                if (_referencia == value)
                {
                    return;
                }
                _referencia = value;
            }
        }

        public string Observaciones
        {
            get { return _observaciones; }
            set
            {
                if (_observaciones == value)
                {
                    return;
                }
                _observaciones = value;
            }
        }

        public string Zona
        {
            get { return _zona; }
            set { _zona = value; }
        }

        public string Agrupador1
        {
            get
            {
                return Zona;
            }
        }

        /// <summary>
        /// The zero-padded year-month-day order makes these strings group and sort in date order;
        /// the '/' in a custom .NET format string is the current culture's date separator, so the
        /// output follows that culture.
        /// </summary>
        public string Agrupador2
        {
            get
            {
                return FechaProgramada.ToString("yyyy/MM/dd");
            }
        }

        public int Banderas
        {
            get
            {
                return _banderas;
            }
            set
            {
                _banderas = value;
            }
        }

        public string Encabezado1
        {
            get
            {
                return _encabezado1;
            }
            set
            {
                _encabezado1 = value;
            }
        }

        public string Encabezado2
        {
            get
            {
                return _encabezado2;
            }
            set
            {
                _encabezado2 = value;
            }
        }

        public string Encabezado3
        {
            get
            {
                return _encabezado3;
            }
            set
            {
                _encabezado3 = value;
            }
        }

        public string Encabezado4
        {
            get
            {
                return _encabezado4;
            }
            set
            {
                _encabezado4 = value;
            }
        }
        #endregion Properties

        #region Fields (15)

        private Domicilio _domicilio;
        private System.DateTime _fechaProgramada;
        private System.DateTime _fechaProgramadaFinal;
        private bool _Gestionado;
        private int _IdColor;
        private List<int> _IdFormato;
        private double _latitud;
        private double _longitud;
        private string _observaciones;
        private int _orden;
        private string _referencia;
        private Ruta _ruta;
        private int _banderas;
        private string _clave;
        private List<RutaElementoCuenta> _cuentas;
        private List<RutaElementoFormato> _formatos;
        private int _idRuta;
        private int _idTipo;
        private int _EstatusCumplimiency;
        private string _encabezado1;
        private string _encabezado2;
        private string _encabezado3;
        private string _encabezado4;
        private double _Peso;

        private string _zona;

        #endregion Fields
    }

    /// <summary>
    /// Link between a stop and a format; the Id fields default to -1 and the end date to the
    /// default date from Constantes.
    /// </summary>
    public class RutaElementoFormato : Clases.BaseClase
    {
        #region Properties (9)

        public int EstatusCumplimiento
        {
            get { return _EstatusCumplimiency; }
            set
            {
                if (_EstatusCumplimiency == value)
                {
                    return;
                }
                _EstatusCumplimiency = value;
            }
        }

        public System.DateTime FechaFinProgramada
        {
            get { return _fechaFinProgramada; }
            set { _fechaFinProgramada = value; }
        }

        public int IdCuenta
        {
            get { return _IdCuenta; }
            set { _IdCuenta = value; }
        }

        public int IdFormato
        {
            get { return _IdFormato; }
            set { _IdFormato = value; }
        }

        public int IdRutaElemento
        {
            get { return _IdRutaElemento; }
            set { _IdRutaElemento = value; }
        }

        public string Observaciones
        {
            get { return _Observaciones; }
            set { _Observaciones = value; }
        }

        public int IdTipo
        {
            get { return _IdTipo; }
            set
            {
                _IdTipo = value;
            }
        }

        public string Clave
        {
            get
            {
                return _Clave;
            }

            set
            {
                _Clave = value;
            }
        }

        public string Descripcion
        {
            get
            {
                return _Descripcion;
            }

            set
            {
                _Descripcion = value;
            }
        }

        public int Modificadores
        {
            get
            {
                return _Modificadores;
            }

            set
            {
                _Modificadores = value;
            }
        }

        /// <summary>
        /// Auto-property with no initializer, so it stays null until assigned; nothing here fills
        /// it from Clave.
        /// </summary>
        public List<string> ClaveSplit
        {
            get; set;
        }
        #endregion Properties

        #region Fields (16)

        private string _Clave = string.Empty;

        private string _Descripcion = string.Empty;

        /// <summary>
        /// The same default date used for new stops' scheduled dates.
        /// </summary>
        private System.DateTime _fechaFinProgramada = Constantes.DefaultDatetime;
        private int _IdCuenta = -1;
        private int _IdFormato = -1;
        private int _IdRutaElemento = -1;
        private int _IdTipo;
        private int _Modificadores;

        private string _Observaciones = string.Empty;
        private int _EstatusCumplimiency;

        #endregion Fields
    }

    /// <summary>
    /// Link between a stop and an order, with the same -1 and default-date initial values as
    /// RutaElementoFormato.
    /// </summary>
    public class RutaElementoPedido : Clases.BaseClase
    {
        #region Properties (4)

        public System.DateTime FechaFinProgramada
        {
            get { return _fechaFinProgramada; }
            set { _fechaFinProgramada = value; }
        }

        public int IdPedido
        {
            get { return _IdPedido; }
            set { _IdPedido = value; }
        }

        public int IdRutaElemento
        {
            get { return _IdRutaElemento; }
            set { _IdRutaElemento = value; }
        }

        public string Observaciones
        {
            get { return _Observaciones; }
            set { _Observaciones = value; }
        }

        #endregion Properties

        #region Fields (4)

        private System.DateTime _fechaFinProgramada = Constantes.DefaultDatetime;
        private int _IdPedido = -1;
        private int _IdRutaElemento = -1;
        private string _Observaciones = string.Empty;

        #endregion Fields
    }

    #endregion Classes
}

namespace VELRENIA.Clases.Cobranza
{
    /// <summary>
    /// Plain key and name pair; both start null.
    /// </summary>
    public class Banco : Clases.BaseClase
    {
        #region Properties (2)

        public string Clave { get; set; }

        public string Nombre { get; set; }

        #endregion Properties
    }

    /// <summary>
    /// Holds a list of Parcial items plus dates, a type and a GPS record; the Elementos list starts
    /// empty and non-null.
    /// </summary>
    public class Cierre : CorteBase
    {
        #region Fields (2)

        private string _Observaciones = string.Empty;
        private List<Parcial> elementos = new List<Parcial>();
        private System.DateTime fechaCreacion;
        #endregion Fields

        #region Properties (5)

        public List<Parcial> Elementos
        {
            get
            {
                return elementos;
            }

            set
            {
                elementos = value;
            }
        }

        /// <summary>
        /// Not kept in step with Elementos: changing one never updates the other, and this list
        /// starts null.
        /// </summary>
        public List<int> ElementosIds { get; set; }

        public System.DateTime FechaCreacion
        {
            get
            {
                return fechaCreacion;
            }

            set
            {
                fechaCreacion = value;
            }
        }

        public System.DateTime FechaInicio { get; set; }
        public int IdTipo { get; set; }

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

        public Clases.RegistroGps RegistroGps { get; set; }

        #endregion Properties
    }

    /// <summary>
    /// An account with its CuentaElemento list. The type checks on that list compare each element's
    /// IdTipo with TipoCuentaElemento values, and the payment flags test the TipoPago value set
    /// through IdTipoPago.
    /// </summary>
    public class Cuenta : Clases.BaseClase
    {
        #region Methods (9)

        /// <summary>
        /// True only when the list has at least one Atrasado element and no Regular one; types
        /// other than those two are ignored. Example: [Atrasado, Regular] gives false, [Atrasado,
        /// other] gives true.
        /// </summary>
        public bool SoloAtraso()
        {
            var atrasos = false;

            if (Elementos != null && Elementos.Count > 0)
            {
                foreach (var c in Elementos)
                {
                    // Any Regular element forces false and ends the loop, so an Atrasado seen
                    // earlier does not count.
                    if (c.IdTipo == (int)TipoCuentaElemento.Regular)
                    {
                        atrasos = false;
                        break;
                    }
                    else if (c.IdTipo == (int)TipoCuentaElemento.Atrasado)
                    {
                        atrasos = true;
                    }
                }
            }
            return atrasos;
        }

        /// <summary>
        /// Empties the list in place; a list given to SetElementos is the same object, so the
        /// caller's list is emptied too.
        /// </summary>
        public void ClearElementos()
        {
            _Elementos.Clear();
        }

        /// <summary>
        /// Returns the elements whose Id appears in the given ids, in the account's list order;
        /// repeated ids do not repeat results, and an empty account yields an empty list.
        /// </summary>
        public List<CuentaElemento> GetElementoById(IList<int> idCuentaElemento)
        {
            var e = new List<CuentaElemento>();
            if (Elementos != null && Elementos.Count > 0)
            {
                e = Elementos.Where(z => idCuentaElemento.Contains(z.Id)).ToList();
            }
            else
            {
                e = new List<CuentaElemento>();
            }

            return e;
        }

        /// <summary>
        /// Returns null for a miss, unlike Ruta.GetRutaElemento, which returns a placeholder
        /// object.
        /// </summary>
        public CuentaElemento GetElementoById(int idCuentaElemento)
        {
            CuentaElemento e = null;
            if (Elementos != null && Elementos.Count > 0)
            {
                e = Elementos.Where(z => z.Id == idCuentaElemento).FirstOrDefault();
            }

            return e;
        }

        /// <summary>
        /// The only way to replace the list, since Elementos has no setter; the caller's list is
        /// stored, not copied.
        /// </summary>
        public void SetElementos(List<CuentaElemento> cuentaElementos)
        {
            _Elementos = cuentaElementos;
        }
        #endregion Methods

        #region Properties (29)

        public string Clave
        {
            get { return _Clave; }
            set
            {
                _Clave = value;
            }
        }

        public string Descripcion
        {
            get { return _descripcion; }
            set { _descripcion = value; }
        }

        /// <summary>
        /// Plain cast of IdTipo: a number with no matching TipoCuenta member still converts,
        /// producing an unnamed enum value.
        /// </summary>
        public TipoCuenta CuentaTipo
        {
            get
            {
                return ((TipoCuenta)IdTipo);
            }
        }

        public string Detalles
        {
            get { return _Detalles; }
            set
            {
                _Detalles = value;
            }
        }

        /// <summary>
        /// Company name when an Empresa is attached, otherwise an empty string; IdEmpresa is not
        /// consulted.
        /// </summary>
        public string DisplayInfo
        {
            get
            {
                if (_Empresa != null)
                {
                    return _Empresa.Nombre;
                }
                else
                {
                    return string.Empty;
                }
            }
        }

        /// <summary>
        /// Read-only reference: callers can add to or remove from the list but cannot swap it
        /// without SetElementos.
        /// </summary>
        public List<CuentaElemento> Elementos
        {
            get { return _Elementos; }
        }

        public Rutas.Empresa Empresa
        {
            get
            {
                return _Empresa;
            }
            set
            {
                _Empresa = value;
            }
        }

        public System.DateTime FechaApertura
        {
            get { return _fechaApertura; }
            set { _fechaApertura = value; }
        }

        public System.DateTime FechaCreacion
        {
            get { return _fechaCreacion; }
            set { _fechaCreacion = value; }
        }

        public System.DateTime FechaLimite
        {
            get { return _fechaLimite; }
            set { _fechaLimite = value; }
        }

        public int IdEmpresa
        {
            get { return _IdEmpresa; }
            set
            {
                _IdEmpresa = value;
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

        /// <summary>
        /// Stored as the TipoPago enum and cast back on read, so any int round-trips even if it has
        /// no named member.
        /// </summary>
        public int IdTipoPago
        {
            get
            {
                return (int)_TipoPago;
            }
            set
            {
                _TipoPago = (TipoPago)value;
            }
        }

        public int NumPago
        {
            get { return _NumPago; }
            set { _NumPago = value; }
        }

        public int NumPagoAtrasados
        {
            get { return _NumPagoAtrasados; }
            set
            {
                _NumPagoAtrasados = value;
            }
        }

        public int NumPagos
        {
            get { return _NumPagos; }
            set
            {
                _NumPagos = value;
            }
        }

        public string Observaciones
        {
            get { return _observaciones; }
            set { _observaciones = value; }
        }

        public bool PagoEfectivo
        {
            get
            {
                // Efectivo is zero and has no bit of its own, so the value is compared, not masked.
                return Pagos == TipoPago.Efectivo;
            }
        }

        /// <summary>
        /// Flag test: true when every bit of Mixto is set in Pagos, whatever other bits are
        /// present.
        /// </summary>
        public bool PagoMixto
        {
            get
            {
                return (Pagos & TipoPago.Mixto) == TipoPago.Mixto;
            }
        }

        public TipoPago Pagos
        {
            get { return _TipoPago; }
        }

        /// <summary>
        /// Same bit test as PagoMixto, for the Tarjeta bits.
        /// </summary>
        public bool PagoTarjeta
        {
            get
            {
                return (Pagos & TipoPago.Tarjeta) == TipoPago.Tarjeta;
            }
        }

        public string Referencia
        {
            get { return _Referencia; }
            set
            {
                _Referencia = value;
            }
        }

        public double Saldo
        {
            get { return _Saldo; }
            set { _Saldo = value; }
        }

        /// <summary>
        /// True as soon as one element has the Atrasado type; unlike SoloAtraso, Regular elements
        /// do not affect the result.
        /// </summary>
        public bool TieneReciboAtrasado
        {
            get
            {
                var r = false;
                foreach (var c in Elementos)
                {
                    if (c.IdTipo == (int)TipoCuentaElemento.Atrasado)
                    {
                        r = true;
                        break;
                    }
                }
                return r;
            }
        }

        #endregion Properties

        #region Constructors (1)

        public Cuenta()
        {
        }

        #endregion Constructors

        #region Fields (17)

        private string _Clave = string.Empty;
        private string _Detalles = string.Empty;
        private VELRENIA.Clases.Rutas.Empresa _Empresa;
        private int _IdEmpresa;
        private int _IdTipo;
        private int _NumPago;
        private int _NumPagoAtrasados;
        private int _NumPagos;
        private string _Referencia = string.Empty;
        private double _Saldo;
        private TipoPago _TipoPago;
        /// <summary>
        /// Starts as an empty list, so Elementos is non-null until SetElementos is given null.
        /// </summary>
        private System.Collections.Generic.List<CuentaElemento> _Elementos = new List<CuentaElemento>();

        private string _descripcion = string.Empty;
        private System.DateTime _fechaApertura = Constantes.DefaultDatetime;
        private System.DateTime _fechaCreacion = Constantes.DefaultDatetime;
        private System.DateTime _fechaLimite = Constantes.DefaultDatetime;

        private string _observaciones = string.Empty;
        #endregion Fields
    }
    /// <summary>
    /// Plain link between an account and an anomaly; the auto-properties start null or 0.
    /// </summary>
    public class CuentaAnomalia : Clases.BaseClase
    {
        #region Properties (4)

        public string Clave { get; set; }
        public string Descripcion { get; set; }
        public int IdAnomalia { get; set; }
        public int IdCuenta { get; set; }

        public string Referencia
        {
            get
            {
                return _Referencia;
            }

            set
            {
                _Referencia = value;
            }
        }

        #endregion Properties

        #region Fields (1)

        /// <summary>
        /// No initializer, so Referencia starts null here, while Cuenta's Referencia starts empty.
        /// </summary>
        private string _Referencia;

        #endregion Fields
    }
}
