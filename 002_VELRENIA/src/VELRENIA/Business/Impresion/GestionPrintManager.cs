using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using SmartFormat;
using VELRENIA.Clases.Cobranza;
using VELRENIA.Clases.Rutas;

namespace VELRENIA.Business.Impresion
{
    /// <summary>
    /// Builds the printed receipt of a collection visit: a receipt template (CuentaPlantilla,
    /// whose text the download keeps as {Id}.txt in WorkingFolder) filled with the visit, its
    /// account and its route stop, then laid out for a narrow printer.
    /// </summary>
    public class GestionPrintManager
    {
        readonly Datos _datos;

        public GestionPrintManager(RutaElemento rutaElemento, Cuenta cuenta, Gestion gestion)
        {
            _datos = new Datos { RutaElemento = rutaElemento, Cuenta = cuenta, Gestion = gestion };
        }

        /// <summary>
        /// Folder holding the template files.
        /// </summary>
        public string WorkingFolder { get; set; }

        /// <summary>
        /// The template's text with its placeholders filled from the receipt data, e.g.
        /// "{Cuenta.Clave}" or "{Gestion.PagoTotal:0.00}" (SmartFormat syntax, as the policy
        /// tickets use). A missing template gives an empty string.
        /// </summary>
        public string Generador(int idPlantilla)
        {
            string archivo = Path.Combine(WorkingFolder ?? string.Empty, idPlantilla + ".txt");
            if (!File.Exists(archivo))
            {
                return string.Empty;
            }
            return Smart.Format(File.ReadAllText(archivo), _datos);
        }

        /// <summary>
        /// Lays the text out for a printer <paramref name="ancho"/> characters wide, one "\n" per
        /// line. With <paramref name="ajustarLineas"/> a longer line is broken at spaces (a word
        /// longer than the width is cut); without it lines are left as they are.
        /// </summary>
        public string ImprimeFormato2(string texto, bool ajustarLineas, int ancho)
        {
            if (string.IsNullOrEmpty(texto))
            {
                return string.Empty;
            }
            var salida = new StringBuilder();
            foreach (string linea in texto.Replace("\r\n", "\n").Split('\n'))
            {
                if (!ajustarLineas || ancho <= 0 || linea.Length <= ancho)
                {
                    salida.Append(linea).Append('\n');
                    continue;
                }
                foreach (string parte in Ajusta(linea, ancho))
                {
                    salida.Append(parte).Append('\n');
                }
            }
            return salida.ToString();
        }

        static IEnumerable<string> Ajusta(string linea, int ancho)
        {
            var actual = new StringBuilder();
            foreach (string palabra in linea.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries))
            {
                string resto = palabra;
                while (resto.Length > ancho)
                {
                    if (actual.Length > 0)
                    {
                        yield return actual.ToString();
                        actual.Clear();
                    }
                    yield return resto.Substring(0, ancho);
                    resto = resto.Substring(ancho);
                }
                if (actual.Length > 0 && actual.Length + 1 + resto.Length > ancho)
                {
                    yield return actual.ToString();
                    actual.Clear();
                }
                if (actual.Length > 0)
                {
                    actual.Append(' ');
                }
                actual.Append(resto);
            }
            if (actual.Length > 0)
            {
                yield return actual.ToString();
            }
        }

        /// <summary>
        /// What a template can name.
        /// </summary>
        public class Datos
        {
            public RutaElemento RutaElemento { get; set; }

            public Cuenta Cuenta { get; set; }

            public Gestion Gestion { get; set; }
        }
    }
}
