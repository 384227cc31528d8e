/*
 * Result codes: 0 is success, errors are bits, e.g. 0x300 = ErrorEquipo | ErrorBaseDatos.
 */
using System;


namespace Midazo.Mobile.Business

{
    [Flags]
    public enum OperationCode : int
    {
        OperacionCorrecta = 0x00,
        ErrorEquipo = 0x100,
        ErrorBaseDatos = 0x200,
        ErrorParametros = 0x400
    }
}
