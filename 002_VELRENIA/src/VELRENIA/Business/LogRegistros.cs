/*
 * Buffers log entries in a FIFO queue and later writes them to the database in arrival order.
 */
using System.Collections.Generic;
using Midazo.Mobile.Business;
using VELRENIA.Clases;
using VELRENIA.Data.Managers;

namespace VELRENIA.Business
{
    internal class LogRegistros
    {
        private Queue<LogRegistroClase> _filaDatos = new Queue<LogRegistroClase>();

        public LogRegistros()
        {
        }

        public void AddEvent(LogRegistroClase log)
        {
            if (_filaDatos != null)
            {
                _filaDatos.Enqueue(log);
            }
        }

        public void StartInsert()
        {
            if (_filaDatos.Count == 0) return;
            var man = new LogRegistroDatosManager(ConnectionStringManager.GetConnectionString());
            while (_filaDatos.Count > 0)
            {
                // An entry leaves the queue only after Insertar returns true. The first failure
                // stops the loop and leaves that entry and everything behind it for the next call.
                var log = _filaDatos.Peek();
                if (man.Insertar(log)) _filaDatos.Dequeue();
                else break;
            }
        }
    }
}
