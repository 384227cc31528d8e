/*
 * Lists the product prices for the host activity's current company and policy type, lets the user
 * filter them by text, and turns the selected ones into policy elements. On a background thread,
 * OnActivityCreated loads the prices, may drop ones already on the policy, attaches each Producto,
 * sorts by the first matching order flag and hands the list to the adapter on the UI thread. The
 * search box filters that adapter once it exists. AgregarProductosBD then reads the adapter's
 * selection, inserts the elements and opens the policy detail. All shared state and managers are
 * read through the host, which must be a PolizaActivity.
 */
using Android.OS;
using Android.Text;
using Android.Views;
using Android.Widget;
using Midazo.Mobile.Business;
using Midazo.Mobile.Business.Business.Enums;
using Midazo.Mobile.Business.Clases.Polizas;
using VELRENIA.Clases;
using VELRENIA.Polizas.Adapters;
using System;
using System.Collections.Generic;
using System.Linq;

namespace VELRENIA.Polizas.Fragments
{
    public class AgregarProductosFragment : Android.Support.V4.App.Fragment
    {
        private View view;
        private EditText editFind;
        private ListView listData;

        /// <summary>
        /// Read through the host on every access, never cached, so it reflects whatever company the
        /// activity holds at that moment.
        /// </summary>
        private int idEmpresa {
            get
            {
                return polizaActivity.currentIdEmpresa;
            }
        }

        private Poliza currentPoliza
        {
            get
            {
                return polizaActivity.currentPoliza;
            }
        }

        private PolizaTipo currentPolizaTipo
        {
            get
            {
                return polizaActivity.currentPolizaTipo;
            }
        }

        private List<ProductoPrecio> items;

        private ListaProductosAdapter adapter;

        /// <summary>
        /// Casts the host on every access; all the properties above go through it, so a host of
        /// another type throws InvalidCastException.
        /// </summary>
        public PolizaActivity polizaActivity
        {
            get
            {
                return ((PolizaActivity)Activity);
            }
        }

        public override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            // Runs before any view exists, so the title changes even if inflation later fails.
            polizaActivity.txtTitle.Text = "Agregar Productos";
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            // attachToRoot is false because the fragment manager adds the returned view to the
            // container itself.
            view = inflater.Inflate(Resource.Layout.agregar_producto_layout, container, false);

            // Binds listData and editFind here, before the loader thread in OnActivityCreated sets
            // listData.Adapter.
            ScreenControl();
            return view;
        }

