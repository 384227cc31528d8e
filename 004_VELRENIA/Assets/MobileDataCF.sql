-- Routes, visits, companies, device, GPS and sync state; prizes, task log, push token
CREATE TABLE IF NOT EXISTS Ruta (
    Id INTEGER PRIMARY KEY,
    Nombre TEXT,
    Clave TEXT,
    Tiempo INTEGER,
    Distancia INTEGER,
    IdEmpresa INTEGER,
    Tipo INTEGER,
    IdCentroDistribucion INTEGER
);
CREATE TABLE IF NOT EXISTS RutaElemento (
    Id INTEGER PRIMARY KEY,
    IdRuta INTEGER,
    Orden INTEGER,
    FechaProgramada DATETIME,
    IdTipo INTEGER,
    IdDomicilio INTEGER,
    Latitud DOUBLE,
    Longitud DOUBLE,
    Referencia TEXT,
    Observaciones TEXT,
    Clave TEXT,
    Peso DOUBLE,
    IdColor INTEGER,
    EstatusCumplimiento INTEGER,
    Estatus INTEGER,
    FechaProgramadaFinal DATETIME,
    Zona TEXT,
    Banderas INTEGER,
    Encabezado1 TEXT,
    Encabezado2 TEXT,
    Encabezado3 TEXT,
    Encabezado4 TEXT
);
CREATE TABLE IF NOT EXISTS RutaElementoLocal (
    Id INTEGER PRIMARY KEY AUTOINCREMENT,
    IdRuta INTEGER,
    Orden INTEGER,
    FechaProgramada DATETIME,
    IdTipo INTEGER,
    IdDomicilio INTEGER,
    Latitud DOUBLE,
    Longitud DOUBLE,
    Referencia TEXT,
    Observaciones TEXT,
    Clave TEXT,
    Peso DOUBLE,
    IdColor INTEGER,
    EstatusCumplimiento INTEGER,
    Estatus INTEGER,
    FechaProgramadaFinal DATETIME,
    Zona TEXT,
    FechaCreacionEnEquipo DATETIME,
    GuidId TEXT,
    IdServer INTEGER DEFAULT -1,
    IdRutaElementoOriginal INTEGER
);
CREATE TABLE IF NOT EXISTS RutaElementoFormato (
    Id INTEGER PRIMARY KEY,
    IdFormato INTEGER,
    IdRutaElemento INTEGER,
    EstatusCumplimiento INTEGER,
    FechaFinProgramada DATETIME,
    Observaciones TEXT,
    IdTipo INTEGER,
    Clave TEXT,
    Descripcion TEXT,
    Modificadores INTEGER
);
CREATE TABLE IF NOT EXISTS RutaElementoFormatoLocal (
    Id INTEGER PRIMARY KEY AUTOINCREMENT,
    IdFormato INTEGER,
    IdRutaElemento INTEGER,
    EstatusCumplimiento INTEGER,
    FechaFinProgramada DATETIME,
    Observaciones TEXT,
    FechaCreacionEnEquipo DATETIME,
    GuidId TEXT,
    IdServer INTEGER DEFAULT -1,
    IdTipo INTEGER,
    Clave TEXT,
    Descripcion TEXT
);
CREATE TABLE IF NOT EXISTS Empresa (
    Id INTEGER PRIMARY KEY,
    IdCliente INTEGER,
    Clave TEXT,
    Nombre TEXT,
    Observaciones TEXT,
    Tipo INTEGER,
    IdFormatos TEXT,
    Foto TEXT,
    ToSend INTEGER DEFAULT 0
);
CREATE TABLE IF NOT EXISTS Domicilio (
    Id INTEGER PRIMARY KEY,
    Clave TEXT,
    Observaciones TEXT,
    Calle TEXT,
    Nombre TEXT,
    NumeroExterior TEXT,
    NumeroInterior TEXT,
    Colonia TEXT,
    Entrecalles TEXT,
    Municipio TEXT,
    Estado TEXT,
    Pais TEXT,
    IdEmpresa INTEGER,
    IdDomicilioPadre INTEGER,
    Telefono TEXT,
    IdTipoDomicilio INTEGER,
    Latitud DOUBLE,
    Longitud DOUBLE,
    CodigoPostal TEXT,
    Zona TEXT
);
CREATE TABLE IF NOT EXISTS Equipo (
    Id INTEGER PRIMARY KEY,
    Imei TEXT,
    Imsi TEXT,
    DeviceId TEXT,
    NumeroSerie TEXT,
    Telefono TEXT,
    Token TEXT,
    Version TEXT,
    Estatus INTEGER
);
CREATE TABLE IF NOT EXISTS DispositivoParametros (
    Id INTEGER PRIMARY KEY,
    Estatus INTEGER,
    Nombre TEXT,
    Valor TEXT
);
CREATE TABLE IF NOT EXISTS UltimaSincronizacion (
    IdTabla INTEGER PRIMARY KEY,
    UltimaSincronizacion DATETIME
);
CREATE TABLE IF NOT EXISTS Evento (
    Id INTEGER PRIMARY KEY AUTOINCREMENT,
    FechaCreacion DATETIME,
    FechaReferencia DATETIME,
    Banderas INTEGER,
    IdTipo INTEGER,
    Estatus INTEGER,
    Observaciones TEXT,
    IdRegistroGps INTEGER,
    UniqueId TEXT,
    ServerId INTEGER DEFAULT -1,
    IdRutaElementoCuenta INTEGER,
    IdTipoRutaElemento INTEGER
);
CREATE TABLE IF NOT EXISTS RegistroGps (
    Id INTEGER PRIMARY KEY AUTOINCREMENT,
    Latitud DOUBLE,
    Longitud DOUBLE,
    Velocidad DOUBLE,
    Altitud DOUBLE,
    Rumbo INTEGER,
    FechaGps DATETIME,
    FechaSistema DATETIME,
    UniqueId TEXT,
    Estatus INTEGER,
    IdServer INTEGER DEFAULT -1,
    IdUsuario INTEGER,
    Banderas INTEGER,
    Bateria INTEGER
);
CREATE TABLE IF NOT EXISTS ArchivoDescarga (
    Id INTEGER PRIMARY KEY,
    NombreArchivo TEXT,
    Comentario TEXT,
    IdTipoArchivo INTEGER,
    IdCliente INTEGER,
    IdTarea INTEGER,
    IdEmpresa INTEGER,
    IdRuta INTEGER,
    IdEquipo INTEGER,
    Estatus INTEGER,
    FechaCreacion DATETIME,
    FechaUltimaModificacion DATETIME,
    Descargado INTEGER DEFAULT 0
);
CREATE TABLE IF NOT EXISTS Premios (
    Id INTEGER PRIMARY KEY,
    IdRuta INTEGER NOT NULL DEFAULT 0,
    Folio INTEGER NOT NULL DEFAULT 0,
    IdRutaElementoSembrado INTEGER NOT NULL DEFAULT 0,
    IdRutaElementoGanado INTEGER NOT NULL DEFAULT 0,
    CantidadPremio DOUBLE NOT NULL DEFAULT 0,
    Enviado INTEGER NOT NULL DEFAULT 0
);
CREATE TABLE IF NOT EXISTS TaskLog (
    Id INTEGER PRIMARY KEY AUTOINCREMENT,
    IdTask INTEGER NOT NULL DEFAULT 0,
    EventType INTEGER NOT NULL DEFAULT 0,
    EventDate TEXT,
    Comments TEXT,
    IdUser TEXT,
    IdFile TEXT,
    IdSource INTEGER NOT NULL DEFAULT 0,
    SourceObject TEXT,
    IdTaskLocal INTEGER NOT NULL DEFAULT 0,
    IsSend INTEGER NOT NULL DEFAULT 0,
    IdRegistroGps INTEGER NOT NULL DEFAULT 0
);
CREATE TABLE IF NOT EXISTS FireBaseToken (
    Id INTEGER PRIMARY KEY AUTOINCREMENT,
    FireToken TEXT,
    FireRegID TEXT,
    Fecha TEXT,
    Estatus INTEGER NOT NULL DEFAULT 0
);
-- end of routes, visits, companies, device, GPS and sync state

