/*
 * Names the Formato table and its fields, including Flags, Clave, and the FechaVigenciaInicio and
 * FechaVigenciaFin date fields.
 */
using System;


namespace VELRENIA.Data.Fields
{
    class FormatoFields
    {
        public const string TableName = "Formato";

        public const string Id = "Id";
        public const string Nombre = "Nombre";
        public const string Descripcion = "Descripcion";
        public const string Flags = "Flags";
        public const string Clave = "Clave";
        public const string FechaVigenciaInicio = "FechaVigenciaInicio";
        public const string FechaVigenciaFin = "FechaVigenciaFin";
    }
}
