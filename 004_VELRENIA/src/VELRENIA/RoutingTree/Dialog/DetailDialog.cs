/*
 * Shows a dialog listing downloadable ArchivoDescarga files, either for one route element's
 * company or for all routes or companies of the current user. The constructor sets the mode: with
 * a RutaElemento it is a detail dialog that reopens the host's info dialog on close, and without
 * one it is a general file dialog. OnCreateView chooses the layout from mensaje and the host from
 * the activity's exact type, then ScreenControl creates the manager, loads the list and binds a
 * ListFilesAdapter. lista, fileOrganizer, adapterFiles, mgr and rElemento are public because
 * DescargaDialog reloads and rebinds them after a download. Closing the dialog also empties a
 * temporary download folder.
 */
namespace VELRENIA.RoutingTree.Dialog
{
    #region START

    #region Using

    using Android.App;
    using Android.OS;
    using Android.Views;
    using Android.Widget;
    using Midazo.Mobile.Business;
    using Midazo.Mobile.Business.Clases.Archivo;
    using Midazo.Mobile.Business.Data.Managers.Archivo;
    using Midazo.Mobile.Clases;
    using Resource = VELRENIA.Resource;
    using VELRENIA.Clases;
    using VELRENIA.Clases.Rutas;
    using VELRENIA.Data.Managers;
    using VELRENIA.RoutingTree.Adapter;
    using Android.Support.V4.App;
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using Android.Content;
    using Android.Graphics;
    using Android.Util;
    using Midazo.Mobile.Controles;
    using Newtonsoft.Json;
    using VELRENIA.Main;
    using System.IO;
    using Console = System.Console;
    using Java.IO;

    #endregion

    #endregion

    #region CLASS

    public class DetailDialog : Android.Support.V4.App.DialogFragment
    {
        #region Propiedades

        /// <summary>
        /// Read by DescargaDialog to find the company whose files it reloads.
        /// </summary>
        public RutaElemento rElemento;
        int pointer;
        string mensaje;
        View v;
        RoutingTreeActivity atx;
        MenuTabActivity atx2;
        MainActivity atx3;
        TextView header;
        public ArchivoDescargaManager mgr;
        public RutaManager mgrRuta;
        public RutaElementoManager mgrRutaElemento;
        public List<ArchivoDescarga> lista;
        public ListView fileOrganizer;
        public ListFilesAdapter adapterFiles;
        /// <summary>
        /// True only for the parameterless constructor; it selects ObtenerArchivos over the
        /// per-company load and skips reopening the info dialog on close.
        /// </summary>
        bool typeRuta;

        #endregion

        #region Constructores       


        /// <summary>
        /// Detail mode: num and msg are kept so OnDismiss can reopen the info dialog with the same
        /// element and pointer.
        /// </summary>
        public DetailDialog(RutaElemento data, int num, string msg)
        {
            rElemento = data;
            pointer = num;
            mensaje = msg;
            typeRuta = false;
        }

        /// <summary>
        /// The message "Archivo Visita" does not equal "Detalles Visita", so this mode always gets
        /// the file layout with its no-documents label.
        /// </summary>
        public DetailDialog()
        {
            mensaje = "Archivo Visita";
            typeRuta = true;
        }
        #endregion

        #region Eventos Sobre ciclo de vida

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            Dialog.Window.RequestFeature(WindowFeatures.NoTitle);
            Dialog.SetCancelable(true);
            // Only the exact text "Detalles Visita" gives the detail layout; any other message,
            // including the one from the parameterless constructor, gives the file layout.
            if (mensaje.Equals("Detalles Visita"))
            {
                v = inflater.Inflate(Resource.Layout.layout_detail_dialog, null);
            }
            else
            {
                v = inflater.Inflate(Resource.Layout.layout_file_dialog, null);
            }
            // GetType() is compared exactly, so a subclass of RoutingTreeActivity or
            // MenuTabActivity falls to the MainActivity cast.
            if (base.Activity.GetType() == typeof(RoutingTreeActivity))
                atx = (RoutingTreeActivity)base.Activity;
            else if (base.Activity.GetType() == typeof(MenuTabActivity))
                atx2 = (MenuTabActivity)base.Activity;
            else
                atx3 = (MainActivity)base.Activity;
            ScreenControl();
            return v;
        }
        #endregion

        #region Metodos de Controles

