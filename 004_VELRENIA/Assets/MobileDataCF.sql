-- Routes, visits, companies, device, GPS and sync state; prizes, task log, push token
CREATE TABLE Ruta (
    Id INTEGER PRIMARY KEY,
    Nombre TEXT,
    Clave TEXT,
    Tiempo INTEGER,
    Distancia INTEGER,
    IdEmpresa INTEGER,
    Tipo INTEGER,
    IdCentroDistribucion INTEGER
);
CREATE TABLE RutaElemento (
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
CREATE TABLE RutaElementoLocal (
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
CREATE TABLE RutaElementoFormato (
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
CREATE TABLE RutaElementoFormatoLocal (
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
CREATE TABLE Empresa (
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
CREATE TABLE Domicilio (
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
CREATE TABLE Equipo (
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
CREATE TABLE DispositivoParametros (
    Id INTEGER PRIMARY KEY,
    Estatus INTEGER,
    Nombre TEXT,
    Valor TEXT
);
CREATE TABLE UltimaSincronizacion (
    IdTabla INTEGER PRIMARY KEY,
    UltimaSincronizacion DATETIME
);
CREATE TABLE Evento (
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
CREATE TABLE RegistroGps (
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
CREATE TABLE ArchivoDescarga (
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
CREATE TABLE Premios (
    Id INTEGER PRIMARY KEY,
    IdRuta INTEGER NOT NULL DEFAULT 0,
    Folio INTEGER NOT NULL DEFAULT 0,
    IdRutaElementoSembrado INTEGER NOT NULL DEFAULT 0,
    IdRutaElementoGanado INTEGER NOT NULL DEFAULT 0,
    CantidadPremio DOUBLE NOT NULL DEFAULT 0,
    Enviado INTEGER NOT NULL DEFAULT 0
);
CREATE TABLE TaskLog (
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
CREATE TABLE FireBaseToken (
    Id INTEGER PRIMARY KEY AUTOINCREMENT,
    FireToken TEXT,
    FireRegID TEXT,
    Fecha TEXT,
    Estatus INTEGER NOT NULL DEFAULT 0
);
-- end of routes, visits, companies, device, GPS and sync state
