/*
 * Holds items in insertion order and groups them for display. GetSortedData keys each item by
 * Agrupador, leaves Ensamble-type items out of their group while still creating the key, then
 * sorts every group by Date, writing trace lines to the console as it goes.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.Generic;
using System.Linq;

namespace VELRENIA
{
    public class ListItemCollection<T> : IEnumerable<T>
        where T : IHasLabel, IComparable<T>
    {
        private List<T> values = new List<T>();

        public ListItemCollection()
        {

        }

        public void Add(T value)
        {
            values.Add(value);
        }
        public IEnumerator<T> GetEnumerator()
        {
            return values.GetEnumerator();
        }
        System.Collections.IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }

        /// <summary>
        /// Example: P("A", Ensamble), Q("A", other, 10:00) and R("A", other, 09:00) give "A" mapped
        /// to [R, Q]; a key whose items are all Ensamble maps to an empty list.
        /// </summary>
        public Dictionary<string, List<T>> GetSortedData()
        {
            Dictionary<string, List<T>> SortedData = new Dictionary<string, List<T>>();
            List<T> dateTimes = new List<T>();

            Console.WriteLine("-------------INICIO SORTED DATA");


            foreach (var item in values)
            {
                string key = item.Agrupador;

                if (SortedData.ContainsKey(key) == false)
                {
                    //Creamos la nueva lista de datos 

                    dateTimes = new List<T>();
                    Console.WriteLine("******AGRUPADOR>>>>"+key);

                    SortedData.Add(key, dateTimes);
                    //LO AGRUPAMOS
                }
                else
                {
                    Console.WriteLine("******AGRUPADOR DUPLICADO>>>>" + key);
                }

                if(item.TipoRuta != (int)Midazo.Mobile.Business.Business.Enums.TipoRuta.Ensamble)
                {
                    Console.WriteLine(">>>>>>HIJO>>>>" + item.Label);
                    SortedData[key].Add(item);
                }
                
            }

            // Each list is sorted in place by clearing and refilling it, so the dictionary keeps
            // the same list objects.
            foreach (var item in SortedData.Values)
            {
                var ordenados = item.OrderBy(p => p.Date).ToList();
                item.Clear();
                item.AddRange(ordenados);
            }

            Console.WriteLine("-------------FIN SORTED DATA");
            return SortedData;
        }
    }
}
