/*
 * Models one event record on top of the sync base: it carries a type, creation and reference
 * times, route element ids, notes and a linked GPS record. Each new instance gets a fresh
 * UniqueId. The type and the GPS link are also exposed as plain integers, IdTipo and
 * IdRegistroGps, which read and write the same underlying data.
 */
using System;

namespace VELRENIA.Clases
{
    public class Evento : BaseSincroniza
    {
        int _Banderas;

        EventoTipo _Tipo;
        DateTime _FechaCreacion = DateTime.Now;
        DateTime _FechaReferencia = DateTime.Now;
        int _IdRutaElementoCuenta;
        int _IdTipoRutaElemento;
        string _Observaciones = string.Empty;
        RegistroGps _RegistroGps = new RegistroGps();

        public Evento()
        {
            // A new Guid is drawn on each construction, so events built here get distinct ids.
            UniqueId = Guid.NewGuid();
            FechaCreacion = DateTime.Now;
        }

        public int Banderas
        {
            get { return _Banderas; }
            set { _Banderas = value; }
        }

        public DateTime FechaCreacion
        {
            get { return _FechaCreacion; }
            set { _FechaCreacion = value; }
        }

        public DateTime FechaReferencia
        {
            get { return _FechaReferencia; }
            set { _FechaReferencia = value; }
        }

        public int IdRegistroGps
        {
            // Returns -1 when RegistroGps has been set to null; the setter discards any previous
            // RegistroGps and keeps a new one carrying only the Id.
            get { return RegistroGps == null ? -1 : RegistroGps.Id; }
            set { RegistroGps = new RegistroGps { Id = value }; }
        }

        public int IdTipo
        {
            get { return (int)_Tipo; }
            set { _Tipo = (EventoTipo)value; }
        }

        public string Observaciones
        {
            get { return _Observaciones; }
            set { _Observaciones = value; }
        }

        public RegistroGps RegistroGps
        {
            get { return _RegistroGps; }
            set { _RegistroGps = value; }
        }

        public EventoTipo Tipo
        {
            get { return _Tipo; }
            set { _Tipo = value; }
        }

        public int idRutaElementoCuenta
        {
            get { return _IdRutaElementoCuenta; }
            set { _IdRutaElementoCuenta = value; }
        }

        public int idTipoRutaElemento
        {
            get { return _IdTipoRutaElemento; }
            set { _IdTipoRutaElemento = value; }
        }
    }
}
