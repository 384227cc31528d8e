/*
 * Downloads one format and its related elements, catalogs, groupings and flows from a
 * synchronization web service and writes them to the local database, running as an Android
 * AsyncTask behind a spinner dialog. The constructor parses comma-separated ids and server tick
 * values. OnPreExecute shows the dialog and builds the table managers on the UI thread.
 * DoInBackground then compares the server date with the local last-sync date and either replaces
 * the stored rows (delete then insert) or inserts them when no local format is found. The eight
 * download stages are nested so that a failure stops every later stage and records which stage
 * failed. OnPostExecute closes the dialog and passes the error code and message to the callback.
 */
using Android.App;
using Android.Net;
using Android.OS;
using VELRENIA.Data.Managers;
using VELRENIA.Data.Managers.Formatos;
using VELRENIA.Mensaje.Enums;
using VELRENIA.Mensaje.Interfaces;
using System;
using System.Collections.Generic;
using System.Linq;

namespace VELRENIA.Mensaje.AsyncTasks
{
  /// <summary>
  /// The untyped AsyncTask returns nothing useful from DoInBackground, so results travel through
  /// fields. toReturn and logError are written on the worker thread and read in OnPostExecute, and
  /// the managers are null until OnPreExecute has run.
  /// </summary>
  public class SyncFormatosMensaje : AsyncTask
  {
    /// <summary>
    /// Used as the dialog's context and, in DetectWifiNetwork, to look up the connectivity service.
    /// </summary>
    private InboxMessageActivity act;
    private ProgressDialog dialog;
    /// <summary>
    /// Receives DownloadFormatsResult once the background work ends, whether it succeeded or
    /// failed.
    /// </summary>
    private MessageInterface channelOut;

    /// <summary>
    /// Filled in parallel with fechaFormatos, so position i of each list describes the same format;
    /// DoInBackground reads only the first entry of each.
    /// </summary>
    private List<int> idFormatos = new List<int>();
    private List<string> fechaFormatos = new List<string>();

    /// <summary>
    /// Each manager is created in OnPreExecute from the same connection string, and each is used by
    /// both branches of DoInBackground.
    /// </summary>
    private UltimaSincronizacionManager uManager;
    private FormatoManager fManager;
    private FormatoElementoManager feManager;
    private FormatoElementoCatalogoManager fecManager;
    private FormatoAgrupacionCapturaManager facManager;
    private FormatoElementoFlujoManager fefManager;
    private CatalogoManager cManager;
    private CatalogoGruposElementosManager cgeManager;
    private CatalogoElementosManager ceManager;
    /// <summary>
    /// Holds the first id, or 0 when no ids were parsed, because FirstOrDefault on an empty int
    /// list returns 0.
    /// </summary>
    private int idFormato;

    /// <summary>
    /// Keeps its default value when every stage succeeds or when no download is needed; otherwise
    /// names the first stage that failed.
    /// </summary>
    private ReporteErrorFormatos toReturn;
    private string logError;
    private Dictionary<TablaEnum, DateTime> _tablaUltimaSincronizacion = new Dictionary<TablaEnum, DateTime>();

    /// <summary>
    /// Leaves act and channelOut unset and both lists empty, while OnPreExecute and OnPostExecute
    /// both use act and channelOut.
    /// </summary>
    public SyncFormatosMensaje() { }

    /// <summary>
    /// Parsing happens here, before Execute, so a non-numeric id throws from the constructor rather
    /// than inside the task.
    /// </summary>
    public SyncFormatosMensaje(InboxMessageActivity atx, string formatos, string fechaUltimaModificacionServer, MessageInterface callback) {
      this.act = atx;
      this.channelOut = callback;
      CargarFormatos(formatos, fechaUltimaModificacionServer);
    }

    /// <summary>
    /// Example: ids "12,15" with dates "100,200" gives idFormatos [12, 15] and fechaFormatos
    /// ["100", "200"]. A null or empty id string leaves both lists empty and the dates are not
    /// split. The two counts are never compared.
    /// </summary>
    private void CargarFormatos(string idsFormatosTexto, string fechas) {
      if (idsFormatosTexto != null && idsFormatosTexto.Length > 0) {
        string[] ids = idsFormatosTexto.Split(',');
        string[] fechasModif = fechas.Split(',');

        foreach (string i in ids) {
          idFormatos.Add(int.Parse(i));
        }
        foreach (string i in fechasModif) {
          fechaFormatos.Add(i);
        }
      }
    }

