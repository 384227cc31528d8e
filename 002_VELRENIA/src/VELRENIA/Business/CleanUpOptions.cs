using System;

namespace VELRENIA.Business
{
    [Flags]
    public enum CleanUpOptions
    {
        Ninguno =   0,
        Comentario = 1,
        Cuenta = 2,
        Formato = 4,
        Pedido = 8,
        Dispositivo =   16,
        Catalogo    =   32,
        Ruta    =   64,
        Todos = 255
    }
}
