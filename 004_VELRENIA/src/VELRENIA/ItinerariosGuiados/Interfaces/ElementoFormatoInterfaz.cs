/*
 * Single callback that receives a loaded list of format elements.
 */
using System.Collections.Generic;
using VELRENIA.Clases.Rutas;

namespace VELRENIA.ItinerariosGuiados.Interfaces
{
    public interface ElementoFormatoInterfaz
    {
        void ObtieneElementoFormato(List<RutaElementoFormato> lista);
    }

}