    /// <summary>
    /// Runs on the UI thread before DoInBackground; the dialog shown here stays up until
    /// OnPostExecute dismisses it.
    /// </summary>
    protected override void OnPreExecute() {
      base.OnPreExecute();
      this.dialog = new ProgressDialog(act);
      this.dialog.SetProgressStyle(ProgressDialogStyle.Spinner);
      this.dialog.SetTitle("Actualizando Datos");
      this.dialog.SetMessage("Esperar un momento ...");

      // The window background comes from a drawable resource, so the dialog's look depends on that
      // resource existing.
      this.dialog.Window.SetBackgroundDrawableResource(Resource.Drawable.CustomProgressDialog);
      this.dialog.Indeterminate = false;
      this.dialog.Show();

      // Every manager below is built from the same connection string, so all reads and writes of
      // this task go to one database.
      uManager = new UltimaSincronizacionManager(Midazo.Mobile.Business.ConnectionStringManager.GetConnectionString());
      fManager = new FormatoManager(Midazo.Mobile.Business.ConnectionStringManager.GetConnectionString());
      feManager = new FormatoElementoManager(Midazo.Mobile.Business.ConnectionStringManager.GetConnectionString());
      fecManager = new FormatoElementoCatalogoManager(Midazo.Mobile.Business.ConnectionStringManager.GetConnectionString());
      facManager = new FormatoAgrupacionCapturaManager(Midazo.Mobile.Business.ConnectionStringManager.GetConnectionString());
      fefManager = new FormatoElementoFlujoManager(Midazo.Mobile.Business.ConnectionStringManager.GetConnectionString());
      cManager = new CatalogoManager(Midazo.Mobile.Business.ConnectionStringManager.GetConnectionString());
      cgeManager = new CatalogoGruposElementosManager(Midazo.Mobile.Business.ConnectionStringManager.GetConnectionString());
      ceManager = new CatalogoElementosManager(Midazo.Mobile.Business.ConnectionStringManager.GetConnectionString());
    }