        public override void OnActivityCreated(Bundle savedInstanceState)
        {
            base.OnActivityCreated(savedInstanceState);
            // Hidden again at the end of the worker thread, after the adapter is posted to the UI
            // thread.
            polizaActivity.ShowLoadingDialog("Cargando Productos...");
            new System.Threading.Thread(() =>
            {
                // Filters by the company and by the policy type's product group.
                items = polizaActivity.productoPrecioManager.LoadByIdEmpresa(idEmpresa, polizaActivity.currentPolizaTipo.IdProductoGrupo).ToList();

                //se remueven aquellos productos que ya estan agregados anteriormente
                if (currentPolizaTipo.Flags.HasFlag(PolizaFlags.NoEditarElementos))
                {
                    // Example: elements with IdProductoPrecio 5 and 9 reduce prices 5, 7, 9 to
                    // just 7.
                    items = items.Where(prod => !currentPoliza.PolizaElementos.Any(elem => elem.IdProductoPrecio == prod.Id)).ToList();
                }

                items.ForEach(pp =>
                {
                    // One Load per price; this must come before sorting, since every sort key
                    // except Referencias and Orden reads from Producto.
                    pp.Producto = polizaActivity.productoManager.Load(pp.IdProducto);
                });

                // Only the first flag in this chain applies, so with both OrdenPorNombre and
                // OrdenPorSKU set the list is sorted by Nombre; with none set it keeps the
                // manager's order.
                if (polizaActivity.currentPolizaTipo.Flags.HasFlag(PolizaFlags.OrdenPorClave))
                {
                    items = items.OrderBy(pp => pp.Producto.Clave).ToList();
                }
                else if (polizaActivity.currentPolizaTipo.Flags.HasFlag(PolizaFlags.OrdenPorNombre))
                {
                    items = items.OrderBy(pp => pp.Producto.Nombre).ToList();
                }
                else if (polizaActivity.currentPolizaTipo.Flags.HasFlag(PolizaFlags.OrdenPorDescripcion))
                {
                    items = items.OrderBy(pp => pp.Producto.Descripcion).ToList();
                }
                else if (polizaActivity.currentPolizaTipo.Flags.HasFlag(PolizaFlags.OrdenPorReferencias))
                {
                    items = items.OrderBy(pp => pp.Producto.Referencias).ToList();
                }
                else if (polizaActivity.currentPolizaTipo.Flags.HasFlag(PolizaFlags.OrdenPorSKU))
                {
                    items = items.OrderBy(pp => pp.Producto.Sku).ToList();
                }
                else if (polizaActivity.currentPolizaTipo.Flags.HasFlag(PolizaFlags.OrdenPorReferenciasProducto))
                {
                    items = items.OrderBy(pp => pp.Referencias).ToList();
                }
                else if (polizaActivity.currentPolizaTipo.Flags.HasFlag(PolizaFlags.OrdenPorOrden))
                {
                    items = items.OrderBy(pp => pp.Orden).ToList();
                }

                // Assigning the field here, off the UI thread, is what lets the text handler start
                // filtering.
                adapter = new ListaProductosAdapter(Activity, items);
                polizaActivity.RunOnUiThread(() =>
                {
                    listData.Adapter = adapter;
                });
                polizaActivity.HideLoadingDialog();
            }).Start();
        }

        private void ScreenControl()
        {
            listData = view.FindViewById<ListView>(Resource.Id.listProductos);
            editFind = view.FindViewById<EditText>(Resource.Id.search_product);
            // Unsubscribing first keeps this handler attached at most once to this EditText.
            editFind.TextChanged -= editFind_TextChanged;

            editFind.TextChanged += editFind_TextChanged;
        }

        private void editFind_TextChanged(object sender, TextChangedEventArgs e)
        {
            // Example: "  ab1 " becomes "AB1" after trimming and upper-casing.
            string txt = e.Text?.ToString() ?? "";
            txt = txt.Trim();
            txt = txt.ToUpper();
            // The adapter is assigned on the loader thread, so typing before loading ends is
            // ignored.
            if (adapter == null)
            {
                return;
            }
            if (txt.Length > 0)
            {
                // Only Nombre is upper-cased before comparing; Clave and Sku are compared as
                // stored, so "ab" (now "AB") matches the Clave "AB12" but not "ab12".
                adapter.Filter(pp => (pp.Producto.Nombre ?? string.Empty).ToUpper().Contains(txt) ||
                (pp.Producto.Clave ?? string.Empty).Contains(txt) ||
                (pp.Producto.Sku ?? string.Empty).Contains(txt));
            }
            else
            {
                // Empty or whitespace-only text restores the full list.
                adapter.CleanFilter();
            }
        }