-- Formats, catalogs, records, collections, pólizas, tasks, messages
CREATE TABLE IF NOT EXISTS Formato (
    Id INTEGER PRIMARY KEY,
    Nombre TEXT NOT NULL DEFAULT '',
    Descripcion TEXT NOT NULL DEFAULT '',
    Flags INTEGER NOT NULL DEFAULT 0,
    Clave TEXT NOT NULL DEFAULT '',
    FechaVigenciaInicio TEXT NOT NULL DEFAULT '0001-01-01 00:00:00',
    FechaVigenciaFin TEXT NOT NULL DEFAULT '0001-01-01 00:00:00'
);

CREATE TABLE IF NOT EXISTS FormatoElemento (
    Id INTEGER PRIMARY KEY,
    Etiqueta TEXT NOT NULL DEFAULT '',
    Filtrado INTEGER NOT NULL DEFAULT 0,
    Orden INTEGER NOT NULL DEFAULT 0,
    IdTipoCampo INTEGER NOT NULL DEFAULT 0,
    IdFormato INTEGER NOT NULL DEFAULT 0,
    IdCatalogoFiltro INTEGER NOT NULL DEFAULT 0,
    IdAgrupacionCaptura INTEGER NOT NULL DEFAULT 0,
    IdFormatoElementoPadre INTEGER NOT NULL DEFAULT 0,
    IdFElementoPadreFlujo INTEGER NOT NULL DEFAULT 0,
    ExpresionAutoCalculado TEXT NOT NULL DEFAULT '',
    Flags INTEGER NOT NULL DEFAULT 0,
    Clave TEXT NOT NULL DEFAULT '',
    AgrupacionNombre TEXT NOT NULL DEFAULT '',
    Valor REAL NOT NULL DEFAULT 0,
    ValorMaximo TEXT NOT NULL DEFAULT '',
    ValorMinimo TEXT NOT NULL DEFAULT '',
    IdFormatoAsignado INTEGER NOT NULL DEFAULT 0
);