    /// <summary>
    /// Always returns null; outcome is reported through toReturn and logError.
    /// </summary>
    protected override Java.Lang.Object DoInBackground(params Java.Lang.Object[] @params) {

      // Only the first id is synced; with an empty list this loads format id 0.
      idFormato = idFormatos.FirstOrDefault();
      VELRENIA.Clases.Formato formatoLocal = fManager.Load(idFormatos.FirstOrDefault());

      // The Formato table's last sync date is the cutoff sent with the format request on both
      // branches.
      DateTime lastModif = uManager.CargaUltimaSincronizacion(TablaEnum.Formato);
      // Starts as DateTime.MinValue and is replaced after the tick parse below.
      DateTime lastModifServer = new DateTime();
      long ticksServer;
      try {
        // The value is read as .NET ticks (100 ns units since year 1). If the list is empty or the
        // text is not a number, the parse throws and the server date becomes the current time,
        // which usually passes the comparison below.
        ticksServer = Java.Lang.Long.ParseLong(fechaFormatos.FirstOrDefault());
      } catch (Exception) { ticksServer = DateTime.Now.Ticks; }
      // A tick count outside DateTime's range makes this constructor throw, and it sits outside
      // the try above.
      lastModifServer = new DateTime(ticksServer);

      // Si el formato existe
      if (formatoLocal.Nombre.Length > 0) {
        // La fecha del server es mayor que la fecha local
        if (lastModifServer > lastModif) {

          // The gap must exceed one second. Example: local 10:00:00.5 and server 10:00:01.2 differ
          // by 0.7 s, so nothing is downloaded, and toReturn and logError stay unset.
          if (lastModifServer.Subtract(lastModif).TotalSeconds > 1) {
            // Without an active connection the WIFI code is reported and no stage runs.
            if (DetectWifiNetwork()) {
              try {
                // Uses the Formato table's cutoff read earlier; a failure of the web call itself
                // lands in the outermost FORMATOS catch.
                VELRENIA.Clases.Formato ws = ObtenerWsFormato(idFormato, lastModif, ref lastModifServer);
                try {
                  // Deleting before inserting lets the server copy replace the stored row; doing
                  // it the other way round would remove the freshly inserted data.
                  fManager.Borrar(ws);
                  fManager.Insertar(ws);
                  try {
                    // Each stage's query is sent with that stage's own last sync date, as on the
                    // new-format branch. The Obtener call overwrites lastModifServer through ref
                    // with the server's LastSyncTicks, and that value is never written back to the
                    // sync table here.
                    lastModif = uManager.CargaUltimaSincronizacion(TablaEnum.FormatoElemento);
                    // If this or any later stage throws, the format written above remains stored;
                    // nothing here rolls it back.
                    List<VELRENIA.Clases.FormatoElemento> wsFormatoElemento = ObtenerWsFormatoElementos(idFormato, lastModif, ref lastModifServer);

                    // Same replace pattern as the format: remove the rows matching the downloaded
                    // list, then insert that list.
                    feManager.Borrar(wsFormatoElemento);
                    feManager.Insertar(wsFormatoElemento);
                    try {
                      // Catalog links for the format's elements use their own table's sync date as
                      // the cutoff.
                      lastModif = uManager.CargaUltimaSincronizacion(TablaEnum.FormatoElementoCatalogo);
                      List<VELRENIA.Clases.FormatoElementoCatalogo> wsFormatoElementoCatalogo = ObtenerWsFormatoElementoCatalogos(idFormato, lastModif, ref lastModifServer);

                      fecManager.Borrar(wsFormatoElementoCatalogo);
                      fecManager.Insertar(wsFormatoElementoCatalogo);
                      try {
                        // Capture groupings are fetched only after element catalogs were written
                        // without error.
                        lastModif = uManager.CargaUltimaSincronizacion(TablaEnum.FormatoAgrupacionCaptura);
                        List<VELRENIA.Clases.Formatos.FormatoAgrupacionCaptura> wsFormatoAgrupacionCaptura = ObtenerWsFormatoAgrupacionCapturas(idFormato, lastModif, ref lastModifServer);

                        facManager.Borrar(wsFormatoAgrupacionCaptura);
                        facManager.Insertar(wsFormatoAgrupacionCaptura);
                        try {
                          // Flow rows follow groupings; an exception here reports
                          // FORMATOELEMENTOFLUJOS and skips all catalog stages.
                          lastModif = uManager.CargaUltimaSincronizacion(TablaEnum.FormatoElementoFlujo);
                          List<VELRENIA.Clases.Formatos.FormatoElementoFlujo> wsFormatoElementoFlujo = ObtenerWsFormatoElementoFlujos(idFormato, lastModif, ref lastModifServer);

                          fefManager.Borrar(wsFormatoElementoFlujo);
                          fefManager.Insertar(wsFormatoElementoFlujo);
                          try {
                            // The catalog stages are still requested by the format id, so only
                            // catalogs tied to this format are fetched.
                            lastModif = uManager.CargaUltimaSincronizacion(TablaEnum.Catalogo);
                            List<VELRENIA.Clases.Catalogo> wsCatalogo = ObtenerWsCatalogo(idFormato, lastModif, ref lastModifServer);

                            cManager.Borrar(wsCatalogo);
                            cManager.Insertar(wsCatalogo);
                            try {
                              // Catalog groups come after catalogs, and a failure here leaves the
                              // catalogs already replaced.
                              lastModif = uManager.CargaUltimaSincronizacion(TablaEnum.CatalogoGruposElementos);
                              List<VELRENIA.Clases.CatalogoGruposElementos> wsCatalogoGruposElementos = ObtenerWsCatalogoGruposElementos(idFormato, lastModif, ref lastModifServer);

                              cgeManager.Borrar(wsCatalogoGruposElementos);
                              cgeManager.Insertar(wsCatalogoGruposElementos);
                              try {
                                // Last stage; when it completes, toReturn and logError are never
                                // assigned on this path.
                                lastModif = uManager.CargaUltimaSincronizacion(TablaEnum.CatalogoElemento);
                                List<VELRENIA.Clases.CatalogoElemento> wsCatalogoElementos = ObtenerWsCatalogoElementos(idFormato, lastModif, ref lastModifServer);

                                ceManager.Borrar(wsCatalogoElementos);
                                ceManager.Insertar(wsCatalogoElementos);
                              } catch (Exception ex10) {
                                // Each catch keeps the exception message and stack trace as one
                                // text separated by " - ", for the callback to show or log.
                                this.toReturn = ReporteErrorFormatos.CATALOGOELEMENTOS;
                                this.logError = ex10.Message + " - " + ex10.StackTrace;
                              }
                            } catch (Exception ex9) {
                              // Reached only after catalogs were written; the group rows from this
                              // stage may be partly changed depending on where the manager threw.
                              this.toReturn = ReporteErrorFormatos.CATALOGOGRUPOS;
                              this.logError = ex9.Message + " - " + ex9.StackTrace;
                            }
                          } catch (Exception ex8) {
                            // Catalog failure also prevents the group and element stages from
                            // running.
                            this.toReturn = ReporteErrorFormatos.CATALOGOS;
                            this.logError = ex8.Message + " - " + ex8.StackTrace;
                          }
                        } catch (Exception ex7) {
                          // Reports the flow stage; every stage before it has already been
                          // written.
                          this.toReturn = ReporteErrorFormatos.FORMATOELEMENTOFLUJOS;
                          this.logError = ex7.Message + " - " + ex7.StackTrace;
                        }
                      } catch (Exception ex6) {
                        // Grouping failure stops flows and all catalog stages.
                        this.toReturn = ReporteErrorFormatos.FORMATOAGRUPACIONCAPTURAS;
                        this.logError = ex6.Message + " - " + ex6.StackTrace;
                      }
                    } catch (Exception ex5) {
                      // Element catalog failure; the format and its elements stay replaced.
                      this.toReturn = ReporteErrorFormatos.FORMATOELEMENTOCATALOGOS;
                      this.logError = ex5.Message + " - " + ex5.StackTrace;
                    }
                  } catch (Exception ex4) {
                    // Element stage failure after the format itself was replaced.
                    this.toReturn = ReporteErrorFormatos.FORMATOELEMENTOS;
                    this.logError = ex4.Message + " - " + ex4.StackTrace;
                  }
                } catch (Exception ex3) {
                  // Catches a failure of the format's own Borrar or Insertar, reported with the
                  // same code as a failed download.
                  this.toReturn = ReporteErrorFormatos.FORMATOS;
                  this.logError = ex3.Message + " - " + ex3.StackTrace;
                }
              } catch (Exception ex2) {
                // Catches a failure of the format web call, before any local table changes.
                this.toReturn = ReporteErrorFormatos.FORMATOS;
                this.logError = ex2.Message + " - " + ex2.StackTrace;
              }
            } else {
              // Fixed message used for the no-connection case on both branches.
              this.toReturn = ReporteErrorFormatos.WIFI;
              this.logError = "Conexión Fallida";
            }
          }
        }
      } else {
        // No date comparison on this branch: a format whose local Nombre is empty is downloaded
        // whenever a network is connected.
        if (DetectWifiNetwork()) {
          try {
            // The cutoff is still the Formato table date read before the branch, not a fresh
            // value.
            VELRENIA.Clases.Formato ws2 = ObtenerWsFormato(idFormato, lastModif, ref lastModifServer);
            // Insert only, without the Borrar step used on the update branch.
            fManager.Insertar(ws2);
            try {
              // The table's own last sync date is read into lastModif and passed to the web
              // method as the cutoff, as on the update branch.
              lastModif = uManager.CargaUltimaSincronizacion(TablaEnum.FormatoElemento);
              // From here each stage reads its own table's sync date as the cutoff and inserts the
              // returned list.
              List<VELRENIA.Clases.FormatoElemento> wsFormatoElemento2 = ObtenerWsFormatoElementos(idFormato, lastModif, ref lastModifServer);

              feManager.Insertar(wsFormatoElemento2);
              try {
                lastModif = uManager.CargaUltimaSincronizacion(TablaEnum.FormatoElementoCatalogo);
                List<VELRENIA.Clases.FormatoElementoCatalogo> wsFormatoElementoCatalogo = ObtenerWsFormatoElementoCatalogos(idFormato, lastModif, ref lastModifServer);

                // Element catalogs are inserted without removing existing rows first.
                fecManager.Insertar(wsFormatoElementoCatalogo);
                try {
                  lastModif = uManager.CargaUltimaSincronizacion(TablaEnum.FormatoAgrupacionCaptura);
                  List<VELRENIA.Clases.Formatos.FormatoAgrupacionCaptura> wsFormatoAgrupacionCaptura = ObtenerWsFormatoAgrupacionCapturas(idFormato, lastModif, ref lastModifServer);

                  // Groupings follow the same insert-only pattern.
                  facManager.Insertar(wsFormatoAgrupacionCaptura);
                  try {
                    lastModif = uManager.CargaUltimaSincronizacion(TablaEnum.FormatoElementoFlujo);
                    List<VELRENIA.Clases.Formatos.FormatoElementoFlujo> wsFormatoElementoFlujo = ObtenerWsFormatoElementoFlujos(idFormato, lastModif, ref lastModifServer);

                    // Flows are inserted only if every earlier stage succeeded.
                    fefManager.Insertar(wsFormatoElementoFlujo);
                    try {
                      lastModif = uManager.CargaUltimaSincronizacion(TablaEnum.Catalogo);
                      List<VELRENIA.Clases.Catalogo> wsCatalogo = ObtenerWsCatalogo(idFormato, lastModif, ref lastModifServer);

                      // Catalogs for the new format are added with no prior delete.
                      cManager.Insertar(wsCatalogo);
                      try {
                        lastModif = uManager.CargaUltimaSincronizacion(TablaEnum.CatalogoGruposElementos);
                        List<VELRENIA.Clases.CatalogoGruposElementos> wsCatalogoGruposElementos = ObtenerWsCatalogoGruposElementos(idFormato, lastModif, ref lastModifServer);

                        // Catalog groups are inserted after catalogs, keeping the same stage order
                        // as the update branch.
                        cgeManager.Insertar(wsCatalogoGruposElementos);
                        try {
                          lastModif = uManager.CargaUltimaSincronizacion(TablaEnum.CatalogoElemento);
                          List<VELRENIA.Clases.CatalogoElemento> wsCatalogoElementos = ObtenerWsCatalogoElementos(idFormato, lastModif, ref lastModifServer);

                          // Final stage of the new-format path.
                          ceManager.Insertar(wsCatalogoElementos);
                        } catch (Exception ex10) {
                          // The catch chain mirrors the update branch: each level records its own
                          // stage code, and later stages never run after a failure.
                          this.toReturn = ReporteErrorFormatos.CATALOGOELEMENTOS;
                          this.logError = ex10.Message + " - " + ex10.StackTrace;
                        }
                      } catch (Exception ex9) {
                        this.toReturn = ReporteErrorFormatos.CATALOGOGRUPOS;
                        this.logError = ex9.Message + " - " + ex9.StackTrace;
                      }
                    } catch (Exception ex8) {
                      this.toReturn = ReporteErrorFormatos.CATALOGOS;
                      this.logError = ex8.Message + " - " + ex8.StackTrace;
                    }
                  } catch (Exception ex7) {
                    this.toReturn = ReporteErrorFormatos.FORMATOELEMENTOFLUJOS;
                    this.logError = ex7.Message + " - " + ex7.StackTrace;
                  }
                } catch (Exception ex6) {
                  this.toReturn = ReporteErrorFormatos.FORMATOAGRUPACIONCAPTURAS;
                  this.logError = ex6.Message + " - " + ex6.StackTrace;
                }
              } catch (Exception ex5) {
                this.toReturn = ReporteErrorFormatos.FORMATOELEMENTOCATALOGOS;
                this.logError = ex5.Message + " - " + ex5.StackTrace;
              }
            } catch (Exception ex4) {
              this.toReturn = ReporteErrorFormatos.FORMATOELEMENTOS;
              this.logError = ex4.Message + " - " + ex4.StackTrace;
            }
          } catch (Exception ex3) {
            // Covers both the format download and its insert on this branch.
            this.toReturn = ReporteErrorFormatos.FORMATOS;
            this.logError = ex3.Message + " - " + ex3.StackTrace;
          }
        } else {
          // Same WIFI result as the update branch when no network is active.
          this.toReturn = ReporteErrorFormatos.WIFI;
          this.logError = "Conexión Fallida";
        }
      }
      // OnPostExecute ignores this value.
      return null;
    }


