/*
 * Names the Parcial table and its fields as constants. Apart from the table name and the extra
 * IdCierre field, the set is identical to CierreFields, value for value. The two classes must
 * therefore be edited together to stay aligned. Because each member is const, its value is
 * compiled into the code that reads it, so a change here only reaches that code once it is
 * rebuilt.
 */
namespace VELRENIA.Data.Fields.Cobranza
{
    class ParcialFields
    {
        public const string TableName = "Parcial";
        public const string Id = "Id";
        public const string FechaCreacion = "FechaCreacion";
        public const string FechaInicio = "FechaInicio";
        public const string IdTipo = "IdTipo";
        public const string IdEstatus = "IdEstatus";
        public const string Observaciones = "Observaciones";
        public const string IdRegistroGps = "IdRegistroGps";
        public const string UniqueId = "UniqueId";
        public const string IdServer = "IdServer";
        public const string IdUsuario = "IdUsuario";
        /// <summary>
        /// SaldoResultante through MontoAtrasado have the same values as the matching CierreFields
        /// constants, so the same field names serve both tables.
        /// </summary>
        public const string SaldoResultante = "SaldoResultante";
        public const string Eficiencia = "Eficiencia";
        public const string EficienciaDia = "EficienciaDia";
        public const string NumeroVisitas = "NumeroVisitas";
        public const string NumeroVisitasAtraso = "NumeroVisitasAtraso";
        public const string NumeroVisitasAtrasoCobradas = "NumeroVisitasAtrasoCobradas";
        public const string NumeroVisitasProgramadas = "NumeroVisitasProgramadas";
        public const string NumeroGestiones = "NumeroGestiones";
        public const string NumeroCobros = "NumeroCobros";
        public const string AdicionalesCobrados = "AdicionalesCobrados";
        public const string MontoTotal = "MontoTotal";
        public const string MontoRegular = "MontoRegular";
        public const string MontoAdicional = "MontoAdicional";
        public const string MontoAtrasado = "MontoAtrasado";
        /// <summary>
        /// IdCierre is the only field Parcial has that Cierre lacks. GestionFields has fields with
        /// both this name and IdParcial.
        /// </summary>
        public const string IdCierre = "IdCierre";
        public const string RutaNombre = "RutaNombre";
        public const string IdRuta = "IdRuta";
        public const string NumeroClienteSinGestion = "NumeroClienteSinGestion";
        public const string NumeroRecibosCuentaNormalCobrados = "NumeroRecibosCuentaNormalCobrados";
        public const string NumeroRecibosCuentaNuevaCobrados = "NumeroRecibosCuentaNuevaCobrados";
        public const string NumeroVisitasClientesAtraso = "NumeroVisitasClientesAtraso";

    }
}