CREATE TABLE IF NOT EXISTS FormatoElementoCatalogo (
    Id INTEGER PRIMARY KEY,
    IdFormatoElemento INTEGER NOT NULL DEFAULT 0,
    IdCatalogo INTEGER NOT NULL DEFAULT 0,
    IdCatalogoElemento INTEGER NOT NULL DEFAULT 0
);

CREATE TABLE IF NOT EXISTS FormatoElementoComentario (
    Id INTEGER PRIMARY KEY,
    IdComentario INTEGER NOT NULL DEFAULT 0,
    IdFormatoElemento INTEGER NOT NULL DEFAULT 0
);

CREATE TABLE IF NOT EXISTS Comentario (
    Id INTEGER PRIMARY KEY,
    Encabezado TEXT NOT NULL DEFAULT '',
    Texto TEXT NOT NULL DEFAULT ''
);

CREATE TABLE IF NOT EXISTS CatalogoGruposElementos (
    Id INTEGER PRIMARY KEY,
    IdCatalogo INTEGER NOT NULL DEFAULT 0,
    IdCatalogoElemento INTEGER NOT NULL DEFAULT 0,
    Orden INTEGER NOT NULL DEFAULT 0
);

CREATE TABLE IF NOT EXISTS RegistroArchivo (
    Id INTEGER PRIMARY KEY AUTOINCREMENT,
    IdRegistroDatosElemento INTEGER NOT NULL DEFAULT 0,
    Ruta TEXT NOT NULL DEFAULT '',
    IdRegistroGps INTEGER NOT NULL DEFAULT 0,
    IdTipoImagen INTEGER NOT NULL DEFAULT 0,
    Estatus INTEGER NOT NULL DEFAULT 0,
    IdGestionElemento INTEGER NOT NULL DEFAULT 0,
    IdTipo INTEGER NOT NULL DEFAULT 0,
    IdTaskLog INTEGER NOT NULL DEFAULT 0
);