    /// <summary>
    /// Runs on the UI thread after DoInBackground, so reading toReturn and logError here sees the
    /// worker's final values.
    /// </summary>
    protected override void OnPostExecute(Java.Lang.Object result) {
      base.OnPostExecute(result);
      this.dialog.Dismiss();
      // Called on every run, including when no download happened, with both values unset in that
      // case.
      channelOut.DownloadFormatsResult(toReturn, logError);
    }

    /// <summary>
    /// Returns true for any active, connected network, whatever its type; a missing active network
    /// gives false.
    /// </summary>
    public bool DetectWifiNetwork() {
      bool result = false;
      ConnectivityManager icm = (ConnectivityManager)act.GetSystemService(Android.Content.Context.ConnectivityService);
      NetworkInfo activeNetworkInfo = icm.ActiveNetworkInfo;

      if (activeNetworkInfo != null && activeNetworkInfo.IsConnected) {
        result = true;
      }
      return result;
    }

    #region Web Methods
    /// <summary>
    /// Each web method builds a new service client with the URL from the global cache and sends the
    /// device id as text, the format id, the local cutoff and an empty string. The call blocks
    /// until the reply arrives, which is why these run from DoInBackground.
    /// </summary>
    public VELRENIA.Clases.Formato ObtenerWsFormato(int idFormato, DateTime maxDateLocal, ref DateTime maxDateWs) {
      Midazo.Mobile.Business.WsSincronizacion.WsSincronizacion oService = new Midazo.Mobile.Business.WsSincronizacion.WsSincronizacion {
        Url = Midazo.Mobile.Business.GlobalCache.Instance.SyncServiceUrl
      };

      Midazo.Mobile.Business.WsSincronizacion.OperationParameterInfoStructOfFormatoStruct webFormatoResult = oService.ObtieneFormatosById(Midazo.Mobile.Business.GlobalCache.Instance.DeviceId.ToString(), idFormato, maxDateLocal, string.Empty);
      // Writes the server's sync ticks back to the caller through ref, overwriting the value
      // parsed from the constructor's dates.
      maxDateWs = new DateTime(webFormatoResult.LastSyncTicks);

      List<VELRENIA.Clases.Formato> res = Midazo.Mobile.Business.Estructuras.EstructurasManager.GeneraEstructura(webFormatoResult.Parameters).ToList();

      // Only the first converted format is returned, or null when the reply carries none.
      return res.FirstOrDefault();
    }

