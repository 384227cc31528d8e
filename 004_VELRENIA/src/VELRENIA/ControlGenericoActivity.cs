/*
 * Shows one question of a form on its own screen and records its answer. On creation it takes the
 * shared data record and the element to draw from DataStore. It builds one input widget for the
 * element's TipoCampo inside rowControl and fills it from any answer already stored for that
 * element. When the user presses Back or the N/A button, GuardaCampos reads that widget back into
 * a new RegistroDatosElemento and uses its out flag to say whether there is anything to store;
 * only then is the answer written through RegistroDatos and passed to the current format, and the
 * screen closes. GeneraControl must run before GuardaCampos, because GuardaCampos takes the widget
 * as the first child of rowControl and casts it by the same field type.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Android.App;
using Android.Content;
using Android.Graphics;
using Android.OS;
using Android.Runtime;
using Android.Text;
using Android.Util;
using Android.Views;
using Android.Widget;
using Java.IO;
using Midazo.Mobile.Business;
using Midazo.Mobile.Controles;
using VELRENIA.Clases;
using VELRENIA.Controles;
using VELRENIA.Data.Managers;


namespace VELRENIA
{
    /// <summary>
    /// The screen is locked to portrait, so turning the device does not recreate the activity and
    /// discard the widget's unsaved contents.
    /// </summary>
    [Activity(Label = "VELRENIA", ScreenOrientation = Android.Content.PM.ScreenOrientation.Portrait)]
    public class ControlGenericoActivity : Activity
    {
       /// <summary>
       /// Element being answered, taken from DataStore.Instance.CurrentFelementoDraw in
       /// GeneraControl; its Id is copied onto the record before it is stored.
       /// </summary>
       public FormatoElemento formatoelem;
        public TableRow rowControl;
        public TextView txtPregunta;
        public Button btnDone;
        /// <summary>
        /// Set to the same object as formatoelem; GuardaCampos uses its TipoCampo to choose how to
        /// cast and read the widget.
        /// </summary>
        public FormatoElemento formatoElementoActual;
        /// <summary>
        /// Stroke settings (black, anti-aliased, round joins and caps, width 1) prepared when a
        /// signature field is built; being static, it is shared by every instance of the activity.
        /// </summary>
        static Paint _paint;
        /// <summary>
        /// Signature pad, created only for CapturaFirma fields; the PNG written when saving comes
        /// from its CanvasBitmap.
        /// </summary>
        CaptureSignatureView _capture;
        /// <summary>
        /// Row that receives the N/A button, kept apart from rowControl so the answer widget stays
        /// the first child there.
        /// </summary>
        public TableRow rowNA;

        /// <summary>
        /// Replaced in OnCreate by the shared DataStore record; used both to look up an earlier
        /// answer and to store the new one.
        /// </summary>
        RegistroDatos registro = new RegistroDatos();

        public override bool OnKeyDown(Keycode keyCode, KeyEvent e)
        {
            // Back saves the current answer before closing; both branches return true, which
            // consumes the key so the base class does not also handle it, while any other key goes
            // to the base implementation.
            switch (keyCode)
            {
                case Keycode.Back:
                    bool save;
                    // flagNA is false here, so the record reflects what the widget holds; an empty
                    // text field or an unchecked radio group gives save false, and the screen
                    // closes without writing.
                    RegistroDatosElemento reguistroDatos = GuardaCampos(formatoElementoActual, false, out save);
                    if (save == true)
                    {
                        // GuardaCampos sets the element id on the record only for signatures, so
                        // it is set here before storing.
                        reguistroDatos.IdFormatoElemento = formatoelem.Id;
                        registro.UpdateRegistroDatos(reguistroDatos);
                        // Passes the stored record to the current format, after the write has been
                        // made.
                        DataStore.Instance.CurrentFormato.NotificaRespuesta(reguistroDatos);
                        Finish();
                        return true;
                    }
                    else
                    {
                        Finish();
                        return true;
                    }
            }
            return base.OnKeyDown(keyCode, e);
        }

        private void AssignUI()
        { }

       

        /// <summary>
        /// Handler for the N/A button, which GeneraControl adds only to text, numeric, date and
        /// time fields; for those types GuardaCampos with flagNA true marks the answer NA without
        /// reading the value, so this path always stores a record.
        /// </summary>
        private void SaveNAClick(object sender, EventArgs e)
        {
            bool save;
            RegistroDatosElemento reguistroDatos = GuardaCampos(formatoElementoActual, true, out save);
            if (save == true)
            {
                reguistroDatos.IdFormatoElemento = formatoelem.Id;
                registro.UpdateRegistroDatos(reguistroDatos);
                DataStore.Instance.CurrentFormato.NotificaRespuesta(reguistroDatos);
                Finish();
            }
            else
            {
                Finish();
            }
        }


        /// <summary>
        /// Builds the answer widget: each type adds exactly one view to rowControl, or none for
        /// photo, QR, barcode and voice fields, and GuardaCampos relies on that view being child 0.
        /// </summary>
        private void GeneraControl()
        {
            //aquí pintaremos el control 
           
            formatoelem = DataStore.Instance.CurrentFelementoDraw;
            formatoElementoActual = formatoelem;
        
            // Earlier answer for this element, or null when none has been stored; only the text,
            // numeric and yes/no widgets are prefilled from it.
            var element = registro.GetRegistroDatos(formatoelem.Id);

            rowControl = FindViewById<TableRow>(Resource.Id.rowControl);
            rowNA = FindViewById<TableRow>(Resource.Id.rowNA);
            txtPregunta = FindViewById<TextView>(Resource.Id.txtPregunta);
            txtPregunta.SetText(formatoelem.Etiqueta, TextView.BufferType.Normal);

            // A single N/A button is created up front and added to rowNA only for the types below
            // whose element carries the NA flag; yes/no fields show N/A as a third radio button
            // instead.
            Button NA = new Button(this);
            NA.SetText("N/A", TextView.BufferType.Normal);
            NA.Click += (object sender, EventArgs e) => { SaveNAClick(sender, e); };


            switch (formatoelem.TipoCampo)
            {
                case TipoCampo.Decimal: 

                    EditText txtEdit = new EditText(this);
                    txtEdit.InputType = Android.Text.InputTypes.ClassText;
                    if (element != null)
                    {
                        // Decimal answers are shown from ValorString, the same property
                        // GuardaCampos writes for this type.
                        txtEdit.SetText(element.ValorString.ToString(), TextView.BufferType.Normal);
                    }    
                    // Bitwise test, since the element can carry several flags; N/A is offered only
                    // when the NA bit is set.
                    if ((formatoelem.FlagsFormatoElemento & FormatoElementoFlags.NA) == FormatoElementoFlags.NA)
                    {
                        rowNA.AddView(NA);
                    }
                    rowControl.AddView(txtEdit);

                    break;
                case TipoCampo.MemoTexto:
                    EditText txtMemo = new EditText(this);
                    txtMemo.InputType = Android.Text.InputTypes.ClassText | Android.Text.InputTypes.TextFlagMultiLine;
                    if (element != null)
                    {
                        txtMemo.SetText(element.ValorString.ToString(), TextView.BufferType.Normal);
                    }
                    if ((formatoelem.FlagsFormatoElemento & FormatoElementoFlags.NA) == FormatoElementoFlags.NA)
                    {
                        rowNA.AddView(NA);
                    }
                    rowControl.AddView(txtMemo);

                    break;
                case TipoCampo.Numerico:
                    EditText txtNumerico = new EditText(this);
                    // Requests a numeric keyboard with a decimal point; the text is parsed back
                    // with double.TryParse when saving.
                    txtNumerico.SetRawInputType(Android.Text.InputTypes.ClassNumber | Android.Text.InputTypes.NumberFlagDecimal);
                    if (element != null)
                    {
                        // Prefilled from ValorNumerico.ToString, so a stored 3.5 shows as "3.5"
                        // under a culture that uses a point as decimal separator.
                        txtNumerico.SetText(element.ValorNumerico.ToString(), TextView.BufferType.Normal);
                    }
                    if ((formatoelem.FlagsFormatoElemento & FormatoElementoFlags.NA) == FormatoElementoFlags.NA)
                    {
                        rowNA.AddView(NA);
                    }
                    rowControl.AddView(txtNumerico);
                    break;
                case TipoCampo.Booleano:
                case TipoCampo.SiNo:
                    RadioGroup radioGroup = new RadioGroup(this);
                    RadioButton rb_Si = new RadioButton(this);
                    rb_Si.SetText(Resources.GetString(Resource.String.btnSi), TextView.BufferType.Normal);
                    RadioButton rb_No = new RadioButton(this);
                    rb_No.SetText(Resources.GetString(Resource.String.btnNo), TextView.BufferType.Normal);
                    RadioButton rb_NA = new RadioButton(this);
                    rb_NA.SetText(Resources.GetString(Resource.String.btnNA), TextView.BufferType.Normal);
                    // Order matters: No at index 0, Si at 1, NA at 2; GuardaCampos turns the
                    // checked index back into a value and treats any index above 1 as NA.
                    radioGroup.AddView(rb_No, 0);
                    radioGroup.AddView(rb_Si, 1);
                    if ((formatoelem.FlagsFormatoElemento & FormatoElementoFlags.NA) == FormatoElementoFlags.NA)
                    {
                        radioGroup.AddView(rb_NA, 2);
                    }
                    if (element != null)
                    {
                        // Checks the button for the stored choice; any other value leaves all
                        // buttons unchecked, and leaving with Back then stores nothing.
                        switch ((ValorRespuesta)element.ValorRespuesta) {
                            case ValorRespuesta.Si:
                                rb_Si.Checked = true;
                                break;
                            case ValorRespuesta.No:
                                rb_No.Checked = true;
                                break;
                            case ValorRespuesta.NA:
                                rb_NA.Checked = true;
                                break;
                            default:
                                break;

                        }
                        
                    }
                    rowControl.AddView(radioGroup);
                    break;
                case TipoCampo.Fecha:
                    // Date and time pickers are not prefilled from a stored answer; saving stores
                    // whatever they show.
                    DatePicker Date_Picker = new DatePicker(this);
                    rowControl.AddView(Date_Picker);
                    if ((formatoelem.FlagsFormatoElemento & FormatoElementoFlags.NA) == FormatoElementoFlags.NA)
                    {
                        rowNA.AddView(NA);
                    }
                    break;
                case TipoCampo.Hora:
                    TimePicker time_Picker = new TimePicker(this);
                    rowControl.AddView(time_Picker);
                    if ((formatoelem.FlagsFormatoElemento & FormatoElementoFlags.NA) == FormatoElementoFlags.NA)
                    {
                        rowNA.AddView(NA);
                    }
                    break;
                case TipoCampo.Catalogo:
                   
                    Spinner spinnerCatalogo = new Spinner(this);

                    // Options come from three lookups: the catalogs linked to this element, the
                    // group links of those catalogs, and then the catalog elements themselves.
                    // GuardaCampos repeats the same chain to turn the selected position back into
                    // an element, so both must return items in the same order.
                    CatalogoGruposElementosManager ManagerCatalogo = new CatalogoGruposElementosManager(ConnectionStringManager.GetConnectionString());
                    CatalogoElementosManager managerCatalogoElementos = new CatalogoElementosManager(ConnectionStringManager.GetConnectionString());
                    FormatoElementoCatalogoManager managerFormatoCatalogo = new FormatoElementoCatalogoManager(ConnectionStringManager.GetConnectionString());

                    List<FormatoElementoCatalogo> List_Catalogos = managerFormatoCatalogo.LoadByIdFormatoElemento(new List<int> { formatoelem.Id });

                    List<int> List_Ids_catalogos = new List<int>();
                    foreach (FormatoElementoCatalogo a in List_Catalogos)
                    {
                        List_Ids_catalogos.Add(a.IdCatalogo);
                    }

                    List<CatalogoGruposElementos> list_agrupadas = ManagerCatalogo.LoadByCatalogoIds(List_Ids_catalogos).ToList();

                    List<int> list_agrupadasids = new List<int>();

                    foreach (CatalogoGruposElementos a in list_agrupadas)
                    {
                        list_agrupadasids.Add(a.IdCatalogoElemento);
                    }

                    List<CatalogoElemento> elementosagrupados = managerCatalogoElementos.GetCatalogoElementos(list_agrupadasids).ToList();

                    List<string> menu = new List<string>();

                    foreach (CatalogoElemento ce in elementosagrupados)
                    {
                        menu.Add(ce.Texto);
                    }
                    String[] C_Content = menu.ToArray<string>();
                    // The spinner shows each element's Texto at the same position the element has
                    // in elementosagrupados.
                    ArrayAdapter<string> spinner_adapter = new ArrayAdapter<string>(this, Android.Resource.Layout.SimpleSpinnerDropDownItem, C_Content);
                    spinnerCatalogo.Adapter = spinner_adapter;

                    rowControl.AddView(spinnerCatalogo);
                    break;
                case TipoCampo.Fotografia:
                case TipoCampo.CapturaQR:
                case TipoCampo.CapturaCodigoBarras:
                case TipoCampo.Voz:
                    break;
                case TipoCampo.CapturaFirma:
                    // Builds the signature pad and the stroke paint; the pad is the only view
                    // added for this type.
                    _capture = new CaptureSignatureView(this);
                    _paint = new Paint
                    {
                        AntiAlias = true,
                        Dither = true,
                        Color = Color.Argb(255, 0, 0, 0)
                    };
                    _paint.SetStyle(Paint.Style.Stroke);
                    _paint.StrokeJoin = Paint.Join.Round;
                    _paint.StrokeCap = Paint.Cap.Round;
                    _paint.StrokeWidth = 1;
                    rowControl.AddView(_capture);
                    break;
                default:
                    break;
            }
        }
        /// <summary>
        /// Writes the signature bitmap as a PNG to a MySignatures folder in external storage and
        /// creates the folder when needed; a fresh Guid name gives each call a new file. A failure
        /// while creating the folder or writing the file shows an error dialog instead of throwing.
        /// </summary>
        private void SaveToSd()
        {
            // If ExternalStorageDirectory is null, the null-conditional yields null and string
            // concatenation treats it as empty, so the path becomes the separator followed by
            // MySignatures.
            var extdir = Android.OS.Environment.ExternalStorageDirectory?.ToString() + Java.IO.File.Separator + "MySignatures";
            var filename = extdir + Java.IO.File.Separator + Guid.NewGuid().ToString() + ".png";

            try
            {
                if (!Directory.Exists(extdir))
                {
                    Directory.CreateDirectory(extdir);
                }

                using (var outStream = new FileStream(filename, FileMode.OpenOrCreate))
                {
                    // Quality 100 is passed, but PNG is lossless and ignores the quality value.
                    _capture.CanvasBitmap().Compress(Android.Graphics.Bitmap.CompressFormat.Png, 100, outStream);
                }
            }
            catch (Exception)
            {
                RunOnUiThread(() =>
                {
                    Android.App.AlertDialog.Builder dlgAlert = new Android.App.AlertDialog.Builder(this);
                    dlgAlert.SetMessage(Resources.GetString(Resource.String.ImageError));
                    dlgAlert.SetTitle(Resources.GetString(Resource.String.ImageErrorTitle));
                    dlgAlert.Show();
                });
            }

        }

        /// <summary>
        /// Reads the answer widget into a new record and, except for signatures, does not store it.
        /// save is set true only when a value or NA was captured, and callers store the record only
        /// in that case. Every saved answer carries the GPS state from GlobalCache.
        /// </summary>
        public RegistroDatosElemento GuardaCampos(FormatoElemento felemento, bool flagNA, out bool save)
        {
            save = false;
            // Placeholder so v is not null when rowControl has no child, as with photo, QR,
            // barcode or voice fields, which end in the default branch.
            View v = new View(this);
            RegistroDatosElemento reguistroDatos = new RegistroDatosElemento();
            // The widget is the first child of rowControl; each cast below must match the view
            // GeneraControl added for the same TipoCampo.
            rowControl = FindViewById<TableRow>(Resource.Id.rowControl);
            if (rowControl.ChildCount > 0)
            {
                v = rowControl.GetChildAt(0);
            }
            switch (felemento.TipoCampo)
            {
                case TipoCampo.Decimal://DECIMAL
                case TipoCampo.Numerico://NUMERICO
                case TipoCampo.MemoTexto: //TEXTO

                    EditText txt = (EditText)v;

                    // With flagNA set the text is not read, so an N/A answer is stored even when
                    // the field holds a value.
                    if (flagNA)
                    {
                        reguistroDatos.ValorRespuesta = (int)ValorRespuesta.NA;
                        reguistroDatos.RegistroGPS = new RegistroGps(GlobalCache.Instance.GpsEstado);
                        save = true;
                    }
                    else
                    {
                        // An empty field means no answer: save ends false and nothing is stored.
                        if (txt.Text != String.Empty)
                        {
                            if (flagNA)
                            {
                                reguistroDatos.ValorRespuesta = (int)ValorRespuesta.NA;
                                reguistroDatos.RegistroGPS = new RegistroGps(GlobalCache.Instance.GpsEstado);
                                save = true;
                            }

                            else
                            {
                                if (felemento.TipoCampo == TipoCampo.Numerico)
                                {
                                    double result = 0;
                                    // A failed parse leaves result at 0, so text such as "abc" is
                                    // stored as 0 with answer Si; the parse uses the current
                                    // culture's decimal separator.
                                    double.TryParse(txt.Text, out result);
                                    reguistroDatos.ValorNumerico = result;
                                    reguistroDatos.ValorRespuesta = (int)ValorRespuesta.Si;
                                    save = true;
                                }
                                else
                                {
                                    // Decimal and text answers are both kept as strings.
                                    reguistroDatos.ValorString = txt.Text;
                                    reguistroDatos.ValorRespuesta = (int)ValorRespuesta.Si;
                                    save = true;
                                }
                                reguistroDatos.RegistroGPS = new RegistroGps(GlobalCache.Instance.GpsEstado);
                                save = true;

                            }
                        }
                        else
                        {
                            save = false;
                        }
                    }

                    break;
                case TipoCampo.Booleano://BOOLEAN
                case TipoCampo.SiNo:
                    RadioGroup rg = (RadioGroup)v;

                    // Scans every button; a RadioGroup keeps at most one checked, so at most one
                    // branch sets the value, and with none checked save stays false.
                    for (int i = 0; i < rg.ChildCount; i++)
                    {
                        RadioButton btn = (RadioButton)(rg.GetChildAt(i));
                        if (btn.Checked)
                        {
                            if (i > 1)
                            {
                                reguistroDatos.ValorRespuesta = (int)ValorRespuesta.NA;
                                reguistroDatos.RegistroGPS = new RegistroGps(GlobalCache.Instance.GpsEstado);
                                save = true;
                            }
                            else
                            {
                                // The index itself is stored, so index 0 (No) and index 1 (Si)
                                // match only while ValorRespuesta.No and ValorRespuesta.Si have
                                // those numbers.
                                reguistroDatos.ValorRespuesta = i;
                                reguistroDatos.RegistroGPS = new RegistroGps(GlobalCache.Instance.GpsEstado);
                                save = true;
                            }


                        }
                    }
                    break;

                case Clases.TipoCampo.Fecha://FECHA
                    DatePicker tp = (DatePicker)v;

                    if (flagNA)
                    {
                        reguistroDatos.ValorRespuesta = (int)ValorRespuesta.NA;
                        reguistroDatos.RegistroGPS = new RegistroGps(GlobalCache.Instance.GpsEstado);
                        save = true;
                    }
                    else
                    {
                        // DatePicker months are zero-based: picking March gives Month 2, stored as
                        // month 3, with the time at local midnight.
                        reguistroDatos.ValorFecha = new DateTime(tp.Year, tp.Month + 1, tp.DayOfMonth, 0, 0, 0, DateTimeKind.Local);
                        reguistroDatos.ValorRespuesta = (int)ValorRespuesta.Si;
                        reguistroDatos.RegistroGPS = new RegistroGps(GlobalCache.Instance.GpsEstado);
                        save = true;
                    }
                    break;

                case Clases.TipoCampo.Hora://HORA
                    TimePicker dp = (TimePicker)v;

                    if (flagNA)
                    {
                        reguistroDatos.ValorRespuesta = (int)ValorRespuesta.NA;
                        reguistroDatos.RegistroGPS = new RegistroGps(GlobalCache.Instance.GpsEstado);
                        save = true;
                    }
                    else
                    {
                        // Only hour and minute come from the picker and the date is today's, so
                        // 14:30 picked on the 5th is stored as the 5th at 14:30:00 local time.
                        reguistroDatos.ValorFecha = new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day, (int)dp.CurrentHour, (int)dp.CurrentMinute, 0, DateTimeKind.Local);
                        reguistroDatos.ValorRespuesta = (int)ValorRespuesta.Si;
                        reguistroDatos.RegistroGPS = new RegistroGps(GlobalCache.Instance.GpsEstado);
                        save = true;
                    }

                    break;
                case Clases.TipoCampo.Catalogo://CATALOGO
                    // The option list is rebuilt below in the same order as in GeneraControl, so
                    // the spinner position can index into it.
                    Spinner sp = (Spinner)v;

                    List<RegistroDatosRespuestaCatalogo> Elementos = new List<RegistroDatosRespuestaCatalogo>();
                    RegistroDatosRespuestaCatalogo elemento = new RegistroDatosRespuestaCatalogo();

                    CatalogoGruposElementosManager managerCatalogo = new CatalogoGruposElementosManager(ConnectionStringManager.GetConnectionString());
                    CatalogoElementosManager managerCatalogoElementos = new CatalogoElementosManager(ConnectionStringManager.GetConnectionString());
                    FormatoElementoCatalogoManager managerFormatoCatalogo = new FormatoElementoCatalogoManager(ConnectionStringManager.GetConnectionString());

                    List<FormatoElementoCatalogo> List_Catalogos = managerFormatoCatalogo.LoadByIdFormatoElemento(new List<int> { felemento.Id });

                    List<int> List_Ids_catalogos = new List<int>();
                    foreach (FormatoElementoCatalogo a in List_Catalogos)
                    {
                        List_Ids_catalogos.Add(a.IdCatalogo);
                    }

                    List<CatalogoGruposElementos> list_agrupadas = managerCatalogo.LoadByCatalogoIds(List_Ids_catalogos).ToList();

                    List<int> list_agrupadasids = new List<int>();

                    foreach (CatalogoGruposElementos a in list_agrupadas)
                    {
                        list_agrupadasids.Add(a.IdCatalogoElemento);
                    }

                    List<CatalogoElemento> elementosagrupados = managerCatalogoElementos.GetCatalogoElementos(list_agrupadasids).ToList();



                    // With no selection the position is negative; save is false and the break
                    // leaves the switch with an empty record.
                    if (sp.SelectedItemPosition < 0)
                    {
                        save = false;
                        break;
                    }

                    // For example, position 2 picks the third element returned by
                    // GetCatalogoElementos, and its Id is recorded as a Campo answer.
                    elemento = new RegistroDatosRespuestaCatalogo
                    {
                        IdCatalogoElemento = elementosagrupados.ElementAt(sp.SelectedItemPosition).Id,
                        TipoCatalogo = TipoCatalogoElemento.Campo
                    };
                    Elementos.Add(elemento);

                    reguistroDatos.ValorRespuesta = (int)ValorRespuesta.Si;
                    reguistroDatos.RespuestaCatalogos = Elementos;
                    reguistroDatos.RegistroGPS = new RegistroGps(GlobalCache.Instance.GpsEstado);
                    save = true;
                    break;

                case TipoCampo.CapturaFirma: //IMAGEN FIRMA

                    // Same file layout as SaveToSd: a new Guid-named PNG under MySignatures.
                    var extdir = Android.OS.Environment.ExternalStorageDirectory?.ToString() + Java.IO.File.Separator + "MySignatures";
                    var filename = extdir + Java.IO.File.Separator + Guid.NewGuid().ToString() + ".png";

                    try
                    {
                        if (!Directory.Exists(extdir))
                        {
                            Directory.CreateDirectory(extdir);
                        }

                        using (var outStream = new FileStream(filename, FileMode.OpenOrCreate))
                        {
                            _capture.CanvasBitmap().Compress(Android.Graphics.Bitmap.CompressFormat.Png, 100, outStream);

                            RegistroArchivo archivo = new RegistroArchivo();

                            reguistroDatos.IdFormatoElemento = felemento.Id;
                            reguistroDatos.ValorRespuesta = (int)ValorRespuesta.Si;
                            archivo.RutaArchivo = filename;
                            archivo.IdTipoImagen = 1;
                            archivo.RegistroGps = new RegistroGps(GlobalCache.Instance.GpsEstado);

                            List<RegistroArchivo> Lista = new List<RegistroArchivo>();
                            Lista.Add(archivo);

                            reguistroDatos.RegistroGPS = new RegistroGps(GlobalCache.Instance.GpsEstado);
                            reguistroDatos.Archivos = Lista;
                            // The signature record is already stored here; save is still set true,
                            // so the caller stores it again and passes it to the format.
                            registro.UpdateRegistroDatos(reguistroDatos);

                            save = true;



                        }
                    }
                    catch (Exception)
                    {
                        // On any write failure an error dialog is shown and save stays false, so
                        // the caller closes the screen without storing.
                        RunOnUiThread(() =>
                        {
                            Android.App.AlertDialog.Builder dlgAlert = new Android.App.AlertDialog.Builder(this);
                            dlgAlert.SetMessage(Resources.GetString(Resource.String.ImageError));
                            dlgAlert.SetTitle(Resources.GetString(Resource.String.ImageErrorTitle));
                            dlgAlert.Show();
                        });
                    }
                    break;
                // Photo, QR, barcode and voice fields reach this branch, as no widget is built for
                // them.
                default:
                    save = false;
                    break;

            }

            return reguistroDatos;

        }
        

        protected override void OnCreate(Bundle bundle)
        {
            // The layout must be set before GeneraControl, which finds rowControl, rowNA and
            // txtPregunta in it; registro is taken from DataStore first because GeneraControl
            // reads the earlier answer through it.
            base.OnCreate(bundle);

            SetContentView(Resource.Layout.controlGenerico);
            registro = DataStore.Instance.CurrentRegistroDatos;

            AssignUI();
      
            GeneraControl();
           

        }
    }
}