        /// <summary>
        /// Meant to be called by the host once the user confirms. Element creation and insertion
        /// run on a worker thread, and the detail screen opens on the UI thread only after every
        /// insert has finished. It reads the adapter, so it needs OnActivityCreated's loader to
        /// have finished first.
        /// </summary>
        public void AgregarProductosBD()
        {
            polizaActivity.ShowLoadingDialog("Agregando Productos...");

            new System.Threading.Thread(() =>
            {
                // buscamos la lista de productos seleccionados
                List<ProductoPrecio> productosPrecios = adapter.GetSelectedItems();

                // buscamos en la lista de productos seleccionados
                foreach (ProductoPrecio productoPrecio in productosPrecios)
                {
                    // Each unit becomes its own element with its own Guid, so CantidadAgregar 3
                    // inserts three elements, while zero or a negative count inserts none. Every
                    // element starts with IdServer 0 and Estatus 1 and copies the price's default
                    // quantities, prices and references.
                    for (int i = 0; i < productoPrecio.CantidadAgregar; i++)
                    {
                        // creamos nuevo PolizaElemeto
                        PolizaElemento polizaElemento = new PolizaElemento
                        {
                            IdServer = 0,
                            Guid = Guid.NewGuid(),
                            Estatus = 1,
                            IdPoliza = polizaActivity.currentPoliza.Id,
                            IdProductoPrecio = productoPrecio.Id,
                            FechaCreacionEquipo = DateTime.Now,
                            RegistroGps = new RegistroGps(GlobalCache.Instance.GpsEstado),
                            Cantidad1 = productoPrecio.Cantidad1Default,
                            Cantidad2 = productoPrecio.Cantidad2Default,
                            Cantidad3 = productoPrecio.Cantidad3Default,
                            Precio1 = productoPrecio.Precio1Default,
                            Precio2 = productoPrecio.Precio2Default,
                            Precio3 = productoPrecio.Precio3Default,
                            Texto1 = ValidateTexts(polizaActivity.currentPolizaTipo.Texto1Alias, productoPrecio.Texto1Default, polizaActivity.currentPolizaTipo.Texto1Flags),
                            Texto2 = ValidateTexts(polizaActivity.currentPolizaTipo.Texto2Alias, productoPrecio.Texto2Default, polizaActivity.currentPolizaTipo.Texto2Flags),
                            Texto3 = ValidateTexts(polizaActivity.currentPolizaTipo.Texto3Alias, productoPrecio.Texto3Default, polizaActivity.currentPolizaTipo.Texto3Flags),
                            Referencias = productoPrecio.Referencias
                        };

                        // insertamos en BD
                        polizaActivity.polizaElementoManager.InsertarRecursivo(polizaElemento);
                    }
                }

                // ocultamos ventana de carga
                polizaActivity.HideLoadingDialog();

                // abrimos nueva pantalla de los productos agregados
                polizaActivity.RunOnUiThread(() =>
                {
                        // mostramos los productos agregados
                        polizaActivity.OpenDetallePoliza();
                    
                });
            }).Start();
        }


        /// <summary>
        /// Chooses a text field's starting value. Flags are tested in the order Requerido,
        /// ListaOpciones, Fecha, and the first one found wins.
        /// </summary>
        private string ValidateTexts(string nombreCampo, string defaultValue, PolizaCampoFlags flags)
        {
            string txt = defaultValue;
            if (flags.HasFlag(PolizaCampoFlags.Requerido))
            {
                // A required field starts as "No" whatever the default is.
                txt = "No";
            }
            else if (flags.HasFlag(PolizaCampoFlags.ListaOpciones))
            {
                nombreCampo = nombreCampo ?? string.Empty;
                if (nombreCampo.Contains('|'))
                {
                    // Example: the alias "Estado|Bueno|Malo" splits into three parts, and the
                    // second part, "Bueno", becomes the value; the alias "Estado|" gives an empty
                    // string.
                    List<string> ops = nombreCampo.Split(new[] { '|' }, StringSplitOptions.None).ToList();

                    if (ops.Count > 1)
                    {
                        txt = ops[1] ?? string.Empty;
                    }
                }

            }
            else if (flags.HasFlag(PolizaCampoFlags.Fecha))
            {
                // Today's date, with a four-digit year and zero-padded month and day.
                txt = DateTime.Now.ToString("yyyy-MM-dd");
            }

            // With none of the three flags set, the default comes back unchanged, null included.
            return txt;
        }
    }
}