    /// <summary>
    /// Same request pattern as the format call, but the whole converted list is returned.
    /// </summary>
    public List<VELRENIA.Clases.FormatoElemento> ObtenerWsFormatoElementos(int idFormato, DateTime maxDateLocal, ref DateTime maxDateWs) {
      Midazo.Mobile.Business.WsSincronizacion.WsSincronizacion oService = new Midazo.Mobile.Business.WsSincronizacion.WsSincronizacion() {
        Url = Midazo.Mobile.Business.GlobalCache.Instance.SyncServiceUrl
      };

      Midazo.Mobile.Business.WsSincronizacion.OperationParameterInfoStructOfFormatoElementoStruct webFormatoElementoResult = oService.ObtieneFormatoElementosByIdFormato(Midazo.Mobile.Business.GlobalCache.Instance.DeviceId.ToString(), idFormato, maxDateLocal, string.Empty);
      // Each call replaces maxDateWs, so after a full run it holds the last stage's ticks.
      maxDateWs = new DateTime(webFormatoElementoResult.LastSyncTicks);

      List<VELRENIA.Clases.FormatoElemento> res = Midazo.Mobile.Business.Estructuras.EstructurasManager.GeneraEstructura(webFormatoElementoResult.Parameters).ToList();

      return res;
    }

