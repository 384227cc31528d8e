/*
 * Read-write totals for a summary: efficiency, visits made and scheduled, NumeroGestiones, and
 * total, regular, additional and overdue amounts; nothing here ties the total to the other three.
 */
using VELRENIA.Business;
using VELRENIA.Clases;

namespace VELRENIA
{
    public interface ICorteBase
    {
        double Eficiencia { get; set; }
        int NumeroVisitas { get; set; }
        int NumeroVisitasProgramadas { get; set; }
        int NumeroGestiones { get; set; }
        double MontoTotal { get; set; } 
        double MontoRegular { get; set; }
        double MontoAdicional { get; set; }
        double MontoAtrasado { get; set; }
    }
}
