using System;

namespace Midazo.Mobile.Business.Clases.Tareas
{
    [Flags]
    public enum TaskTypePercent : long
    {
        /// <summary>
        /// Bit 0 is unused, so a value of 0 means neither option is set, and the two flags combine
        /// to 6.
        /// </summary>
        DeCeroACien = 1L << 1,
        EvidenciaObligatoria = 1L << 2,
        /// <summary>
        /// The names the task screen uses for the same bits.
        /// </summary>
        PermiteRangos = DeCeroACien,
        RequiereEvidencia = EvidenciaObligatoria,
    }
}
