/*
 * Binds a list of ArchivoDescarga records to rows of the ListFilesItem layout and handles each
 * row's two buttons. The adapter serves one of three host activities. Each constructor sets only
 * its own context field, and every method uses the first non-null of context, context2 and
 * context3 to inflate views, read colors, show toasts or start activities. GetView fills a row and
 * stores the row position in each button's Tag, which the click handlers read back to find the
 * item. Download hands a one-item list to the host's OpenDescargaDialog; open copies the stored
 * file to a public temp folder and starts a viewer intent.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using Android.App;
using Android.Content;
using Android.Net;
using Android.OS;
using Android.Support.V4.Content;
using Android.Views;
using Android.Widget;
using Midazo.Mobile.Business;
using Midazo.Mobile.Business.Clases.Archivo;
using VELRENIA.Clases;
using VELRENIA.Data.Managers;
using VELRENIA.Main;

namespace VELRENIA.RoutingTree.Adapter
{
    public class ListFilesAdapter : BaseAdapter
    {

        /// <summary>
        /// Kept as the caller's list reference, and rows index straight into it, so positions stay
        /// valid only if the list view is refreshed whenever the list changes.
        /// </summary>
        List<ArchivoDescarga> items;
        /// <summary>
        /// Only one of the three host fields is set, by whichever constructor was called; the
        /// others stay null, and every branch below tests them in the order context, context2,
        /// context3.
        /// </summary>
        RoutingTreeActivity context;
        MenuTabActivity context2;
        MainActivity context3;
        /// <summary>
        /// FileProvider authority passed to GetUriForFile on API 24 and later; it has to match a
        /// provider declared for the app or GetUriForFile throws, which ends in the open-failure
        /// toast.
        /// </summary>
        const string AUTHORITY = "brinetec.brinetec.fileprovider";

        public ListFilesAdapter(RoutingTreeActivity act, List<ArchivoDescarga> datos) : base()
        {
            this.items = datos;
            this.context = act;
        }

        public ListFilesAdapter(MenuTabActivity act2, List<ArchivoDescarga> datos) : base()
        {
            this.context2 = act2;
            this.items = datos;
        }
        public ListFilesAdapter(MainActivity act3, List<ArchivoDescarga> datos) : base()
        {
            this.context3 = act3;
            this.items = datos;
        }
        /// <summary>
        /// The item's own Id serves as the row id, so ids follow the items rather than their
        /// positions.
        /// </summary>
        public override long GetItemId(int position)
        {
            return items[position].Id;
        }

        /// <summary>
        /// Returns the item's Id wrapped as a Java object, not the ArchivoDescarga itself.
        /// </summary>
        public override Java.Lang.Object GetItem(int position)
        {
            return items[position].Id;

        }

        public override int Count
        {
            get { return items.Count(); }
        }

        public override Android.Views.View GetView(int position, Android.Views.View convertView, ViewGroup parent)
        {
            var item = items[position];
            View view = convertView;

            if (view == null) // no view to re-use, create new
            {
                if (context != null)
                {
                    view = context.LayoutInflater.Inflate(Resource.Layout.ListFilesItem, null);
                }else if(context2!=null){
					view = context2.LayoutInflater.Inflate(Resource.Layout.ListFilesItem, null);
				}else
				{
					view = context3.LayoutInflater.Inflate(Resource.Layout.ListFilesItem, null);
				}
            }
         

            TextView details = view.FindViewById<TextView>(Resource.Id.txt_details);
            details.Text = item.Comentario;

            TextView Fecha = view.FindViewById<TextView>(Resource.Id.txt_fecha);
            // Shows the last-modified date after a "Fecha:" prefix as day/month/year, with
            // two-digit day and month.
            Fecha.Text = String.Format("Fecha:{0} ", item.FechaUltimaModificacion.ToString("dd/MM/yyyy"));

            TextView location = view.FindViewById<TextView>(Resource.Id.txt_location);
            GetLocationFileStatus(item, location);

            Button btnOpen = view.FindViewById<Button>(Resource.Id.btn_open);
            // Removing before adding keeps a recycled view from collecting one more handler on
            // every reuse, which would fire the action several times per tap.
            btnOpen.Click -= btn_open_Click;
            btnOpen.Click += btn_open_Click;
            // The position in Tag is how the shared handler tells rows apart; it is rewritten on
            // every bind because a recycled button may still hold another row's position.
            btnOpen.Tag = position;

            Button btnDown = view.FindViewById<Button>(Resource.Id.btn_download);
            btnDown.Click -= btn_download_Click;
            btnDown.Click += btn_download_Click;
            btnDown.Tag = position;

            return view;
        }

        void btn_download_Click(object sender, EventArgs e)
        {
            // Tag was boxed from an int in GetView, so the cast back to int holds for buttons
            // bound there.
            int PositionOnList = (int)(sender as Button).Tag;
            if (context != null)
            {
                // The dialog takes a list, here holding only the tapped file.
                context.OpenDescargaDialog(new List<ArchivoDescarga>() { items[PositionOnList] });
            }
            else if(context2!=null)
            {
                context2.OpenDescargaDialog(new List<ArchivoDescarga>() { items[PositionOnList] });
            }else
            {
                context3.OpenDescargaDialog(new List<ArchivoDescarga>() { items[PositionOnList] });
            }
        }


        /// <summary>
        /// Opens a downloaded file (Descargado == 1) by copying it from the private PADS folder to
        /// a public Downloads/VELRENIA_ARCHIVOS/TEMP folder. Any exception, including no app to
        /// handle the intent, ends in a toast.
        /// </summary>
        void btn_open_Click(object sender, EventArgs e)
        {

            System.Console.WriteLine("Open");
            int PositionOnList = (int)(sender as Button).Tag;
            var data = items[PositionOnList];
            if (data.Descargado == 1)
            {

                try
                {
                    // The stored copy is looked up in PADS under the app's personal folder, by the
                    // sanitized form of NombreArchivo.
                    Java.IO.File FilePath = new Java.IO.File(System.Environment.GetFolderPath(System.Environment.SpecialFolder.Personal) + "/PADS");
                    Intent intent = new Intent();
                    intent.SetAction(Intent.ActionView);
                    // Lote and Imagen files are opened as image/png; every other type falls to the
                    // else branch and is opened as a PDF.
                    if (data.IdTipoArchivo == (int)eTipoArchivo.Lote || data.IdTipoArchivo == (int)eTipoArchivo.Imagen)
                    {
                        string nombreArchivoValido = ObtieneNombreArchivoValido(data.NombreArchivo);
                        string filePath = System.IO.Path.Combine(FilePath.AbsolutePath, nombreArchivoValido);
                        // If the stored file is missing, nothing is opened and no toast is shown.
                        if(File.Exists(filePath))
                        {
                            
                            // The public Downloads/VELRENIA_ARCHIVOS/TEMP folder is created on
                            // first use; CreateDirectory also creates any missing parent folders.
                            Java.IO.File file2 = new Java.IO.File(Android.OS.Environment.GetExternalStoragePublicDirectory(Android.OS.Environment.DirectoryDownloads), "VELRENIA_ARCHIVOS/TEMP");

                            String pathFileTemp = file2.AbsolutePath;
                            if (!Directory.Exists(pathFileTemp))
                            {
                                Directory.CreateDirectory(pathFileTemp);
                            }
                            var filePathTempOpen = System.IO.Path.Combine(pathFileTemp, nombreArchivoValido);
                            // The temp copy is overwritten, so a newer download under the same
                            // name replaces the older copy.
                            File.Copy(filePath, filePathTempOpen, true);
                            // On API 24 and later a FileProvider content URI is built from the
                            // PADS file; below that a file URI points at the temp copy.
                            Android.Net.Uri uriOpen = Build.VERSION.SdkInt >= BuildVersionCodes.N
                                ? FileProvider.GetUriForFile(context != null ? (Context)context : context2 != null ? (Context)context2 : (Context)context3, AUTHORITY, new Java.IO.File(FilePath, nombreArchivoValido))
                                : Android.Net.Uri.FromFile(new Java.IO.File(pathFileTemp, nombreArchivoValido));
                            intent.SetDataAndType(uriOpen, "image/png");
                            // Lets the receiving viewer read the content URI.
                            intent.SetFlags(ActivityFlags.GrantReadUriPermission);
                            if (context != null)
                            {
                                context.StartActivity(intent);
                            }else if(context2!=null)
                            {
                                context2.StartActivity(intent);
                            }
                            else
                            {
                                context3.StartActivity(intent);
                            }
                        }
                    }
                    else
                    {

                        String nombreArchivoValido = ObtieneNombreArchivoValido( data.NombreArchivo);
                        string filePath = System.IO.Path.Combine(FilePath.AbsolutePath, nombreArchivoValido);
                        if (File.Exists(filePath))
                        {
                            Java.IO.File file2 = new Java.IO.File(Android.OS.Environment.GetExternalStoragePublicDirectory(Android.OS.Environment.DirectoryDownloads), "VELRENIA_ARCHIVOS/TEMP");

                            String pathFileTemp = file2.AbsolutePath;
                            if (!Directory.Exists(pathFileTemp))
                            {
                                Directory.CreateDirectory(pathFileTemp);
                            }
                            var filePathTempOpen = System.IO.Path.Combine(pathFileTemp, nombreArchivoValido);
                            Java.IO.File fileTemporal = new Java.IO.File(FilePath, nombreArchivoValido);
                            File.Copy(filePath, filePathTempOpen, true);
							// Same choice as the image branch: a content URI from the PADS file on
							// API 24 and later, and a file URI of the temp copy below that.
							if (Build.VERSION.SdkInt >= BuildVersionCodes.N)
                            {
                                Context providerContext = context != null ? (Context)context : context2 != null ? (Context)context2 : (Context)context3;
                                Android.Net.Uri contentUri = FileProvider.GetUriForFile(providerContext, AUTHORITY, fileTemporal);
								Intent intent2 = new Intent(Intent.ActionView);
                                intent2.SetDataAndType(contentUri, "application/pdf");
                                intent2.SetFlags(ActivityFlags.NewTask);
                                intent2.SetFlags(ActivityFlags.GrantReadUriPermission);
                                if (context != null)
                                {
                                    context.StartActivity(intent2);
                                }
                                else if (context2 != null)
                                {
                                    context2.StartActivity(intent2);
                                }
                                else
                                {
                                    context3.StartActivity(intent2);
                                }                                
                            }
                            else
                            {                              
                                intent.SetDataAndType(Android.Net.Uri.FromFile(new Java.IO.File(pathFileTemp, nombreArchivoValido)), "application/pdf");
                                intent.SetFlags(ActivityFlags.GrantReadUriPermission);
                                if (context != null)
                                {
                                    context.StartActivity(intent);
                                }
                                else if (context2 != null)
                                {
                                    context2.StartActivity(intent);
                                }else
                                {
                                    context3.StartActivity(intent);
                                }                          

                            }
                        }
                    }
                }
                catch (Exception)
                {
                    // The toast goes through RunOnUiThread of the same host that served the other
                    // calls.
                    if (context != null)
                        context.RunOnUiThread(() => Toast.MakeText(context, "Aplicación no disponible para abrir archivo.", ToastLength.Short).Show());
                    else if(context2!=null)
                        context2.RunOnUiThread(() => Toast.MakeText(context2, "Aplicación no disponible para abrir archivo.", ToastLength.Short).Show());
                    else
                        context3.RunOnUiThread(() => Toast.MakeText(context3, "Aplicación no disponible para abrir archivo.", ToastLength.Short).Show());
                }
            }
            else
            {
                // Reached for any Descargado other than 1, including 0, which
                // GetLocationFileStatus shows as SERVIDOR, and any other nonzero value, which it
                // shows as LOCAL.
                if (context != null)
                {
                    context.RunOnUiThread(() => Toast.MakeText(context, "Archivo no disponible.", ToastLength.Short).Show());
                }else if(context2 != null)
                {
                    context2.RunOnUiThread(() => Toast.MakeText(context2, "Archivo no disponible.", ToastLength.Short).Show());
                }else
                {
                    context3.RunOnUiThread(() => Toast.MakeText(context3, "Archivo no disponible.", ToastLength.Short).Show());
                }
            }
        }

        /// <summary>
        /// Strips every character that is not a word character, dot, @ or hyphen, so "Acta 3
        /// (final).pdf" becomes "Acta3final.pdf". Accented letters survive because \w covers
        /// Unicode letters. If the regex runs longer than 1.5 seconds, the name is returned
        /// unchanged.
        /// </summary>
        public String ObtieneNombreArchivoValido(String pathfile)
        {
            try
            {
                String resultado= System.Text.RegularExpressions.Regex.Replace(pathfile, @"[^\w\.@-]", "",
                                RegexOptions.None, TimeSpan.FromSeconds(1.5));

                return resultado;
                } catch (RegexMatchTimeoutException )
        {
            return pathfile;
        }
        }

        /// <summary>
        /// Descargado 0 gives SERVIDOR in font_gray, and any other value gives LOCAL in
        /// font_Skyblue; the colors are read from the active host's resources.
        /// </summary>
        public void GetLocationFileStatus( ArchivoDescarga data, TextView txt)
        {
            if (data.Descargado == 0)
            {
                txt.Text = "SERVIDOR";
                if (context != null)
                {
                    txt.SetTextColor(context.Resources.GetColorStateList(Resource.Color.font_gray));
                }else if(context2!= null)
                {
                    txt.SetTextColor(context2.Resources.GetColorStateList(Resource.Color.font_gray));

                }else
                {
                    txt.SetTextColor(context3.Resources.GetColorStateList(Resource.Color.font_gray));
                }
            }
            else
            {
                txt.Text = "LOCAL";
                if (context != null)
                {
                    txt.SetTextColor(context.Resources.GetColorStateList(Resource.Color.font_Skyblue));
                }else if(context2 != null)
                {
                    txt.SetTextColor(context2.Resources.GetColorStateList(Resource.Color.font_Skyblue));

                }else
                {
                    txt.SetTextColor(context3.Resources.GetColorStateList(Resource.Color.font_Skyblue));
                }
            }
        }


    }
}