    /// <summary>
    /// Client is built with a property assignment instead of an initializer; the effect is the
    /// same.
    /// </summary>
    public List<VELRENIA.Clases.FormatoElementoCatalogo> ObtenerWsFormatoElementoCatalogos(int idFormato, DateTime maxDateLocal, ref DateTime maxDateWs) {
      Midazo.Mobile.Business.WsSincronizacion.WsSincronizacion oService = new Midazo.Mobile.Business.WsSincronizacion.WsSincronizacion();
      oService.Url = Midazo.Mobile.Business.GlobalCache.Instance.SyncServiceUrl;

      // The empty string is passed as the last argument to every request method in this region.
      Midazo.Mobile.Business.WsSincronizacion.OperationParameterInfoStructOfFormatoElementoCatalogoStruct webFormatoElementoCatalogoResult = oService.ObtieneFormatoElementoCatalogosByIdFormato(Midazo.Mobile.Business.GlobalCache.Instance.DeviceId.ToString(), idFormato, maxDateLocal, string.Empty);
      maxDateWs = new DateTime(webFormatoElementoCatalogoResult.LastSyncTicks);

      List<VELRENIA.Clases.FormatoElementoCatalogo> res = Midazo.Mobile.Business.Estructuras.EstructurasManager.GeneraEstructura(webFormatoElementoCatalogoResult.Parameters).ToList();

      return res;
    }

