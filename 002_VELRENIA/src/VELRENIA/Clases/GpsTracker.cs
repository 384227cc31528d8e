/*
 * Holds one GPS fix with device metadata and turns it into a fixed binary layout and back. Fixes
 * come either from an Android Location or from raw values. Both paths set Version and dbTipo to 1
 * and stamp FechaCreacionEquipo with local DateTime ticks at construction. Serialize and
 * Desserialize must keep the same field order and types, since the byte array carries no field
 * names.
 */
using System;
using System.IO;

namespace VELRENIA.Clases
{
    public class GpsTracker
    {
        public int Id { get; set; }

        public double Latitud { get; set; }

        public double Longitud { get; set; }

        /// <summary>
        /// Converts meters per second to km/h: 10 m/s gives 10 * 3600 / 1000 = 36.
        /// </summary>
        public double SpeedKilometers { get { return SpeedMeters * 60 * 60 / 1000; } }

        public double SpeedMeters { get; set; }

        public double Accuracy { get; set; }

        public double Bearing { get; set; }

        public int Estatus { get; set; }

        public long FechaGps { get; set; }

        public long FechaCreacionEquipo { get; set; }

        public int IdEquipo { get; set; }

        public int dbTipo { get; set; }

        public int Bateria { get; set; }

        public int Version { get; set; }

        public int Banderas { get; set; }

        public GpsTracker()
        {
        }

        /// <summary>
        /// Bateria, Banderas, Id, Estatus and IdEquipo stay 0 here. FechaGps takes Location.Time,
        /// which is milliseconds since the Unix epoch, while FechaCreacionEquipo uses .NET ticks,
        /// so the two are in different units.
        /// </summary>
        public GpsTracker(Android.Locations.Location GpsPoint)
        {
            Version = 1;
            Latitud = GpsPoint.Latitude;
            Longitud = GpsPoint.Longitude;
            SpeedMeters = GpsPoint.Speed;
            Accuracy = GpsPoint.Accuracy;
            Bearing = GpsPoint.Bearing;
            FechaGps = GpsPoint.Time;
            FechaCreacionEquipo = DateTime.Now.Ticks;
            dbTipo = 1;
        }

        public GpsTracker(double cLatitud, double cLongitud, double cSpeed, float cAccuracy, float cBearing, long cFechaGps, int cBateria, int cBanderas)
        {
            Version = 1;
            Latitud = cLatitud;
            Longitud = cLongitud;
            SpeedMeters = cSpeed;
            Accuracy = cAccuracy;
            Bearing = cBearing;
            FechaGps = cFechaGps;
            FechaCreacionEquipo = DateTime.Now.Ticks;
            dbTipo = 1;
            Bateria = cBateria;
            Banderas = cBanderas;
        }

        /// <summary>
        /// Writes seven Int32, five double and two Int64 values, 84 bytes in all. Accuracy and
        /// Bearing go out as 8-byte doubles even when built from floats, and Bateria and Banderas
        /// come before FechaCreacionEquipo.
        /// </summary>
        public byte[] Serialize()
        {
            using (var m = new MemoryStream())
            {
                using (var writer = new BinaryWriter(m))
                {
                    writer.Write(Version);
                    writer.Write(Id);
                    writer.Write(Latitud);
                    writer.Write(Longitud);
                    writer.Write(SpeedMeters);
                    writer.Write(Accuracy);
                    writer.Write(Bearing);
                    writer.Write(Estatus);
                    writer.Write(FechaGps);
                    writer.Write(Bateria);
                    writer.Write(Banderas);
                    writer.Write(FechaCreacionEquipo);
                    writer.Write(IdEquipo);
                    writer.Write(dbTipo);
                }
                // Disposing the writer first flushes every field into the stream, and ToArray
                // still works after the stream is closed.
                return m.ToArray();
            }
        }

        public static GpsTracker Desserialize(byte[] data)
        {
            var ret = new GpsTracker();
            using (var m = new MemoryStream(data))
            {
                using (var reader = new BinaryReader(m))
                {
                    // Reads in exactly Serialize's order. An array shorter than 84 bytes makes
                    // BinaryReader throw EndOfStreamException, and any extra trailing bytes are
                    // ignored.
                    ret.Version = reader.ReadInt32();
                    ret.Id = reader.ReadInt32();
                    ret.Latitud = reader.ReadDouble();
                    ret.Longitud = reader.ReadDouble();
                    ret.SpeedMeters = reader.ReadDouble();
                    ret.Accuracy = reader.ReadDouble();
                    ret.Bearing = reader.ReadDouble();
                    ret.Estatus = reader.ReadInt32();
                    ret.FechaGps = reader.ReadInt64();
                    ret.Bateria = reader.ReadInt32();
                    ret.Banderas = reader.ReadInt32();
                    ret.FechaCreacionEquipo = reader.ReadInt64();
                    ret.IdEquipo = reader.ReadInt32();
                    ret.dbTipo = reader.ReadInt32();
                }
            }
            return ret;
        }
    }
}
