/*
 * Declares a long-backed flags mask with one bit per table, so any set of tables fits in one
 * value.
 */
using System;

[Flags]
public enum TablaEnum : long
{
    Ninguno = 0,
    Catalogo = 1 << 0,
    CatalogoElemento = 1 << 1,
    CatalogoGruposElementos = 1 << 2,
    Formato = 1 << 3,
    FormatoElemento = 1 << 4,
    FormatoElementoCatalogo = 1 << 5,
    Ruta = 1 << 6,
    RutaElemento = 1 << 7,
    RutaElementoFormato = 1 << 8,
    Domicilio = 1 << 9,
    Empresa = 1 << 10,
    FormatoPrecargado = 1 << 11,
    FormatoPrecargadoElemento = 1 << 12,
    FormatoPrecargadoRespuestaCatalogo = 1 << 13,
    FormatoElementoFlujo = 1 << 14,
    FormatoAgrupacionCaptura = 1 << 15,
    FormatoPlantilla = 1 << 16,
    Tarea = 1 << 17,
    Archivo = 1 << 18,
    ParametrosDispositivo = 1 << 19,

    Poliza = 1 << 20,
    PolizaElemento = 1 << 21,
    PolizaTipo = 1 << 22,
    Producto = 1 << 23,
    ProductoPrecio = 1 << 24,
    ProductoPrecioListaEmpresa = 1 << 25,

    PushMensajes = 1 << 26,

    Cuenta = 1 << 27,
    CuentaElemento = 1 << 28,
    CuentaAnomalia = 1 << 29,
    CuentaPlantilla = 1 << 30,
    /// <summary>
    /// From bit 31 up the shift uses 1L: 1 &lt;&lt; 31 as int would be negative and sign-extend to
    /// a long with every upper bit set.
    /// </summary>
    RutaElementoCuenta = 1L << 31,
    PolizaTipoAsignacion = 1L << 32,
    /// <summary>
    /// Bank catalogue for payments (table CatalogoBanco).
    /// </summary>
    CatalogoBanco = 1L << 33,
    /// <summary>
    /// Prizes hidden at the routes' stops (table Premio).
    /// </summary>
    Premio = 1L << 34,
    /// <summary>
    /// 0xFFFFFFFFFF sets bits 0 to 39, covering all 35 table bits (0 to 34) plus five unused ones.
    /// </summary>
    Todos = 0xFFFFFFFFFF
}