    /// <summary>
    /// Returns all capture groupings the service reports for the format since the cutoff.
    /// </summary>
    public List<VELRENIA.Clases.Formatos.FormatoAgrupacionCaptura> ObtenerWsFormatoAgrupacionCapturas(int idFormato, DateTime maxDateLocal, ref DateTime maxDateWs) {
      Midazo.Mobile.Business.WsSincronizacion.WsSincronizacion oService = new Midazo.Mobile.Business.WsSincronizacion.WsSincronizacion() {
        Url = Midazo.Mobile.Business.GlobalCache.Instance.SyncServiceUrl
      };

      Midazo.Mobile.Business.WsSincronizacion.OperationParameterInfoStructOfFormatoAgrupacionStruct webFormatoAgrupacionCapturaResult = oService.ObtieneFormatoAgrupacionCapturaByIdFormato(Midazo.Mobile.Business.GlobalCache.Instance.DeviceId.ToString(), idFormato, maxDateLocal, string.Empty);
      // The reply's ticks replace the caller's server date just like the other stages.
      maxDateWs = new DateTime(webFormatoAgrupacionCapturaResult.LastSyncTicks);

      List<VELRENIA.Clases.Formatos.FormatoAgrupacionCaptura> res = Midazo.Mobile.Business.Estructuras.EstructurasManager.GeneraEstructura(webFormatoAgrupacionCapturaResult.Parameters).ToList();

      return res;
    }

    /// <summary>
    /// Returns the format's flow rows converted from the reply parameters.
    /// </summary>
    public List<VELRENIA.Clases.Formatos.FormatoElementoFlujo> ObtenerWsFormatoElementoFlujos(int idFormato, DateTime maxDateLocal, ref DateTime maxDateWs) {
      Midazo.Mobile.Business.WsSincronizacion.WsSincronizacion oService = new Midazo.Mobile.Business.WsSincronizacion.WsSincronizacion {
        Url = Midazo.Mobile.Business.GlobalCache.Instance.SyncServiceUrl
      };

      Midazo.Mobile.Business.WsSincronizacion.OperationParameterInfoStructOfFormatoElementoFlujoStruct webFormatoElementoFlujoResult = oService.ObtieneFormatoElementoFlujoByIdFormato(Midazo.Mobile.Business.GlobalCache.Instance.DeviceId.ToString(), idFormato, maxDateLocal, string.Empty);
      maxDateWs = new DateTime(webFormatoElementoFlujoResult.LastSyncTicks);

      List<VELRENIA.Clases.Formatos.FormatoElementoFlujo> res = Midazo.Mobile.Business.Estructuras.EstructurasManager.GeneraEstructura(webFormatoElementoFlujoResult.Parameters).ToList();

      return res;
    }

