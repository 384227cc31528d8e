/*
 * Names the FormatoElemento table and its many fields. They cover the label, filtering, order,
 * field type, owning format, filter catalogue, capture grouping and its name, and two parent
 * links. They also cover an auto-calculated expression, Flags, Clave, and a Valor with its maximum
 * and minimum.
 */
using System;


namespace VELRENIA.Data.Fields
{
    class FormatoElementoFields
    {
        public const string TableName = "FormatoElemento";

        public const string Id = "Id";
        public const string Etiqueta = "Etiqueta";
        public const string Filtrado = "Filtrado";
        public const string Orden = "Orden";
        public const string IdTipoCampo = "IdTipoCampo";
        public const string IdFormato = "IdFormato";
        public const string IdCatalogoFiltro = "IdCatalogoFiltro";
        public const string IdAgrupacionCaptura = "IdAgrupacionCaptura";
        /// <summary>
        /// There are two parent fields here. The second uses the short form IdFElementoPadreFlujo
        /// in both the constant name and its value.
        /// </summary>
        public const string IdFormatoElementoPadre = "IdFormatoElementoPadre";
        public const string IdFElementoPadreFlujo = "IdFElementoPadreFlujo";
        public const string ExpresionAutoCalculado = "ExpresionAutoCalculado";
        public const string Flags = "Flags";
        public const string Clave = "Clave";
        public const string AgrupacionNombre = "AgrupacionNombre";
        public const string Valor = "Valor";
        public const string ValorMaximo = "ValorMaximo";
        public const string ValorMinimo = "ValorMinimo";

        /// <summary>
        /// Este campo se usa en el caso del tipo campo Formato y llena con el 
        /// Id del formato que se podrá contestar
        /// </summary>
        public const string IdFormatoAsignado = "IdFormatoAsignado";
    }
}
