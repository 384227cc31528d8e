/*
 * Plain data record for one log entry: an action, flags, a message, the local and server ids of
 * the related data record, and its own server id. LogRegistros queues these objects and inserts
 * them through LogRegistroDatosManager. Every property is a simple get/set over a backing field
 * except IdAccion and IdFlags, which are read-only integer views of the two enum properties.
 */
using System;
using VELRENIA.Clases;

namespace VELRENIA.Business
{
    public class LogRegistroClase : BaseClase
    {
        private LogAccion _accion;
        /// <summary>
        /// Starts at Constantes.DefaultDatetime until a caller assigns a real creation time.
        /// </summary>
        private DateTime _FechaCreacion = Constantes.DefaultDatetime;
        private LogFlags _flags;
        private int _IdRegistroDatos;
        private string _mensaje;
        private int _ServerId;
        private int _ServerIdRegistroDatos;
        /// <summary>
        /// Each new instance gets its own Guid at construction; the setter can replace it.
        /// </summary>
        private Guid _UniqueId = Guid.NewGuid();

        public LogRegistroClase()
        {
        }

        public LogAccion Accion
        {
            get
            {
                return _accion;
            }
            set
            {
                _accion = value;
            }
        }

        public DateTime FechaCreacion
        {
            get
            {
                return _FechaCreacion;
            }
            set
            {
                _FechaCreacion = value;
            }
        }

        public LogFlags Flags
        {
            get
            {
                return _flags;
            }
            set
            {
                _flags = value;
            }
        }

        /// <summary>
        /// Returns the underlying integer of Accion; for example, an action member with value 3
        /// gives 3. IdFlags does the same for Flags, including combined flag values.
        /// </summary>
        public int IdAccion
        {
            get
            {
                return (int)Accion;
            }
        }

        public int IdFlags
        {
            get
            {
                return (int)Flags;
            }
        }

        public int IdRegistroDatos
        {
            get
            {
                return _IdRegistroDatos;
            }
            set
            {
                _IdRegistroDatos = value;
            }
        }

        public string Mensaje
        {
            get
            {
                return _mensaje;
            }
            set
            {
                _mensaje = value;
            }
        }

        public int ServerId
        {
            get
            {
                return _ServerId;
            }
            set
            {
                _ServerId = value;
            }
        }

        public int ServerIdRegistroDatos
        {
            get
            {
                return _ServerIdRegistroDatos;
            }
            set
            {
                _ServerIdRegistroDatos = value;
            }
        }

        public Guid UniqueId
        {
            get
            {
                return _UniqueId;
            }
            set
            {
                _UniqueId = value;
            }
        }
    }
}