    /// <summary>
    /// Catalogs are requested by format id, not by catalog id.
    /// </summary>
    public List<VELRENIA.Clases.Catalogo> ObtenerWsCatalogo(int idFormato, DateTime maxDateLocal, ref DateTime maxDateWs) {
      Midazo.Mobile.Business.WsSincronizacion.WsSincronizacion oService = new Midazo.Mobile.Business.WsSincronizacion.WsSincronizacion() {
        Url = Midazo.Mobile.Business.GlobalCache.Instance.SyncServiceUrl
      };

      Midazo.Mobile.Business.WsSincronizacion.OperationParameterInfoStructOfCatalogoStruct webCatalogoResult = oService.ObtieneCatalogosByIdFormato(Midazo.Mobile.Business.GlobalCache.Instance.DeviceId.ToString(), idFormato, maxDateLocal, string.Empty);
      // Ticks from this reply become the caller's server date, replacing the previous stage's
      // value.
      maxDateWs = new DateTime(webCatalogoResult.LastSyncTicks);

      List<VELRENIA.Clases.Catalogo> res = Midazo.Mobile.Business.Estructuras.EstructurasManager.GeneraEstructura(webCatalogoResult.Parameters).ToList();

      return res;
    }

    /// <summary>
    /// Returns the catalog groups linked to the format.
    /// </summary>
    public List<VELRENIA.Clases.CatalogoGruposElementos> ObtenerWsCatalogoGruposElementos(int idFormato, DateTime maxDateLocal, ref DateTime maxDateWs) {
      Midazo.Mobile.Business.WsSincronizacion.WsSincronizacion oService = new Midazo.Mobile.Business.WsSincronizacion.WsSincronizacion {
        Url = Midazo.Mobile.Business.GlobalCache.Instance.SyncServiceUrl
      };

      Midazo.Mobile.Business.WsSincronizacion.OperationParameterInfoStructOfCatalogoGruposElementosStruct webCatalogoGruposElementosResult = oService.ObtieneCatalogoGruposElementosByIdFormato(Midazo.Mobile.Business.GlobalCache.Instance.DeviceId.ToString(), idFormato, maxDateLocal, string.Empty);
      maxDateWs = new DateTime(webCatalogoGruposElementosResult.LastSyncTicks);

      List<VELRENIA.Clases.CatalogoGruposElementos> res = Midazo.Mobile.Business.Estructuras.EstructurasManager.GeneraEstructura(webCatalogoGruposElementosResult.Parameters).ToList();

      return res;
    }

    /// <summary>
    /// Final web method in the chain; its list feeds the catalog element stage in both branches.
    /// </summary>
    public List<VELRENIA.Clases.CatalogoElemento> ObtenerWsCatalogoElementos(int idFormato, DateTime maxDateLocal, ref DateTime maxDateWs) {
      Midazo.Mobile.Business.WsSincronizacion.WsSincronizacion oService = new Midazo.Mobile.Business.WsSincronizacion.WsSincronizacion {
        Url = Midazo.Mobile.Business.GlobalCache.Instance.SyncServiceUrl
      };

      Midazo.Mobile.Business.WsSincronizacion.OperationParameterInfoStructOfCatalogoElementoStruct webCatalogoElementosResult = oService.ObtieneCatalogoElementosByIdFormato(Midazo.Mobile.Business.GlobalCache.Instance.DeviceId.ToString(), idFormato, maxDateLocal, string.Empty);
      // Its ticks are the last value assigned to the caller's server date in a full successful
      // run.
      maxDateWs = new DateTime(webCatalogoElementosResult.LastSyncTicks);

      // GeneraEstructura converts the reply's Parameters into the local catalog element type.
      List<VELRENIA.Clases.CatalogoElemento> res = Midazo.Mobile.Business.Estructuras.EstructurasManager.GeneraEstructura(webCatalogoElementosResult.Parameters).ToList();

      return res;
    }
    #endregion
  }
}