CREATE TABLE IF NOT EXISTS LogRegistroDatos (
    Id INTEGER PRIMARY KEY AUTOINCREMENT,
    IdAccion INTEGER NOT NULL DEFAULT 0,
    IdFlags INTEGER NOT NULL DEFAULT 0,
    Mensaje TEXT NOT NULL DEFAULT '',
    ServerId INTEGER NOT NULL DEFAULT 0,
    Estatus INTEGER NOT NULL DEFAULT 0,
    IdRegistroDatos INTEGER NOT NULL DEFAULT 0,
    ServerIdRegistroDatos INTEGER NOT NULL DEFAULT 0,
    FechaCreacion TEXT NOT NULL DEFAULT '0001-01-01 00:00:00',
    UniqueId TEXT NOT NULL DEFAULT '00000000-0000-0000-0000-000000000000'
);

CREATE TABLE IF NOT EXISTS RegistroDatosElemento (
    Id INTEGER PRIMARY KEY AUTOINCREMENT,
    ValorNumerico REAL NOT NULL DEFAULT 0,
    ValorString TEXT NOT NULL DEFAULT '',
    ValorFecha TEXT NOT NULL DEFAULT '0001-01-01 00:00:00',
    ValorRespuesta INTEGER NOT NULL DEFAULT 0,
    IdRegistroDatos INTEGER NOT NULL DEFAULT 0,
    IdFormatoElemento INTEGER NOT NULL DEFAULT 0,
    IdRegistroGps INTEGER NOT NULL DEFAULT -1,
    FechaCreacion TEXT NOT NULL DEFAULT '0001-01-01 00:00:00',
    UniqueId TEXT NOT NULL DEFAULT '00000000-0000-0000-0000-000000000000'
);

CREATE TABLE IF NOT EXISTS RegistroDatosRespuestaCatalogo (
    Id INTEGER PRIMARY KEY AUTOINCREMENT,
    IdCatalogoElemento INTEGER NOT NULL DEFAULT 0,
    IdRegistroDatosElemento INTEGER NOT NULL DEFAULT 0,
    IdCatalogoElementoLearned INTEGER NOT NULL DEFAULT 0,
    IdTipoCatalogoElemento INTEGER NOT NULL DEFAULT 0
);

CREATE TABLE IF NOT EXISTS RegistroDatos (
    Id INTEGER PRIMARY KEY AUTOINCREMENT,
    IdFormato INTEGER NOT NULL DEFAULT 0,
    Uid TEXT NOT NULL DEFAULT '00000000-0000-0000-0000-000000000000',
    IdEstatus INTEGER NOT NULL DEFAULT 0,
    ServerId INTEGER NOT NULL DEFAULT 0,
    IdRegistroGps INTEGER NOT NULL DEFAULT -1,
    FechaCreacion TEXT NOT NULL DEFAULT '0001-01-01 00:00:00',
    IdRutaElemento INTEGER NOT NULL DEFAULT 0,
    IdRutaElementoFormato INTEGER NOT NULL DEFAULT 0,
    IdUsuario INTEGER NOT NULL DEFAULT 0,
    FechaInicio TEXT NOT NULL DEFAULT '0001-01-01 00:00:00',
    FechaFin TEXT NOT NULL DEFAULT '0001-01-01 00:00:00',
    IdTipoRutaElemento INTEGER NOT NULL DEFAULT 0,
    IdPushMensaje INTEGER NOT NULL DEFAULT 0,
    IdEstadoMensaje INTEGER NOT NULL DEFAULT 0,
    IdFormatoElemento INTEGER NOT NULL DEFAULT 0
);

CREATE TABLE IF NOT EXISTS Catalogo (
    Id INTEGER PRIMARY KEY,
    Nombre TEXT NOT NULL DEFAULT '',
    Descripcion TEXT NOT NULL DEFAULT ''
);