        void ScreenControl()
        {
            header = v.FindViewById<TextView>(Resource.Id.header_detail);
            fileOrganizer = v.FindViewById<ListView>(Resource.Id.fileContainer);

           
            // ObtenerArchivos and DescargaDialog's reload use this mgr, so both rely on
            // ScreenControl having run first.
            mgr = new ArchivoDescargaManager(ConnectionStringManager.GetConnectionString());
            if (typeRuta)
            {
                lista = ObtenerArchivos();
            }
            else
            {
                lista = mgr.LoadbyIdEmpresa(rElemento.Domicilio.IdEmpresa).ToList<ArchivoDescarga>();
            }
            // The no-documents label exists only in the file layout, so it is looked up only there
            // and shown when the loaded list is empty.
            if (!mensaje.Equals("Detalles Visita"))
            {
                TextView lblNodoc = v.FindViewById<TextView>(Resource.Id.lvl_nodoc);
                if (lista.Count == 0)
                    lblNodoc.Visibility = ViewStates.Visible;
                else
                    lblNodoc.Visibility = ViewStates.Gone;
            }

            // The adapter receives whichever host OnCreateView stored.
            if (atx != null)
                adapterFiles = new ListFilesAdapter(atx, lista);
            else if (atx2 != null)
                adapterFiles = new ListFilesAdapter(atx2, lista);
            else
                adapterFiles = new ListFilesAdapter(atx3, lista);

            fileOrganizer.Adapter = adapterFiles;
            fileOrganizer.RequestFocus();
        }

        /// <summary>
        /// Collects files either per company for a route of the detail channel or per route
        /// otherwise, and returns them without binding them; callers assign the result to lista
        /// themselves.
        /// </summary>
        public List<ArchivoDescarga> ObtenerArchivos()
        {
            List<ArchivoDescarga> ld = new List<ArchivoDescarga>();
            mgrRuta = new RutaManager(ConnectionStringManager.GetConnectionString());
            EmpresaManager Empresamgr = new EmpresaManager(ConnectionStringManager.GetConnectionString());
            // lista is reset to an empty list here, while the collected files go to ld and are
            // returned.
            lista = new List<ArchivoDescarga>();
            if (GlobalCache.Instance.IsCanalDetalle)
            {
                // In the detail channel the files depend on whether any route of that type exists;
                // with none, the returned list is empty.
                Ruta r = mgrRuta.LeerRutaTipoRuta().FirstOrDefault();
                if (r != null)
                {
                    var emp = Empresamgr.LoadTipoRuta().ToList<Empresa>();
                    // Company ids are made distinct so each company's files are loaded once.
                    var empId = emp.Select(z => z.Id).Distinct().ToList<int>();
                    foreach (var i in empId)
                    {
                        // Distinct applies within one company's result, not across the combined
                        // list.
                        ld.AddRange(mgr.LoadbyIdEmpresa(i).Distinct().ToList<ArchivoDescarga>());
                    }
                }
            }
            else
            {
                // Outside the detail channel every route id, made distinct, contributes its files
                // to ld.
                List<Ruta> listaRutas = mgrRuta.Load().ToList<Ruta>();
                if (listaRutas != null)
                {
                    var rutaId = listaRutas.Select(z => z.Id).Distinct().ToList<int>();
                    foreach (var i in rutaId)
                    {
                        ld.AddRange(mgr.LoadbyIdRutas(i).Distinct().ToList<ArchivoDescarga>());
                    }
                }
            }
            return ld;
        }

        public override void OnDismiss(IDialogInterface dialog)
        {
            base.OnDismiss(dialog);
            // Only detail mode reopens the info dialog, and it does so through atx, so it expects
            // a RoutingTreeActivity host.
            if (!typeRuta)
            {
                atx.OpenInfoDialog(rElemento, pointer);
            }
            DeletePDF();
        }


        /// <summary>
        /// Empties the Downloads/VELRENIA_ARCHIVOS/TEMP folder of PDF and PNG files in either upper
        /// or lower case. Errors, such as a missing folder or a file in use, are only logged, so
        /// closing is never blocked.
        /// </summary>
        public void DeletePDF()
        {
            try
            {
                var folderPath = new Java.IO.File(global::Android.OS.Environment.GetExternalStoragePublicDirectory(Android.OS.Environment.DirectoryDownloads), "VELRENIA_ARCHIVOS/TEMP").AbsolutePath;
                DirectoryInfo Folder = new DirectoryInfo(folderPath);
                // Each case of each extension is listed by its own pattern; sorting by name only
                // sets the order of deletion.
                var listaStreams = Folder.GetFiles("*.PDF").OrderByDescending(z => z.Name).ToList();
                listaStreams.AddRange(Folder.GetFiles("*.pdf").OrderByDescending(z => z.Name).ToList());
                listaStreams.AddRange(Folder.GetFiles("*.png").OrderByDescending(z => z.Name).ToList());
                listaStreams.AddRange(Folder.GetFiles("*.PNG").OrderByDescending(z => z.Name).ToList());
                foreach (var nombreArchivo in listaStreams)
                {
                    nombreArchivo.Delete();
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
            }
        }

        #endregion
    }

    #endregion
}
