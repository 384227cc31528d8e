/*
 * Base for records kept in sync with a server: it holds a server integer id, plus a user Guid and
 * a unique Guid that both start as Guid.Empty.
 */
using System;

namespace VELRENIA.Clases
{
    public class BaseSincroniza : BaseClase, IBaseSincroniza
    {
        int _IdServer;
        Guid _IdUsuario = Guid.Empty;
        Guid _UniqueId = Guid.Empty;

        public BaseSincroniza()
        {
        }

        #region IBaseSincroniza Members

        public int IdServer { get { return _IdServer; } set { _IdServer = value; } }

        public Guid IdUsuario { get { return _IdUsuario; } set { _IdUsuario = value; } }

        public Guid UniqueId { get { return _UniqueId; } set { _UniqueId = value; } }

        #endregion
    }
}