CREATE TABLE IF NOT EXISTS CatalogoElemento (
    Id INTEGER PRIMARY KEY,
    Texto TEXT NOT NULL DEFAULT '',
    IdCatalogoElementoPadre INTEGER NOT NULL DEFAULT 0,
    Descripcion TEXT NOT NULL DEFAULT '',
    Valor REAL NOT NULL DEFAULT 0
);

CREATE TABLE IF NOT EXISTS CatalogoElementoLearned (
    Id INTEGER PRIMARY KEY AUTOINCREMENT,
    Texto TEXT NOT NULL DEFAULT '',
    IdCatalogoElementoPadre INTEGER NOT NULL DEFAULT 0,
    IdEstatus INTEGER NOT NULL DEFAULT 0,
    IdFormatoElemento INTEGER NOT NULL DEFAULT 0,
    IdServer INTEGER NOT NULL DEFAULT 0,
    UniqueId TEXT NOT NULL DEFAULT '00000000-0000-0000-0000-000000000000'
);

CREATE TABLE IF NOT EXISTS FormatoElementoFlujo (
    Id INTEGER PRIMARY KEY,
    IdFormatoElemento INTEGER NOT NULL DEFAULT 0,
    IdRespuesta INTEGER NOT NULL DEFAULT 0,
    IdFormatoElementoAccion INTEGER NOT NULL DEFAULT 0,
    Accion INTEGER NOT NULL DEFAULT 0
);

CREATE TABLE IF NOT EXISTS FormatoAgrupacionCaptura (
    Id INTEGER PRIMARY KEY,
    Nombre TEXT NOT NULL DEFAULT '',
    Descripcion TEXT NOT NULL DEFAULT '',
    IdFormato INTEGER NOT NULL DEFAULT 0,
    Orden INTEGER NOT NULL DEFAULT 0
);

CREATE TABLE IF NOT EXISTS FormatoPlantilla (
    Id INTEGER PRIMARY KEY,
    Descripcion TEXT NOT NULL DEFAULT '',
    Nombre TEXT NOT NULL DEFAULT '',
    IdTipo INTEGER NOT NULL DEFAULT 0,
    IdFormato INTEGER NOT NULL DEFAULT 0,
    Modificadores TEXT NOT NULL DEFAULT ''
);

CREATE TABLE IF NOT EXISTS FormatoPrecargado (
    Id INTEGER PRIMARY KEY,
    IdFormato INTEGER NOT NULL DEFAULT 0,
    IdRutaElementoFormato INTEGER NOT NULL DEFAULT 0,
    IdEstatus INTEGER NOT NULL DEFAULT 0,
    FechaCreacion TEXT NOT NULL DEFAULT '0001-01-01 00:00:00'
);

CREATE TABLE IF NOT EXISTS FormatoPrecargadoElemento (
    Id INTEGER PRIMARY KEY,
    IdFormatoPrecargado INTEGER NOT NULL DEFAULT 0,
    IdFormatoElemento INTEGER NOT NULL DEFAULT 0,
    ValorNumerico REAL NOT NULL DEFAULT 0,
    ValorString TEXT NOT NULL DEFAULT '',
    ValorFecha TEXT NOT NULL DEFAULT '0001-01-01 00:00:00',
    ValorRespuesta INTEGER NOT NULL DEFAULT 0,
    FechaCreacion TEXT NOT NULL DEFAULT '0001-01-01 00:00:00',
    IdEstatus INTEGER NOT NULL DEFAULT 0
);

CREATE TABLE IF NOT EXISTS FormatoPrecargadoRespuestaCatalogo (
    Id INTEGER PRIMARY KEY,
    IdCatalogoElemento INTEGER NOT NULL DEFAULT 0,
    IdFormatoPrecargadoElemento INTEGER NOT NULL DEFAULT 0,
    FechaCreacion TEXT NOT NULL DEFAULT '0001-01-01 00:00:00',
    IdEstatus INTEGER NOT NULL DEFAULT 0
);
