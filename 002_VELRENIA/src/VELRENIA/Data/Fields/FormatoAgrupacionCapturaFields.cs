/*
 * Names the FormatoAgrupacionCaptura table, whose fields include IdFormato and Orden.
 * FormatoElementoFields has a matching IdAgrupacionCaptura field.
 */
namespace VELRENIA.Data.Fields
{
    class FormatoAgrupacionCapturaFields
    {
        public const string TableName = "FormatoAgrupacionCaptura";

        public const string Id = "Id";
        public const string Nombre = "Nombre";
        public const string Descripcion = "Descripcion";
        public const string IdFormato = "IdFormato";
        public const string Orden = "Orden";

    }
}
