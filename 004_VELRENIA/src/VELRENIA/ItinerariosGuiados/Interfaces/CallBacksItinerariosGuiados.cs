/*
 * Callbacks for a guided flow: offer profile routes, report the chosen one with a date, deliver
 * loaded assignments.
 */
using VELRENIA.Clases.Rutas;
using System;
using System.Collections.Generic;

namespace VELRENIA.ItinerariosGuiados.Interfaces
{
    public interface CallBacksItinerariosGuiados
    {
        void SelecionarPerfil(List<Ruta> perfiles);

        void PerfilSeleccionado(Ruta perfil, DateTime fecha);

        void AsignacionesCargadas(List<RutaElemento> asignaciones);
    }
}
