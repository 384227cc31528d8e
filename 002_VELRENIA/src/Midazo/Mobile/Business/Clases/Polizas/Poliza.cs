/*
 * Describes a record that derives from BaseClase and carries server, company, type, GPS, route and
 * equipment ids, some text fields, a RegistroGps, a PolizaTipo and a list of PolizaElemento items.
 * Every property is tagged NoEntityFrameWorkMap. The computed properties read only the Guid or
 * that list and store nothing, so each read recomputes its value from the current contents. The
 * six subtotals each sum one numeric field across the elements and return 0 when the list is null
 * or empty.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using VELRENIA.Clases;
using VELRENIA.Atributos;

namespace Midazo.Mobile.Business.Clases.Polizas
{
    public class Poliza : BaseClase
    {
        [NoEntityFrameWorkMap]
        public int IdServer  { get; set; }
        [NoEntityFrameWorkMap]
        public Guid Guid { get; set; }
        [NoEntityFrameWorkMap]
        public int IdEmpresa { get; set; }
        [NoEntityFrameWorkMap]
        public int IdProductoPrecioLista { get; set; }
        [NoEntityFrameWorkMap]
        public int IdPolizaTipo { get; set; }
        [NoEntityFrameWorkMap]
        public int IdRegistroGps  { get; set; }
        [NoEntityFrameWorkMap]
        public int IdRutaElemento  { get; set; }
        [NoEntityFrameWorkMap]
        public int IdPolizaSeguimiento  { get; set; }
        [NoEntityFrameWorkMap]
        public int IdEquipo { get; set; }
        [NoEntityFrameWorkMap]
        public string SeguimientoExterno { get; set; }
        [NoEntityFrameWorkMap]
        public string Observaciones { get; set; }
        [NoEntityFrameWorkMap]
        public string Referencias { get; set; }
        [NoEntityFrameWorkMap]
        public int IsPendiente  { get; set; }
        [NoEntityFrameWorkMap]
        public DateTime FechaCreacionEquipo { get; set; }  
        [NoEntityFrameWorkMap]
        public int CantidadPolizaElementos { get; set; }
        [NoEntityFrameWorkMap]
        public RegistroGps RegistroGps { get;set;}
        /// <summary>
        /// This is the source for all six Subtotal properties. CantidadPolizaElementos is set
        /// independently, and nothing in this class keeps it equal to this list's count.
        /// </summary>
        [NoEntityFrameWorkMap]
        public List<PolizaElemento> PolizaElementos { get; set; }
        [NoEntityFrameWorkMap]
        public PolizaTipo PolizaTipo { get; set; }
        //NO pueden ser virtuales
        [NoEntityFrameWorkMap]
        public string ShortGuid 
        {
            // Takes the first 8 characters of the default Guid string, which are the hex digits
            // before the first hyphen. An unset Guid still yields 8 characters, so this never
            // throws.
            get 
            {
                return Guid.ToString().Substring(0, 8);
            }
        }
        [NoEntityFrameWorkMap]
        public double SubtotalPrecio1 
        {
            get 
            {
                // A null list is replaced by an empty one, so Sum returns 0 instead of throwing.
                // For example, elements with Precio1 values of 2.5 and 4 give 6.5. A null element
                // inside the list would still throw inside the lambda.
                return (PolizaElementos ?? new List<PolizaElemento>()).Sum(pe => pe.Precio1);

            }
        }
        [NoEntityFrameWorkMap]
        public double SubtotalPrecio2 
        {
            get 
            {
                return (PolizaElementos ?? new List<PolizaElemento>()).Sum(pe => pe.Precio2);

            }
        }
        [NoEntityFrameWorkMap]
        public double SubtotalPrecio3 
        {
            get 
            {
                return (PolizaElementos ?? new List<PolizaElemento>()).Sum(pe => pe.Precio3);

            }
        }
        [NoEntityFrameWorkMap]
        public double SubtotalCantidad1 
        {
            get 
            {
                // The quantity subtotals follow the same null-to-empty pattern, so three elements
                // with Cantidad1 values of 1, 2 and 3 give 6, and no elements give 0.
                return (PolizaElementos ?? new List<PolizaElemento>()).Sum(pe => pe.Cantidad1);

            }
        }
        [NoEntityFrameWorkMap]
        public double SubtotalCantidad2 
        {
            get 
            {
                return (PolizaElementos ?? new List<PolizaElemento>()).Sum(pe => pe.Cantidad2);

            }
        }
        [NoEntityFrameWorkMap]
        public double SubtotalCantidad3 
        {
            get 
            {
                return (PolizaElementos ?? new List<PolizaElemento>()).Sum(pe => pe.Cantidad3);

            }
        }
    }
}
