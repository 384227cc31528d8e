/*
 * Builds a ticket text with SmartFormat in two passes: each policy element goes through the
 * product template, and the joined result is stored in the data's Productos. The main template is
 * then formatted against the whole data object.
 */
using System;
using Midazo.Mobile.Business.Clases;
using VELRENIA.Clases.Rutas;
using System.Web;

using Midazo.Mobile.Business.Clases.Polizas;
using Midazo.Mobile.Clases;
using SmartFormat;

namespace Midazo.Mobile.Business.Templates
{
    public class TicketTemplator
    {
        public string Template { get; set; }

        public string TemplateProductos { get; set; }

        public Data DataIn { get; set; }
        
        public TicketTemplator(string template, string templateProductos, Data data)
        {
            Template = template;
            TemplateProductos = templateProductos;
            DataIn = data;            

        }

        public string Compile()
        {
            string ticket = string.Empty;

            // Must run before the main Format call, because that pass reads Productos; each
            // Compile call overwrites it.
            DataIn.Productos = GenerateTemplateProductos();            
            ticket = Smart.Format(Template, DataIn);

            return ticket;
        }

        private string GenerateTemplateProductos()
        {
            string ticketProductos = string.Empty;

            // An empty element list leaves the product section as an empty string.
            foreach(PolizaElemento elmnt in DataIn.Poliza.PolizaElementos)
            {
                // Elements are appended in list order with no separator, so line breaks must come
                // from the product template.
                ticketProductos += Smart.Format(TemplateProductos, elmnt);
            }

            return ticketProductos;
        }       


        public class Data
        {

            public Ruta Ruta { get; set; }

            public RutaElemento RutaElemento { get; set; }

            public Poliza Poliza { get; set; }

            public String Vendedor { get; set; }

            public String Productos{ get; set; }


        }


    }
}
