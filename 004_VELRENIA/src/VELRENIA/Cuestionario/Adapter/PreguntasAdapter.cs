/*
 * Builds one questionnaire row per DisplayElemento. It inflates a layout chosen by the element's
 * TipoCampo and wires the controls so that every edit writes straight back into the shared items
 * list. GetView always calls CreateView and then BindEventos. Controls carry their row index, or a
 * neighbouring control that does, in Tag or ContentDescription, and each handler reads that chain
 * back to find the element it updates. Every row's N/A checkbox disables its input and resets the
 * stored answer. Photo, video, audio, OCR and drawing captures leave the row index in
 * ControlEvidencia and a target URI in DataStore.Instance.PictureFileUri, and a later AddArchivos,
 * AddArchivosOCR or SetOCRText call consumes that index and rebuilds the rows.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;

using Android.App;
using Android.Content;
using Android.Media;
using Android.OS;
using Android.Provider;
using Android.Views;
using Android.Views.InputMethods;
using Android.Widget;
using Java.IO;

using Midazo.Mobile.Business.Clases;

using VELRENIA.Business.Expresiones;
using VELRENIA.Clases;
using VELRENIA.Controles;
using VELRENIA.Cuestionario;
using VELRENIA.Cuestionario.Views;

using ZXing.Mobile;
using Midazo.Mobile.Business;
using Midazo.Mobile.Clases;
using Android.Text;

namespace VELRENIA.Cuestionario.Adapter
{
    public class PreguntasAdapter : BaseAdapter
    {
        /// <summary>
        /// Request codes handed to StartActivityForResult. They let the activity's result callback
        /// tell a plain evidence photo (42) from a photo taken for OCR text (43).
        /// </summary>
        private const int TakePictureRequestCode = 42;
        private const int TakePictureOCRRequestCode = 43;
        private const int TakePictureGalleryRequestcode = 45;
        /// <summary>
        /// FileProvider authority used to build content URIs on API 24 and later. It has to match a
        /// FileProvider declared for the app, or GetUriForFile fails before the camera is started.
        /// </summary>
        private const string AUTHORITY = "midazo.seguridad.fileprovider";

        /// <summary>
        /// Shared answer list. Every handler writes into items[position], and every rebuild after
        /// NotifyDataSetChanged reads from it. The indexes stored in control tags therefore stay
        /// valid only while the list keeps its order.
        /// </summary>
        public List<DisplayElemento> items;
        private QuestionActivity context;
        private TextView labelDomicilio;
        /// <summary>
        /// Row index of the element waiting for a captured file. It is -1 when no capture is
        /// pending. Evidencia_Click, ocr_Click and btn_lienzo_Click set it, and AddArchivos and
        /// AddArchivosOCR consume it and reset it.
        /// </summary>
        private int ControlEvidencia = -1;
        /// <summary>
        /// One scanner per adapter, reused by every QR button row.
        /// </summary>
        private MobileBarcodeScanner scanner;
        /// <summary>
        /// Only one reference is kept, so SetOCRText writes into whichever OCR row last started a
        /// capture.
        /// </summary>
        private EditText OCREditText;

        public PreguntasAdapter(QuestionActivity ctx, List<DisplayElemento> elementos)
        {
            this.context = ctx;
            // The caller's list is stored by reference, so answers written here show up in the
            // caller's list too.
            this.items = elementos;

            // The scanner is created against the activity, so the adapter must be built with a
            // live QuestionActivity.
            scanner = new MobileBarcodeScanner(ctx);
        }

        #region implemented abstract members of BaseAdapter

        /// <summary>
        /// Ids are simply positions, so they change if the list is reordered.
        /// </summary>
        public override long GetItemId(int position)
        {
            return position;
        }

        public override Java.Lang.Object GetItem(int position)
        {
            return this.items[position];
        }

        public override int Count
        {
            get
            {
                return this.items.Count;
            }
        }

        public override View GetView(int position, View convertView, ViewGroup parent)
        {
            // The flags are read here once per row. They decide whether CreateView shows the N/A
            // box and whether BindEventos enables the input.
            DisplayElemento d = this.items[position];
            VELRENIA.Clases.FormatoElemento fElemento = d.FElemento; ;

            bool showN_A = ((fElemento.FlagsFormatoElemento & FormatoElementoFlags.NA) == FormatoElementoFlags.NA);
            bool readOnly = ((fElemento.FlagsFormatoElemento & FormatoElementoFlags.ReadOnly) == FormatoElementoFlags.ReadOnly);
            bool showLeftOfTheChar = ((fElemento.Filtrado & (int)Filtrado.T2DigitosIzquierda) == (int)Filtrado.T2DigitosIzquierda);

            // No view is recycled: each call inflates a fresh row. Handlers that BindEventos
            // attaches with += therefore land on new controls instead of piling up on reused ones.
            View view = null;
            if (view == null)
                view = CreateView(fElemento.TipoCampo, showN_A, fElemento);

            // Binding must follow creation because BindEventos looks up the child controls that
            // the chosen layout provides.
            BindEventos(fElemento.TipoCampo, view, fElemento, d, position, readOnly);

            return view;
        }

        /// <summary>
        /// Picks a layout resource by field type and hides the parts the type does not use. Several
        /// types share a layout, for example Opciones and OpMultipleVacio. A TipoCampo without a
        /// case here leaves view null, and the checkBoxNA lookup below then throws.
        /// </summary>
        public View CreateView(TipoCampo tipo, bool showNA, VELRENIA.Clases.FormatoElemento fElemento)
        {
            View view = null;

            switch (tipo)
            {
                case TipoCampo.Texto:
                case TipoCampo.TextoObli:
                case TipoCampo.TextoObliVacio:
                    // Plain, required and required-or-empty text fields all use the same
                    // single-line text layout.
                    view = this.context.LayoutInflater.Inflate(Resource.Layout.LL_Text, null);
                    break;
                case TipoCampo.TextoVacio:
                case TipoCampo.TextoQR:
                case TipoCampo.TextoQRObli:
                    view = this.context.LayoutInflater.Inflate(Resource.Layout.LL_Text_QR, null);
                    break;
                case TipoCampo.BusquedaConFiltrado:
                    view = this.context.LayoutInflater.Inflate(Resource.Layout.LL_TextSearch, null);
                    break;
                case TipoCampo.Decimal:
                case TipoCampo.DecimalObliVacio:
                    // Decimal rows share a numeric layout. BindEventos sets the numeric decimal
                    // InputType in code.
                    view = this.context.LayoutInflater.Inflate(Resource.Layout.LL_onlyNumber, null);
                    break;
                case TipoCampo.DecimalVacio:
                    view = this.context.LayoutInflater.Inflate(Resource.Layout.LL_onlyNumber, null);
                    break;
                case TipoCampo.Catalogo:
                    view = this.context.LayoutInflater.Inflate(Resource.Layout.LL_Spinner, null);
                    break;
                case TipoCampo.SiNo:
                case TipoCampo.SiNoObli:
                    view = this.context.LayoutInflater.Inflate(Resource.Layout.LL_Radio, null);
                    break;
                case TipoCampo.Evidencia:
                    view = this.context.LayoutInflater.Inflate(Resource.Layout.LL_Evidence, null);

                    // The video and audio buttons show only when the element's flags allow them;
                    // Evidencia_Click serves whichever buttons remain visible.
                    if ((fElemento.FlagsFormatoElemento & FormatoElementoFlags.AllowPictures) != FormatoElementoFlags.AllowPictures)
                    {
                        var buttonView = view.FindViewById<Button>(Resource.Id.buttonViewPreguntasAdapterCameraEvidencia);
                        buttonView.Visibility = ViewStates.Gone;
                    }
                    if ((fElemento.FlagsFormatoElemento & FormatoElementoFlags.AllowAudio) != FormatoElementoFlags.AllowAudio)
                    {
                        var buttonView = view.FindViewById<Button>(Resource.Id.buttonViewPreguntasAdapterMicrofonoEvidencia);
                        buttonView.Visibility = ViewStates.Gone;
                    }


                    break;
                case TipoCampo.Opciones:
                    view = this.context.LayoutInflater.Inflate(Resource.Layout.LL_Multiple, null);
                    break;
                case TipoCampo.OpMultipleVacio:
                    view = this.context.LayoutInflater.Inflate(Resource.Layout.LL_Multiple, null);
                    break;
                case TipoCampo.FechaHora:
                    view = this.context.LayoutInflater.Inflate(Resource.Layout.LL_DateTime, null);
                    // The date-time row hides the TimePicker. The hour is picked through the clock
                    // text view and the activity's time dialog (horaTxt_Click) instead.
                    TimePicker timePicker1 = view.FindViewById<TimePicker>(Resource.Id.timePickerDateTime);
                    timePicker1.Visibility = ViewStates.Gone;
                    break;
                case TipoCampo.Fecha:
                    view = this.context.LayoutInflater.Inflate(Resource.Layout.LL_DateTime, null);
                    TimePicker timePicker2 = view.FindViewById<TimePicker>(Resource.Id.timePickerDateTime);
                    timePicker2.Visibility = ViewStates.Gone;
                    // A date-only row hides both the TimePicker and the whole hour section.
                    LinearLayout linealayout = view.FindViewById<LinearLayout>(Resource.Id.linealayoutDateTimeHora);
                    linealayout.Visibility = ViewStates.Gone;
                    break;
                case TipoCampo.Tiempo:
                    view = this.context.LayoutInflater.Inflate(Resource.Layout.LL_DateTime, null);
                    TimePicker timePicker = view.FindViewById<TimePicker>(Resource.Id.timePickerDateTime);
                    timePicker.Visibility = ViewStates.Gone;
                    // A time-only row hides the date section and keeps only the clickable clock
                    // text.
                    LinearLayout linea = view.FindViewById<LinearLayout>(Resource.Id.linealayoutDateTimeFecha);
                    linea.Visibility = ViewStates.Gone;
                    break;
                case TipoCampo.Domicilio:
                    view = this.context.LayoutInflater.Inflate(Resource.Layout.LL_Domicilio, null);
                    break;
                case TipoCampo.Trazo:
                case TipoCampo.Lienzo:
                    view = this.context.LayoutInflater.Inflate(Resource.Layout.LL_Trazo, null);
                    break;
                case TipoCampo.Calculado:
                    view = this.context.LayoutInflater.Inflate(Resource.Layout.LL_Auto_Calc, null);
                    break;
                case TipoCampo.SeachWithButtonQR:
                    view = this.context.LayoutInflater.Inflate(Resource.Layout.LL_TextSearchWithQR, null);
                    break;
                case TipoCampo.Formato:
                    view = context.LayoutInflater.Inflate(Resource.Layout.LL_Format, null);
                    break;
                case TipoCampo.OCR:
                    view = context.LayoutInflater.Inflate(Resource.Layout.LL_OCR, null);
                    break;
                case TipoCampo.Slider:
                    view = context.LayoutInflater.Inflate(Resource.Layout.LL_Slider, null);
                    break;
                case TipoCampo.SearchWithFiltroCatalogo:
                    view = context.LayoutInflater.Inflate(Resource.Layout.LL_FiltradoCatalogo, null);
                    break;
            }

            // Every inflated layout is expected to contain checkBoxNA. It is hidden when the
            // element's NA flag is not set, but it is still bound later.
            CheckBox chkNA = view.FindViewById<CheckBox>(Resource.Id.checkBoxNA);
            if (!showNA)
                chkNA.Visibility = ViewStates.Gone;

            return view;
        }

        /// <summary>
        /// Fills a freshly created row from its DisplayElemento and attaches the handlers that keep
        /// the element in sync. Each case first restores the stored answer and then subscribes the
        /// change handlers. It sets the N/A checkbox last, so a stored N/A state runs its handler
        /// and disables the input.
        /// </summary>
        public void BindEventos(TipoCampo tipo, View v, VELRENIA.Clases.FormatoElemento f, DisplayElemento d, int position, bool readOnly)
        {
            switch (tipo)
            {
                case TipoCampo.Texto:
                case TipoCampo.TextoQR:
                case TipoCampo.TextoObli:
                case TipoCampo.TextoObliVacio:
                    {
                        TextView labelTexto = v.FindViewById<TextView>(Resource.Id.textViewTexto);
                        EditText edit = v.FindViewById<EditText>(Resource.Id.editTextText);
                        // The row index travels in the EditText's Tag. Both the text watcher and
                        // the N/A handler convert it back to find the element.
                        edit.Tag = position;
                        labelTexto.Text = items[position].Nombre;
                        // An answered element restores its text. An unanswered one starts empty,
                        // so stale text is never shown.
                        if (d.Contestada)
                        {
                            edit.Text = d.ObtenTexto;
                        }
                        else
                        {
                            edit.Text = string.Empty;
                        }

                        edit.Enabled = !readOnly;

                        // Every keystroke rewrites ObtenTexto and sets Contestada from whether the
                        // text is non-empty.
                        edit.AfterTextChanged += control_AfterTextChangedString;

                        CheckBox chkTexto = v.FindViewById<CheckBox>(Resource.Id.checkBoxNA);
                        // The checkbox holds the EditText rather than the index, so its handler
                        // can clear and disable the box and then read the index from it.
                        chkTexto.Tag = edit;

                        chkTexto.CheckedChange += chk_CheckedChangeString;
                        // Setting Checked after the subscription runs chk_CheckedChangeString
                        // whenever this changes the box's state. A stored N/A row is therefore
                        // re-cleared and disabled on every bind.
                        chkTexto.Checked = d.ChkEnable;
                    }
                    break;
                case TipoCampo.TextoVacio:
                    {
                        TextView labelTextoVacio = v.FindViewById<TextView>(Resource.Id.textViewTexto);
                        EditText editVacio = v.FindViewById<EditText>(Resource.Id.editTextText);
                        editVacio.Tag = position;
                        labelTextoVacio.Text = items[position].Nombre;
                        // An empty-allowed text counts as answered even when blank, so this row is
                        // marked answered before the text is shown.
                        d.Contestada = true;
                        editVacio.Text = d.ObtenTexto;

                        editVacio.Enabled = !readOnly;

                        editVacio.AfterTextChanged += control_AfterTextVacioChangedString;

                        CheckBox chkTextoVacio = v.FindViewById<CheckBox>(Resource.Id.checkBoxNA);
                        chkTextoVacio.Tag = editVacio;

                        chkTextoVacio.CheckedChange += chk_CheckedChangeStringVacio;
                        chkTextoVacio.Checked = d.ChkEnable;
                    }
                    break;
                case TipoCampo.BusquedaConFiltrado:
                    {
                        TextView labelQR = v.FindViewById<TextView>(Resource.Id.textViewTexto);
                        Button btnQR = v.FindViewById<Button>(Resource.Id.buttonTextoQR);
                        EditText controlQR = v.FindViewById<EditText>(Resource.Id.editTextTextQR);
                        // This row keeps its index in ContentDescription because Tag holds a
                        // CatalogoAutoRellenado. buscar_Click and chk_CheckedChangeAutoRellenado
                        // both parse the index from ContentDescription.
                        controlQR.ContentDescription = position.ToString();
                        controlQR.Tag = new CatalogoAutoRellenado();
                        btnQR.Tag = controlQR;

                        labelQR.Text = items[position].Nombre;
                        if (d.Contestada)
                        {
                            controlQR.Text = d.ObtenTexto;
                        }
                        else
                        {
                            controlQR.Text = string.Empty;
                        }

                        controlQR.Enabled = !readOnly;

                        controlQR.AfterTextChanged += control_AfterTextChangedAutoRellenado;

                        btnQR.Click += buscar_Click;

                        CheckBox chkQR = v.FindViewById<CheckBox>(Resource.Id.checkBoxNA);
                        chkQR.Tag = controlQR;

                        chkQR.CheckedChange += chk_CheckedChangeAutoRellenado;
                        chkQR.Checked = d.ChkEnable;

                    }
                    break;
                case TipoCampo.Decimal:
                case TipoCampo.DecimalObliVacio:
                    {
                        TextView labelNumero = v.FindViewById<TextView>(Resource.Id.textViewTexto);
                        EditText editNumber = v.FindViewById<EditText>(Resource.Id.editTextText);
                        // Limits the keyboard to digits with a decimal separator.
                        // TryConvertToDouble still parses the text in the watcher.
                        editNumber.InputType = Android.Text.InputTypes.ClassNumber | Android.Text.InputTypes.NumberFlagDecimal;
                        editNumber.Tag = position;
                        labelNumero.Text = items[position].Nombre;
                        // Only a positive stored value is shown. A stored 0 or a negative value
                        // comes back as an empty box.
                        if (d.Contestada && d.ObtenDouble > 0)
                        {
                            editNumber.Text = d.ObtenDouble.ToString();
                        }
                        else
                        {
                            editNumber.Text = string.Empty;
                        }
                        editNumber.Enabled = !readOnly;

                        editNumber.AfterTextChanged += control_AfterTextChangedDecimal;

                        CheckBox chkNumero = v.FindViewById<CheckBox>(Resource.Id.checkBoxNA);
                        chkNumero.Tag = editNumber;

                        chkNumero.CheckedChange += chk_CheckedChangeDecimal;
                        chkNumero.Checked = d.ChkEnable;
                    }
                    break;
                case TipoCampo.DecimalVacio:
                    {
                        TextView labelNumeroVacio = v.FindViewById<TextView>(Resource.Id.textViewTexto);
                        EditText editNumberVacio = v.FindViewById<EditText>(Resource.Id.editTextText);
                        editNumberVacio.InputType = Android.Text.InputTypes.ClassNumber | Android.Text.InputTypes.NumberFlagDecimal;
                        editNumberVacio.Hint = String.Empty;

                        editNumberVacio.Tag = position;
                        labelNumeroVacio.Text = items[position].Nombre;
                        if (d.Contestada && d.ObtenDouble > 0)
                        {
                            editNumberVacio.Text = d.ObtenDouble.ToString();
                        }
                        else
                        {
                            // An empty-allowed decimal with no positive value is stored as -1 and
                            // still marked answered. The -1 stands for a blank entry that counts
                            // as complete.
                            d.ObtenDouble = -1;
                            d.Contestada = true;
                            editNumberVacio.Text = string.Empty;
                        }
                        editNumberVacio.Enabled = !readOnly;

                        editNumberVacio.AfterTextChanged += control_AfterTextChangedDecimalVacio;


                        CheckBox chkNumeroVacio = v.FindViewById<CheckBox>(Resource.Id.checkBoxNA);
                        chkNumeroVacio.Tag = editNumberVacio;

                        // Shares the Decimal checkbox handler. Unchecking therefore marks this row
                        // unanswered and resets ObtenInt, and ObtenDouble is left as it was.
                        chkNumeroVacio.CheckedChange += chk_CheckedChangeDecimal;
                        chkNumeroVacio.Checked = d.ChkEnable;
                    }
                    break;
                case TipoCampo.Catalogo:
                    {
                        TextView labelCatalogo = v.FindViewById<TextView>(Resource.Id.textViewTexto);
                        Spinner editCatalogo = v.FindViewById<Spinner>(Resource.Id.editTextText);
                        editCatalogo.Tag = position;
                        labelCatalogo.Text = items[position].Nombre;

                        // The spinner lists f.GetCatalogos(). combo_ItemSelected indexes
                        // f.CatalogoElementos with the selected position, so both lists must have
                        // the same order and length.
                        var arrayAdapter = new ArrayAdapter<ItemFiltrado>(context, Android.Resource.Layout.SimpleSpinnerItem, f.GetCatalogos());

                        arrayAdapter.SetDropDownViewResource(Android.Resource.Layout.SimpleSpinnerDropDownItem);
                        editCatalogo.Adapter = arrayAdapter;


                        if (d.Contestada)
                        {
                            // Re-selects the stored catalogue item by type and id before
                            // ItemSelected is subscribed.
                            this.SetValorCatalogos(d.ValorCatalogo, d.FElemento, editCatalogo);
                        }

                        editCatalogo.ItemSelected += combo_ItemSelected;

                        CheckBox chkCatalogo = v.FindViewById<CheckBox>(Resource.Id.checkBoxNA);
                        chkCatalogo.Tag = editCatalogo;

                        chkCatalogo.CheckedChange += chk_CheckedChangeCatalogo;
                        chkCatalogo.Checked = d.ChkEnable;
                    }
                    break;
                case TipoCampo.SiNo:
                case TipoCampo.SiNoObli:
                    {
                        TextView labelSiNo = v.FindViewById<TextView>(Resource.Id.textViewTexto);
                        RadioGroup editSiNo = v.FindViewById<RadioGroup>(Resource.Id.editTextText);
                        RadioButton rad1 = v.FindViewById<RadioButton>(Resource.Id.radioButtonSI);
                        // The radio tags hold the values that control_CheckedChangeSiNo casts to
                        // ValorRespuesta. Yes carries 1 and No carries 0.
                        rad1.Tag = 1;
                        RadioButton rad0 = v.FindViewById<RadioButton>(Resource.Id.radioButtonNO);
                        rad0.Tag = 0;

                        editSiNo.Tag = position;
                        labelSiNo.Text = items[position].Nombre;
                        // An answered row shows its stored choice, where 1 is Yes and any other
                        // value is No. An unanswered row falls into one of the two branches below.
                        if (d.Contestada)
                        {
                            if (d.ObtenInt == 1)
                            {
                                editSiNo.Check(Resource.Id.radioButtonSI);
                            }
                            else
                            {
                                editSiNo.Check(Resource.Id.radioButtonNO);
                            }
                        }
                        else if (d.FElemento.FlagsFormatoElemento.HasFlag(FormatoElementoFlags.SeleccionarVacio))
                        {
                            d.Contestada = false;
                            d.ObtenInt = -1;
                            editSiNo.ClearCheck();
                        }
                        else
                        {
                            // Without that flag, an unanswered question is stored as an answered
                            // Yes (1). No radio button is checked here to show it.
                            d.Contestada = true;
                            d.ObtenInt = 1;
                        }

                        // The handler is subscribed after the initial Check calls, so restoring
                        // the display does not write back into the element.
                        editSiNo.CheckedChange += control_CheckedChangeSiNo;

                        CheckBox chkSiNo = v.FindViewById<CheckBox>(Resource.Id.checkBoxNA);
                        chkSiNo.Tag = editSiNo;

                        chkSiNo.CheckedChange += chk_CheckedChangeSiNo;
                        chkSiNo.Checked = d.ChkEnable;
                    }
                    break;
                case TipoCampo.Evidencia:
                    {
                        TextView labelEvidencia = v.FindViewById<TextView>(Resource.Id.textViewTexto);

                        labelEvidencia.Text = items[position].Nombre;

                        TextView textViewFotos = v.FindViewById<TextView>(Resource.Id.textViewFotos);
                        // Shows how many files are attached to this row, for example "Cantidad :
                        // 2" after two captures.
                        textViewFotos.Text = string.Format("Cantidad : {0}", items[position].Archivos.Count);

                        Button foto = v.FindViewById<Button>(Resource.Id.buttonViewPreguntasAdapterPhotographAddButtonToOpenCameraPreguntasAdapter);
                        // Each capture button keeps its evidence kind in Tag and its row index in
                        // ContentDescription. Evidencia_Click needs both values.
                        foto.Tag = (int)EvidenciaTipo.Fotografia;
                        foto.ContentDescription = position.ToString();
                        foto.Click += Evidencia_Click;

                        Button video = v.FindViewById<Button>(Resource.Id.buttonViewPreguntasAdapterCameraEvidencia);
                        video.Tag = (int)EvidenciaTipo.Video;
                        video.ContentDescription = position.ToString();
                        video.Click += Evidencia_Click;

                        Button audio = v.FindViewById<Button>(Resource.Id.buttonViewPreguntasAdapterMicrofonoEvidencia);
                        audio.Tag = (int)EvidenciaTipo.Audio;
                        audio.ContentDescription = position.ToString();
                        audio.Click += Evidencia_Click;

                        CheckBox chkEvidencia = v.FindViewById<CheckBox>(Resource.Id.checkBoxNA);
                        // The N/A box holds a group of the photo button, video button and counter,
                        // so it can disable them together.
                        chkEvidencia.Tag = new ControlesEvidencia(foto, video, textViewFotos);

                        chkEvidencia.CheckedChange += chk_CheckedChangeEvidencia;
                        chkEvidencia.Checked = d.ChkEnable;
                    }
                    break;
                case TipoCampo.Opciones:
                    {
                        TextView labelOpciones = v.FindViewById<TextView>(Resource.Id.textViewTexto);
                        var editOpciones = v.FindViewById<VELRENIA.Cuestionario.Views.MultiSpinnerView>(Resource.Id.editTextText);
                        editOpciones.Tag = position;
                        labelOpciones.Text = items[position].Nombre;

                        // Loads the catalogue with a placeholder prompt. The view also gets this
                        // adapter, and Multiple_Acept takes a row tag and the selected ids.
                        editOpciones.SetItems(f.GetCatalogos(), context.Resources.GetString(Resource.String.elige_una_opcion));
                        editOpciones.setAdapter(this);

                        if (d.Contestada)
                        {
                            editOpciones.SetCheckedItems(d.ValorCatalogoMultiple);
                        }

                        CheckBox chkOpciones = v.FindViewById<CheckBox>(Resource.Id.checkBoxNA);
                        chkOpciones.Tag = editOpciones;

                        chkOpciones.CheckedChange += chk_CheckedChangeOpcionMultiple;
                        chkOpciones.Checked = d.ChkEnable;
                    }
                    break;
                case TipoCampo.OpMultipleVacio:
                    {
                        TextView labelOpcionesVacio = v.FindViewById<TextView>(Resource.Id.textViewTexto);
                        var editOpcionesVacio = v.FindViewById<VELRENIA.Cuestionario.Views.MultiSpinnerView>(Resource.Id.editTextText);
                        editOpcionesVacio.Tag = position;
                        labelOpcionesVacio.Text = items[position].Nombre;

                        editOpcionesVacio.SetItems(f.GetCatalogos(), context.Resources.GetString(Resource.String.elige_una_opcion));
                        editOpcionesVacio.setAdapter(this);

                        if (d.Contestada)
                        {
                            editOpcionesVacio.SetCheckedItems(d.ValorCatalogoMultiple);
                        }

                        CheckBox chkOpcionesVacio = v.FindViewById<CheckBox>(Resource.Id.checkBoxNA);
                        chkOpcionesVacio.Tag = editOpcionesVacio;

                        chkOpcionesVacio.CheckedChange += chk_CheckedChangeOpcionMultipleVacio;
                        chkOpcionesVacio.Checked = d.ChkEnable;
                    }
                    break;
                case TipoCampo.Fecha:
                    {
                        TextView labelFecha = v.FindViewById<TextView>(Resource.Id.textViewTexto);
                        labelFecha.Text = items[position].Nombre;

                        DatePicker editFecha = v.FindViewById<DatePicker>(Resource.Id.datePickerDateTime);
                        editFecha.Tag = position;

                        CheckBox chkFecha = null;
                        if (d.Contestada)
                        {
                            DateTime d1 = d.ValorTiempo;

                            // Android's DatePicker months are zero-based. A stored month 3 is
                            // passed as 2, and the callback adds 1 back before storing.
                            editFecha.Init(d1.Year, d1.Month - 1, d1.Day, new VELRENIA.Cuestionario.Views.DateChangedListener((date, year, month, day) =>
                            {
                                int p = Convert.ToInt32(date.Tag);
                                this.items[p].Contestada = true;
                                DateTime temp = this.items[p].ValorTiempo;
                                // Only the date part changes here. Hour and minute come from the
                                // previous ValorTiempo, and seconds are zeroed.
                                this.items[p].ValorTiempo = new DateTime(year, month + 1, day, temp.Hour, temp.Minute, 0);
                            }));
                        }
                        else
                        {
                            // An unanswered date row shows today and stores today with the current
                            // hour and minute. The row counts as answered without any user action.
                            editFecha.Init(DateTime.Now.Year, DateTime.Now.Month - 1, DateTime.Now.Day, new VELRENIA.Cuestionario.Views.DateChangedListener((date, year, month, day) =>
                            {
                                int p = Convert.ToInt32(date.Tag);
                                this.items[p].Contestada = true;
                                DateTime temp = this.items[p].ValorTiempo;
                                this.items[p].ValorTiempo = new DateTime(year, month + 1, day, temp.Hour, temp.Minute, 0);
                            }));
                            d.Contestada = true;
                            d.ValorTiempo = new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day, DateTime.Now.Hour, DateTime.Now.Minute, 0);
                        }

                        chkFecha = v.FindViewById<CheckBox>(Resource.Id.checkBoxNA);
                        chkFecha.Tag = editFecha;

                        // Removing before adding keeps a single subscription even if the same
                        // checkbox instance is bound more than once.
                        chkFecha.CheckedChange -= chk_CheckedChangeFecha;
                        chkFecha.CheckedChange += chk_CheckedChangeFecha;
                        chkFecha.Checked = d.ChkEnable;
                    }
                    break;
                case TipoCampo.Tiempo:
                    {
                        TextView labelTiempo = v.FindViewById<TextView>(Resource.Id.textViewTexto);

                        labelTiempo.Text = items[position].Nombre;
                        TextView menossTiempo = v.FindViewById<TextView>(Resource.Id.textViewChoiseClockDateTime);

                        menossTiempo.Tag = position;
                        // The clock text cannot take focus or typing. A tap runs horaTxt_Click,
                        // which opens the activity's time dialog.
                        menossTiempo.Focusable = false;
                        menossTiempo.Clickable = true;

                        menossTiempo.Click -= this.horaTxt_Click;
                        menossTiempo.Click += this.horaTxt_Click;

                        CheckBox chkTiempo = null;
                        if (d.Contestada)
                        {
                            DateTime timeSpan = d.ValorTiempo;
                            Midazo.WMobile.Utils.ChangeTime(timeSpan, timeSpan.Hour, timeSpan.Minute, 0, 0);
                            // Formats the time on a 12-hour clock with an AM/PM designator. For
                            // example, 14:05 shows as 02:05 followed by the PM designator.
                            menossTiempo.Text = string.Format("{0:hh:mm tt}", timeSpan);
                        }
                        else
                        {
                            DateTime timeSpan = DateTime.Now;
                            // Text already in the view is parsed back in invariant culture. If
                            // parsing fails, the failure is logged and the current time is used
                            // instead.
                            if (!string.IsNullOrWhiteSpace(menossTiempo.Text))
                            {
                                try
                                {
                                    timeSpan = DateTime.ParseExact(menossTiempo.Text, "hh:mm tt", CultureInfo.InvariantCulture);
                                }
                                catch (System.Exception ex)
                                {

                                    Android.Util.Log.Error("Velrenia", "PreguntasAdapter.BindEventos horaTxt:{0} ex:{1}", menossTiempo.Text, ex);
                                }
                            }
                            else
                            {
                                menossTiempo.Text = string.Format("{0:hh:mm tt}", timeSpan);
                            }
                            d.Contestada = true;
                            // The stored value pairs today's date with the shown hour and minute,
                            // with seconds zeroed. The row then counts as answered.
                            d.ValorTiempo = new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day, timeSpan.Hour, timeSpan.Minute, 0);
                        }

                        chkTiempo = v.FindViewById<CheckBox>(Resource.Id.checkBoxNA);
                        chkTiempo.Tag = menossTiempo;

                        chkTiempo.CheckedChange -= chk_CheckedChangeTiempo;
                        chkTiempo.CheckedChange += chk_CheckedChangeTiempo;
                        chkTiempo.Checked = d.ChkEnable;
                    }
                    break;
                case TipoCampo.FechaHora:
                    {
                        TextView labelFechaHora = v.FindViewById<TextView>(Resource.Id.textViewTexto);

                        labelFechaHora.Text = items[position].Nombre;

                        TextView menossTiempoFechaHora = v.FindViewById<TextView>(Resource.Id.textViewChoiseClockDateTime);
                        menossTiempoFechaHora.Tag = position;
                        menossTiempoFechaHora.Focusable = false;
                        menossTiempoFechaHora.Clickable = true;

                        menossTiempoFechaHora.Click -= this.horaTxt_Click;
                        menossTiempoFechaHora.Click += this.horaTxt_Click;

                        DatePicker editFecha = v.FindViewById<DatePicker>(Resource.Id.datePickerDateTime);
                        editFecha.Tag = position;

                        CheckBox chkTiempo = null;

                        if (d.Contestada)
                        {
                            DateTime timeSpan = d.ValorTiempo;
                            Midazo.WMobile.Utils.ChangeTime(timeSpan, timeSpan.Hour, timeSpan.Minute, 0, 0);
                            menossTiempoFechaHora.Text = string.Format("{0:hh:mm tt}", timeSpan);

                            // Restores both halves of a date-time answer. The clock text gets the
                            // hour and the DatePicker gets the date, with the month shifted to
                            // zero-based.
                            editFecha.Init(timeSpan.Year, timeSpan.Month - 1, timeSpan.Day, new VELRENIA.Cuestionario.Views.DateChangedListener((date, year, month, day) =>
                            {
                                int p = Convert.ToInt32(date.Tag);
                                this.items[p].Contestada = true;
                                DateTime temp = this.items[p].ValorTiempo;
                                this.items[p].ValorTiempo = new DateTime(year, month + 1, day, temp.Hour, temp.Minute, 0);
                            }));
                        }
                        else
                        {
                            DateTime timeSpan = DateTime.Now;
                            if (!string.IsNullOrWhiteSpace(menossTiempoFechaHora.Text))
                            {
                                try
                                {
                                    timeSpan = DateTime.ParseExact(menossTiempoFechaHora.Text, "hh:mm tt", CultureInfo.InvariantCulture);
                                }
                                catch (System.Exception ex)
                                {
                                    Android.Util.Log.Error("PreguntasAdapter.BindEventos", "horaTxt:{0} ex:{1}", menossTiempoFechaHora.Text, ex);
                                }
                            }
                            else
                            {
                                menossTiempoFechaHora.Text = string.Format("{0:hh:mm tt}", timeSpan);
                            }

                            editFecha.Init(DateTime.Now.Year, DateTime.Now.Month - 1, DateTime.Now.Day, new VELRENIA.Cuestionario.Views.DateChangedListener((date, year, month, day) =>
                            {
                                int p = Convert.ToInt32(date.Tag);
                                this.items[p].Contestada = true;
                                DateTime temp = this.items[p].ValorTiempo;
                                this.items[p].ValorTiempo = new DateTime(year, month + 1, day, temp.Hour, temp.Minute, 0);
                            }));

                            // Stores today's date with the shown or current hour and minute.
                            // Unlike the Tiempo case, Contestada is left as it was.
                            d.ValorTiempo = new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day, timeSpan.Hour, timeSpan.Minute, 0);
                        }

                        chkTiempo = v.FindViewById<CheckBox>(Resource.Id.checkBoxNA);
                        // The N/A box holds both the clock text and the date picker so that
                        // chk_CheckedChangeFechaTiempo can toggle them together.
                        chkTiempo.Tag = new ControlesDateTime(menossTiempoFechaHora, editFecha);

                        chkTiempo.CheckedChange -= chk_CheckedChangeFechaTiempo;
                        chkTiempo.CheckedChange += chk_CheckedChangeFechaTiempo;
                        chkTiempo.Checked = d.ChkEnable;
                    }
                    break;
                case TipoCampo.Domicilio:
                    {
                        TextView labelDomicilio = v.FindViewById<TextView>(Resource.Id.textViewTexto);

                        labelDomicilio.Text = items[position].Nombre;

                        // The address row chains its tags. The checkbox holds the button, the
                        // button holds the text view, and the text view holds the row index.
                        TextView companyTextView = v.FindViewById<TextView>(Resource.Id.CompanyNameAddAddressTextView);
                        companyTextView.Tag = position;

                        Button botonDomicilio = v.FindViewById<Button>(Resource.Id.AddAddressbutton);

                        botonDomicilio.Tag = companyTextView;
                        if (d.Contestada)
                        {
                            companyTextView.Text = d.ObtenTexto;
                        }
                        // The button hands the text view and element to the activity's address
                        // editor through btn_domicilio_Click.
                        botonDomicilio.Click += new EventHandler(btn_domicilio_Click);
                        
                        CheckBox chkDomicilio = v.FindViewById<CheckBox>(Resource.Id.checkBoxNA);
                        chkDomicilio.Tag = botonDomicilio;

                        chkDomicilio.CheckedChange += chk_CheckedChangeDomicilio;
                        chkDomicilio.Checked = d.ChkEnable;
                    }
                    break;
                case TipoCampo.Trazo:
                case TipoCampo.Lienzo:
                    {
                        TextView labelTrazo = v.FindViewById<TextView>(Resource.Id.textViewTexto);

                        labelTrazo.Text = items[position].Nombre;

                        TextView textViewFotos = v.FindViewById<TextView>(Resource.Id.textViewFotos);
                        textViewFotos.Text = string.Format("Cantidad : {0}", items[position].Archivos.Count);

                        Button foto = v.FindViewById<Button>(Resource.Id.AddAddressbutton);
                        // The drawing button keeps the row index. btn_lienzo_Click stores it in
                        // ControlEvidencia so the drawn file is added to this row.
                        foto.Tag = position;

                        foto.Click += new EventHandler(btn_lienzo_Click);

                        CheckBox chkTrazo = v.FindViewById<CheckBox>(Resource.Id.checkBoxNA);
                        chkTrazo.Tag = foto;

                        chkTrazo.CheckedChange += chk_CheckedChangeTrazo;
                        chkTrazo.Checked = d.ChkEnable;
                    }
                    break;
                case TipoCampo.Calculado:
                    {
                        TextView labelCalc = v.FindViewById<TextView>(Resource.Id.textViewTexto);
                        EditText editCalc = v.FindViewById<EditText>(Resource.Id.editTextText);
                        editCalc.Tag = position;

                        labelCalc.Text = items[position].Nombre;
                        // Like the decimal rows, a calculated value shows only when it is
                        // positive.
                        if (d.Contestada && d.ObtenDouble > 0)
                        {
                            editCalc.Text = d.ObtenDouble.ToString();
                        }
                        else
                        {
                            editCalc.Text = string.Empty;
                        }

                        // A calculated field is never typed in. Its value comes only from the
                        // Calcular button's btn_Auto_Calc.
                        editCalc.Enabled = false;

                        Button btnCalc = v.FindViewById<Button>(Resource.Id.buttonAutoCalc);
                        btnCalc.Tag = editCalc;

                        btnCalc.Click += btn_Auto_Calc;
                    }
                    break;
                case TipoCampo.SeachWithButtonQR:
                    {
                        TextView labelTextoQR = v.FindViewById<TextView>(Resource.Id.textViewTexto);
                        EditText editQR = v.FindViewById<EditText>(Resource.Id.editTextText);
                        editQR.Tag = position;

                        labelTextoQR.Text = items[position].Nombre;

                        Button btnScanQR = v.FindViewById<Button>(Resource.Id.buttonScanQR);

                        if (d.Contestada)
                        {
                            editQR.Text = d.ObtenTexto;
                        }
                        else
                        {
                            editQR.Text = string.Empty;
                        }

                        editQR.Enabled = !readOnly;

                        editQR.AfterTextChanged += control_AfterTextChangedString;

                        // The scan runs asynchronously. When it finishes, its result is written
                        // into this row's EditText.
                        btnScanQR.Click += async delegate
                        {
                            this.scanner.UseCustomOverlay = false;
                            this.scanner.TopText = "Mantener la camara firme y unos 15cm alejado del código";
                            this.scanner.BottomText = "Un momento se tomará el código automaticamente!";

                            var result = await this.scanner.Scan();


                            // Writing into the EditText triggers control_AfterTextChangedString,
                            // which stores the scanned text and marks the row answered.
                            this.HandleScanResult(result, editQR);
                        };

                        CheckBox chkQR = v.FindViewById<CheckBox>(Resource.Id.checkBoxNA);
                        chkQR.Tag = editQR;

                        chkQR.CheckedChange += chk_CheckedChangeString;
                        chkQR.Checked = d.ChkEnable;
                    }
                    break;
                case TipoCampo.Formato:
                    {
                        TextView labelFormat = v.FindViewById<TextView>(Resource.Id.textViewTexto);
                        Button buttonOpenFormat = v.FindViewById<Button>(Resource.Id.buttonOpenFormat);
                        // The open-format button carries the whole element, because
                        // formatOpen_Click needs its assigned format id and its element id.
                        buttonOpenFormat.Tag = items[position];

                        labelFormat.Text = items[position].Nombre;

                        buttonOpenFormat.Enabled = !readOnly;

                        buttonOpenFormat.Click += formatOpen_Click;

                        TextView textCountFormats = v.FindViewById<TextView>(Resource.Id.textViewFotos);
                        textCountFormats.Text = string.Format("Cantidad : {0}", items[position].CantidadFormatos);

                        CheckBox chkFormat = v.FindViewById<CheckBox>(Resource.Id.checkBoxNA);
                        chkFormat.Tag = buttonOpenFormat;
                        // Only the stored N/A state is shown here. This row attaches no
                        // CheckedChange handler.
                        chkFormat.Checked = d.ChkEnable;
                    }
                    break;
                case TipoCampo.OCR:
                    {
                        TextView OCRLabel = v.FindViewById<TextView>(Resource.Id.textViewTexto);
                        EditText OCRText = v.FindViewById<EditText>(Resource.Id.editTextText);

                        Button capture_image_button = v.FindViewById<Button>(Resource.Id.buttonCaptureImage);
                        // The capture button keeps the element in Tag and the row index in
                        // ContentDescription. Two Click handlers run on it: ocr_Click starts the
                        // camera, and the lambda below records the EditText.
                        capture_image_button.Tag = items[position];
                        capture_image_button.ContentDescription = position.ToString();
                        capture_image_button.Click += ocr_Click;

                        OCRText.Tag = position;
                        // Remembers which OCR box started the capture, so that SetOCRText knows
                        // where to write the recognised text.
                        capture_image_button.Click += (s, e) => this.OCREditText = OCRText;
                        OCRLabel.Text = items[position].Nombre;
                        if (d.Contestada)
                        {
                            OCRText.Text = d.ObtenTexto;
                        }
                        else
                        {
                            OCRText.Text = string.Empty;
                        }

                        OCRText.Enabled = !readOnly;

                        OCRText.AfterTextChanged += control_AfterTextChangedOCRString;

                        CheckBox chkTexto = v.FindViewById<CheckBox>(Resource.Id.checkBoxNA);
                        chkTexto.Tag = OCRText;

                        chkTexto.CheckedChange += chk_CheckedChangeString;
                        chkTexto.Checked = d.ChkEnable;
                    }
                    break;
                case TipoCampo.Slider:
                    {
                        int minimumValue = 0;
                        int maximumValue = 0;
                        int scaleFactor = 0;
                        TextView labelSeekBar = v.FindViewById<TextView>(Resource.Id.textViewTexto);
                        TextView maximumLimit = v.FindViewById<TextView>(Resource.Id.sliderLimitMax);
                        TextView minimumLimit = v.FindViewById<TextView>(Resource.Id.sliderLimitMin);
                        TextView seekBarCounter = v.FindViewById<TextView>(Resource.Id.sliderCounter);
                        SeekBar seekBar = v.FindViewById<SeekBar>(Resource.Id.seekbarSlider);

                        seekBarCounter.Tag = position;
                        seekBar.Tag = seekBarCounter;
                        // The slider's step, taken from Filtrado, is kept in ContentDescription.
                        // The fallback path below sets it to 1.
                        seekBar.ContentDescription = items[position].FElemento.Filtrado.ToString();
                        labelSeekBar.Text = items[position].Nombre;

                        try
                        {
                            maximumLimit.Text = items[position].FElemento.ValorMinimo;

                            minimumValue = int.Parse(items[position].FElemento.ValorMinimo);
                            maximumValue = int.Parse(items[position].FElemento.ValorMaximo);
                            scaleFactor = items[position].FElemento.Filtrado;
                            // Each slider unit is one step. For example, min 10, max 55 and step
                            // 10 give Max = ceil(45 / 10) = 5.
                            int temporal = (int)Math.Ceiling((double)(maximumValue - minimumValue) / (double)scaleFactor);

                            seekBar.Max = temporal;
                            minimumLimit.Text = items[position].FElemento.ValorMaximo;

                        }
                        catch (Exception)
                        {
                            // If the limits are not integers, the slider falls back to 0..100 with
                            // step 1, the same fallback control_ProgressChanged uses.
                            seekBar.ContentDescription = (1).ToString();

                            seekBar.Max = 100;
                            seekBarCounter.Text = (0).ToString();
                            maximumLimit.Text = (0).ToString();
                            minimumLimit.Text = (100).ToString();
                        }

                        if (d.Contestada)
                        {
                            int temporalDouble = 0;
                            if (d.ObtenTexto != null)
                                temporalDouble = int.Parse(d.ObtenTexto);
                            if (temporalDouble < minimumValue)
                            {
                                // A stored value below the minimum resets the progress to 0 and
                                // rewrites the answer as the minimum itself.
                                int progressValue = (int)Math.Ceiling((double)(minimumValue - minimumValue) / (double)scaleFactor);

                                seekBar.Progress = progressValue;
                                this.items[position].ObtenTexto = minimumValue.ToString();
                                seekBarCounter.Text = d.ObtenTexto;
                            }
                            else
                            {
                                // Maps the stored value back to steps. With min 10 and step 10, an
                                // answer of 37 gives progress ceil(27 / 10) = 3, and the counter
                                // still shows "37".
                                int progressValue = (int)Math.Ceiling((double)(temporalDouble - minimumValue) / (double)scaleFactor);

                                seekBar.Progress = progressValue;
                                seekBarCounter.Text = d.ObtenTexto;
                            }
                        }
                        else
                        {
                            seekBar.Progress = 0;
                        }
                        seekBar.Enabled = !readOnly;

                        // Subscribed after the initial Progress is set, so the bind itself does
                        // not overwrite the stored text.
                        seekBar.ProgressChanged += control_ProgressChanged;

                        CheckBox chkSeekBar = v.FindViewById<CheckBox>(Resource.Id.checkBoxNA);
                        chkSeekBar.Tag = seekBar;

                        chkSeekBar.CheckedChange += chk_CheckedChangeSlider;
                        chkSeekBar.Checked = d.ChkEnable;
                    }
                    break;
                case TipoCampo.SearchWithFiltroCatalogo:
                    {
                        TextView labelTextoBusqueda = v.FindViewById<TextView>(Resource.Id.textViewTexto);
                        EditText editBusqueda = v.FindViewById<EditText>(Resource.Id.editTextText);
                        labelTextoBusqueda.Text = items[position].Nombre;
                        // This row stores the element itself in the EditText's Tag.
                        // btnFiltrado_Click and chk_CheckedFiltradoCatalogo read the element
                        // directly instead of using an index.
                        editBusqueda.Tag = items[position];

                        Button btnBuscarFiltrado = v.FindViewById<Button>(Resource.Id.buttonSearchFiltrado);
                        btnBuscarFiltrado.Click += btnFiltrado_Click;
                        btnBuscarFiltrado.Tag = editBusqueda;

                        if (d.Contestada)
                        {
                            editBusqueda.Text = d.ObtenTexto;
                        }
                        else
                        {
                            editBusqueda.Text = string.Empty;
                        }
                        editBusqueda.Enabled = !readOnly;

                        CheckBox chkTextoBusqueda = v.FindViewById<CheckBox>(Resource.Id.checkBoxNA);
                        chkTextoBusqueda.Tag = editBusqueda;

                        chkTextoBusqueda.CheckedChange += chk_CheckedFiltradoCatalogo;
                        chkTextoBusqueda.Checked = d.ChkEnable;
                    }
                    break;
            }

            // The row root is tagged with its index and its field type name, independently of the
            // per-control tags.
            v.Tag = position;
            v.ContentDescription = f.TipoCampo.ToString();
        }

        #region EventosFormatoyEvidencia

        /// <summary>
        /// Searches the element's catalogue for the typed keyword and lets the user pick one match
        /// from a dialog. The pick becomes the element's single catalogue value and its text
        /// answer.
        /// </summary>
        private void btnFiltrado_Click(object sender, EventArgs e)
        {
            try
            {
                // Closes the soft keyboard before the dialog opens. Any failure to do so is
                // ignored.
                var imm = (InputMethodManager)context.GetSystemService(Context.InputMethodService);
                imm.HideSoftInputFromWindow(((View)sender).WindowToken, 0);
            }
            catch (Exception)
            {
            }

            Button senderButton = sender as Button;
            EditText control = senderButton.Tag as EditText;

            string keyWord = control.Text;
            DisplayElemento selected = control.Tag as DisplayElemento;
            List<FiltroCatalogoResultado> responsesOptions = new List<FiltroCatalogoResultado>();

            var manager = new Data.Managers.CatalogoElementosManager(Midazo.Mobile.Business.ConnectionStringManager.GetConnectionString());
            // The manager fills responsesOptions through the ref parameter with matches for this
            // keyword and element id.
            manager.FiltrarCatalogo(keyWord, selected.FElemento.Id, ref responsesOptions);
            if (responsesOptions.Count() > 0)
            {
                List<string> objs = responsesOptions.Select(z => z.NombreTexto).ToList();
                Android.App.AlertDialog.Builder builder = new Android.App.AlertDialog.Builder(context);
                // args.Which indexes responsesOptions directly, because the dialog lists the names
                // in the same order.
                builder.SetItems(objs.ToArray(), (object obj, DialogClickEventArgs args) =>
                {
                    selected.Contestada = true;
                    selected.ObtenTexto = responsesOptions[args.Which].NombreTexto;
                    ItemFiltrado item = new ItemFiltrado()
                    {
                        Id = responsesOptions[args.Which].IdCatalogoElemento,
                        IdFiltro = -1,
                        IdTipoCatElemento = 1,
                        Data = responsesOptions[args.Which].NombreTexto
                    };
                    // The chosen match replaces any earlier catalogue value, so the element holds
                    // exactly one item.
                    selected.ValorCatalogo = new List<IItemFiltrado>() { item };
                    control.Text = responsesOptions[args.Which].NombreTexto;
                    // The chosen catalogue id is also kept on the EditText in ContentDescription.
                    control.ContentDescription = responsesOptions[args.Which].IdCatalogoElemento.ToString();
                });
                Android.App.AlertDialog alert = builder.Create();
                alert.Show();
            }
            else
            {
                // With no match, the answer is left untouched and a short toast is shown.
                Toast.MakeText(this.context, "No se encontraron opciones.", ToastLength.Short).Show();
            }
        }

        /// <summary>
        /// Starts photo, video or audio capture into a new GUID-named file under
        /// Downloads/VELRENIA_ARCHIVOS/VELRENIA_PICTURES. The target URI is kept in
        /// DataStore.Instance.PictureFileUri for the activity's result handling, and the row index
        /// is kept in ControlEvidencia.
        /// </summary>
        private void Evidencia_Click(object sender, EventArgs e)
        {
            View senderButton = sender as Button;

            // In this handler the button Tag holds the EvidenciaTipo value, not a row index. The
            // row index comes from ContentDescription.
            int position = Convert.ToInt32(senderButton.Tag);
            ControlEvidencia = Convert.ToInt32(senderButton.ContentDescription);

            var dir = new File(Android.OS.Environment.GetExternalStoragePublicDirectory(Android.OS.Environment.DirectoryDownloads), "VELRENIA_ARCHIVOS/VELRENIA_PICTURES").AbsolutePath.ToString();
            // Creating an existing directory does nothing, so this step is safe on every click.
            System.IO.Directory.CreateDirectory(dir);

            EvidenciaTipo value = (EvidenciaTipo)position;

            switch (value)
            {
                case EvidenciaTipo.Fotografia:
                    var intent = new Intent(MediaStore.ActionImageCapture);

                    if ((int)Build.VERSION.SdkInt >= 24)
                    {
                        var file = new File(dir, Guid.NewGuid().ToString() + ".png");

#pragma warning disable CS0618 // Type or member is obsolete
                        var uri = global::Android.Support.V4.Content.FileProvider.GetUriForFile(context, AUTHORITY, file);
#pragma warning restore CS0618 // Type or member is obsolete
                        DataStore.Instance.PictureFileUri = uri;

                        intent.PutExtra(MediaStore.ExtraOutput, DataStore.Instance.PictureFileUri);
                        try
                        {
                            // A failing start, for example when no camera app is present, is only
                            // logged. ControlEvidencia then stays set to this row.
                            context.StartActivityForResult(intent, TakePictureRequestCode);
                        }
                        catch (Exception ex)
                        {
                            Android.Util.Log.Error("Camara", ex.Message);
                        }
                    }
                    else
                    {
                        // Older devices accept a plain file URI as the camera output.
                        File file = new File(dir, Guid.NewGuid().ToString() + ".png");
                        DataStore.Instance.PictureFileUri = Android.Net.Uri.FromFile(file);
                        intent.PutExtra(MediaStore.ExtraOutput, DataStore.Instance.PictureFileUri);
                        context.StartActivityForResult(intent, TakePictureRequestCode);
                    }
                    break;
                case EvidenciaTipo.Video:
                    // Video and audio are recorded inside the app through OpenEvidencia with an
                    // absolute path. The URI is still stored, for whatever reads PictureFileUri
                    // afterwards.
                    var file1 = new File(dir, Guid.NewGuid().ToString() + ".mp4");
                    DataStore.Instance.PictureFileUri = Android.Net.Uri.FromFile(file1);
                    this.context.OpenEvidencia(EvidenciaTipo.Video, file1.AbsolutePath.ToString());
                    break;
                case EvidenciaTipo.Audio:
                    var file2 = new File(dir, Guid.NewGuid().ToString() + ".3gpp");
                    DataStore.Instance.PictureFileUri = Android.Net.Uri.FromFile(file2);
                    this.context.OpenEvidencia(EvidenciaTipo.Audio, file2.AbsolutePath.ToString());
                    break;
            }
        }

        /// <summary>
        /// Attaches a captured file to the row recorded in ControlEvidencia, marks that row
        /// answered and clears the marker. A null file changes nothing. A non-null file needs a
        /// preceding capture click, because with ControlEvidencia at -1 the index throws.
        /// </summary>
        public void AddArchivos(RegistroArchivo archivo)
        {
            if (archivo != null)
            {
                this.items[this.ControlEvidencia].Archivos.Add(archivo);
                this.items[this.ControlEvidencia].Contestada = true;
                this.ControlEvidencia = -1;

                // Rebuilds every row, so the evidence counter shows the new file count.
                this.NotifyDataSetChanged();
            }
        }

        /// <summary>
        /// Stores a multi-select result for the row whose index arrives as a string tag. The
        /// selected id list is assigned by reference, not copied.
        /// </summary>
        public void Multiple_Acept(bool isContestado, string tag, List<int> selected)
        {
            int position = Convert.ToInt32(tag);
            this.items[position].Contestada = isContestado;
            this.items[position].ValorCatalogoMultiple = selected;
        }

        private void control1_TimeChanged(object sender, TimePicker.TimeChangedEventArgs e)
        {
            var senderTimePicker = sender as TimePicker;

            var position = Convert.ToInt32(senderTimePicker.Tag);
            this.items[position].Contestada = true;
            var temp = this.items[position].ValorTiempo;
            this.items[position].ValorTiempo = new DateTime(temp.Year, temp.Month, temp.Day, e.HourOfDay, e.Minute, 0);
        }

        /// <summary>
        /// Opens the address editor for this row. The row index is read from the text view that the
        /// button holds.
        /// </summary>
        void btn_domicilio_Click(object sender, EventArgs e)
        {
            Button contextButton = sender as Button;
            TextView textViewContext = contextButton.Tag as TextView;
            var position = Convert.ToInt32(textViewContext.Tag);
            context.OpenDomicilio(textViewContext, items[position]);
        }

        /// <summary>
        /// Records the row in ControlEvidencia before opening the drawing screen, so that
        /// AddArchivos can attach the drawn file to this row.
        /// </summary>
        void btn_lienzo_Click(object sender, EventArgs e)
        {
            Button contextButton = sender as Button;

            int position = Convert.ToInt32(contextButton.Tag);
            ControlEvidencia = position;
            context.OpenLienzo(context);
        }

        /// <summary>
        /// Evaluates the element's auto-calculation expression against the record's answers and the
        /// current format's active elements. It stores the number as the answer and shows it in the
        /// disabled box.
        /// </summary>
        void btn_Auto_Calc(object sender, EventArgs e)
        {
            Button calc = sender as Button;
            EditText editAuto_Calc = calc.Tag as EditText;

            int position = Convert.ToInt32(editAuto_Calc.Tag);

            DisplayElemento de = items[position];
            VELRENIA.Clases.FormatoElemento fActual = de.FElemento;
            string expresion = fActual.ExpresionAutocalculado;

            // Without an expression, nothing is stored or shown.
            if (String.IsNullOrEmpty(expresion))
                return;

            VELRENIA.Clases.Formato formatoActual = DataStore.Instance.CurrentFormato;

            Parser parser = new Parser(expresion);
            // Only the ids of active elements are passed to the parser, together with every answer
            // in the record.
            List<VELRENIA.Clases.FormatoElemento> elemntosActivos = formatoActual.GetElementosActivos();
            List<int> listIdElementos = elemntosActivos.Select(z => z.Id).ToList();

            parser.SetRespuestas(context.registro.Elementos);
            parser.SetItemsActivos(listIdElementos);
            parser.FormatoActual = formatoActual;
            parser.Parse();
            if (parser.IsSuccessful)
            {
                // A successful parse stores the result as an answered value. After a rebind, a
                // result of 0 or less shows an empty box, because the bind shows only positive
                // values.
                de.Contestada = true;
                de.ObtenDouble = parser.Resultado;

                Android.Util.Log.Info("PARSE", string.Format("Evaluar {0} Resultado {1}", expresion, de.ObtenDouble));
            }
            else
            {
                // A failed parse leaves the row unanswered with the value converted from "0".
                de.Contestada = false;
                de.ObtenDouble = Midazo.WMobile.Utils.TryConvertToDouble("0");
            }

            editAuto_Calc.Text = de.ObtenDouble.ToString();
        }

        /// <summary>
        /// Copies a non-empty scan result into the EditText. A null or empty result, such as a
        /// cancelled scan, clears the box instead.
        /// </summary>
        private void HandleScanResult(ZXing.Result result, EditText control)
        {
            string msg = "";

            if (result != null && !string.IsNullOrEmpty(result.Text))
            {
                msg = "Found Barcode: " + result.Text;
                control.Text = result.Text;
            }
            else
            {
                msg = "Scanning Canceled!";
                control.Text = string.Empty;
            }
        }

        /// <summary>
        /// Opens the sub-format assigned to this element. It passes the format id and the parent
        /// element id.
        /// </summary>
        private void formatOpen_Click(object sender, EventArgs e)
        {
            Button senderButton = sender as Button;
            DisplayElemento element = senderButton.Tag as DisplayElemento;

            this.context.OpenNewFormat(element.FElemento.IdFormatoAsignado, element.FElemento.Id);
        }

        void control_AfterTextChangedAutoRellenado(object sender, Android.Text.AfterTextChangedEventArgs e)
        {
        }

        /// <summary>
        /// Opens the activity's auto-fill search for this row. The row index is parsed from the
        /// EditText's ContentDescription.
        /// </summary>
        void buscar_Click(object sender, EventArgs e)
        {
            Button senderButton = sender as Button;
            EditText control = senderButton.Tag as EditText;

            int position = Convert.ToInt32(control.ContentDescription);
            context.OpenAutoRellenado(control, items[position]);
        }
        #endregion

        /// <summary>
        /// Stores the OCR box text as the answer. It counts as answered only when non-empty, and
        /// text written by SetOCRText also passes through here.
        /// </summary>
        void control_AfterTextChangedOCRString(object sender, Android.Text.AfterTextChangedEventArgs e)
        {
            EditText senderTextBox = sender as EditText;

            int position = Convert.ToInt32(senderTextBox.Tag.ToString());
            if (senderTextBox.Text.Length > 0)
            {
                this.items[position].Contestada = true;
            }
            else
            {
                this.items[position].Contestada = false;
            }
            this.items[position].ObtenTexto = senderTextBox.Text;
        }

        /// <summary>
        /// Starts a camera capture whose image is meant for text recognition. It records the row in
        /// ControlEvidencia and stores the output URI in DataStore.Instance.PictureFileUri.
        /// </summary>
        void ocr_Click(object sender, EventArgs e)
        {
            View senderButton = sender as Button;

            this.ControlEvidencia = Convert.ToInt32(senderButton.ContentDescription);
            // Existing files are dropped first, so the row keeps only the latest OCR image.
            this.items[this.ControlEvidencia].Archivos.Clear();

            var dir = new File(Android.OS.Environment.GetExternalStoragePublicDirectory(Android.OS.Environment.DirectoryDownloads), "VELRENIA_ARCHIVOS/VELRENIA_PICTURES").AbsolutePath.ToString();
            System.IO.Directory.CreateDirectory(dir);
            var intent = new Intent(MediaStore.ActionImageCapture);

            var file = new File(dir, Guid.NewGuid().ToString() + ".png");
            // The same URI choice as Evidencia_Click. A FileProvider URI is used on API 24 and
            // later, and a file URI before that.
            if ((int)Build.VERSION.SdkInt >= 24)
            {
#pragma warning disable CS0618 // Type or member is obsolete
                DataStore.Instance.PictureFileUri = global::Android.Support.V4.Content.FileProvider.GetUriForFile(context, AUTHORITY, file);
#pragma warning restore CS0618 // Type or member is obsolete
            }
            else
            {
                DataStore.Instance.PictureFileUri = Android.Net.Uri.FromFile(file);
            }

            intent.PutExtra(MediaStore.ExtraOutput, DataStore.Instance.PictureFileUri);

            context.StartActivityForResult(intent, TakePictureOCRRequestCode);
        }

        /// <summary>
        /// Attaches the OCR image to the pending row and clears ControlEvidencia. Contestada is set
        /// to false, because the answer is the recognised text that SetOCRText provides, not the
        /// image.
        /// </summary>
        public void AddArchivosOCR(RegistroArchivo archivo)
        {
            if (archivo != null)
            {
                this.items[this.ControlEvidencia].Archivos.Add(archivo);
                this.items[this.ControlEvidencia].Contestada = false;
                this.ControlEvidencia = -1;

                this.NotifyDataSetChanged();
            }
        }

        /// <summary>
        /// Requires a prior OCR capture click, because OCREditText is null until then. Setting Text
        /// runs the OCR text watcher, which stores ObtenTexto before NotifyDataSetChanged rebuilds
        /// the rows from items.
        /// </summary>
        public void SetOCRText(string ocrResult)
        {
            this.OCREditText.Text = ocrResult;
            this.NotifyDataSetChanged();
        }

        /// <summary>
        /// Turns slider steps back into a value and stores it as the text answer. Any movement
        /// marks the row answered.
        /// </summary>
        private void control_ProgressChanged(object sender, SeekBar.ProgressChangedEventArgs e)
        {
            SeekBar seekBar = sender as SeekBar;
            TextView counter = (TextView)seekBar.Tag;
            int position = (int)counter.Tag;

            DisplayElemento d = items[position];
            int scaleFactor = d.FElemento.Filtrado;
            // The limits are parsed again on every change; non-integer limits use the same
            // 0..100 range and step 1 as the bind fallback.
            int minimum_value;
            int maximun;
            if (!int.TryParse(d.FElemento.ValorMinimo, out minimum_value) || !int.TryParse(d.FElemento.ValorMaximo, out maximun))
            {
                minimum_value = 0;
                maximun = 100;
                scaleFactor = 1;
            }

            int temporal = e.Progress;
            // value = steps × step + minimum. For example, progress 3 with step 10 and min 10
            // gives 40.
            int temporal1 = (temporal * scaleFactor) + minimum_value;

            // The last step can overshoot. With min 10, max 55 and step 10, progress 5 gives 60,
            // and the counter is clamped to 55.
            if (temporal1 > maximun)
            {
                counter.Text = maximun.ToString();
            }
            else
            {
                counter.Text = temporal1.ToString();
            }
            items[position].Contestada = true;
            items[position].ObtenTexto = counter.Text;

            seekBar.Progress = temporal;

        }

        private void control_AfterTextChangedFiltroCatalogo(object sender, Android.Text.AfterTextChangedEventArgs e)
        {
            EditText senderButton = sender as EditText;
            DisplayElemento elemento = senderButton.Tag as DisplayElemento;
            elemento.ValorCatalogo = new List<IItemFiltrado>();
            elemento.ObtenTexto = string.Empty;
        }

        #endregion

        #region CheckBoxesEvents

        /// <summary>
        /// Opens the activity's time dialog (QuestionActivity.ID_DIALOG_HORA) for this row. The text view and element are
        /// handed over first so the dialog's callback knows where to write.
        /// </summary>
        void horaTxt_Click(object sender, EventArgs e)
        {
            // The clock text view keeps the row index in its Tag, which is unboxed here as an int.
            var senderTextView = sender as TextView;
            var position = (int)senderTextView.Tag;
            Bundle dialogData = new Bundle();
            var diaplayElemento = items[position];
            dialogData.PutInt("Position", position);

            // The activity's dialog callback writes the picked time into these two references.
            // They must be set before the dialog is shown.
            context.currentTextHora = senderTextView;
            context.currentDisplayElemento = diaplayElemento;


            this.context.ShowDialog(QuestionActivity.ID_DIALOG_HORA, dialogData);
            // Moves the dialog's picker to the element's stored hour and minute instead of its
            // previous value.
            context.timePickerDialog.UpdateTime(diaplayElemento.ValorTiempo.Hour, diaplayElemento.ValorTiempo.Minute);
        }

        /// <summary>
        /// N/A toggle for text-like rows. Checked clears and locks the box and counts the row as
        /// answered. Unchecked clears and unlocks it and counts the row as unanswered, so the user
        /// must type again.
        /// </summary>
        private void chk_CheckedChangeString(object sender, CompoundButton.CheckedChangeEventArgs e)
        {
            CheckBox senderCheck = sender as CheckBox;
            EditText control = senderCheck.Tag as EditText;

            int position = Convert.ToInt32(control.Tag);
            if (e.IsChecked)
            {
                control.Text = string.Empty;
                control.Enabled = false;
                this.items[position].Contestada = true;
            }
            else
            {
                control.Text = string.Empty;
                control.Enabled = true;
                this.items[position].Contestada = false;
            }
            // The stored text is cleared in both directions, so an earlier answer never survives a
            // toggle.
            this.items[position].ObtenTexto = string.Empty;

            items[position].ChkEnable = e.IsChecked;
        }

        /// <summary>
        /// Like chk_CheckedChangeString, but an empty-allowed text stays answered whether N/A is
        /// checked or not.
        /// </summary>
        private void chk_CheckedChangeStringVacio(object sender, CompoundButton.CheckedChangeEventArgs e)
        {
            CheckBox senderCheck = sender as CheckBox;
            EditText control = senderCheck.Tag as EditText;

            int position = Convert.ToInt32(control.Tag);
            if (e.IsChecked)
            {
                control.Text = string.Empty;
                control.Enabled = false;
                this.items[position].Contestada = true;
            }
            else
            {
                control.Text = string.Empty;
                control.Enabled = true;
                this.items[position].Contestada = true;
            }
            this.items[position].ObtenTexto = string.Empty;
            items[position].ChkEnable = e.IsChecked;
        }

        /// <summary>
        /// N/A toggle for decimal rows. It clears and locks or unlocks the box and counts the row
        /// as answered only while N/A is checked. It resets ObtenInt to 0 and leaves ObtenDouble
        /// unchanged.
        /// </summary>
        private void chk_CheckedChangeDecimal(object sender, CompoundButton.CheckedChangeEventArgs e)
        {
            CheckBox senderCheck = sender as CheckBox;
            EditText control = senderCheck.Tag as EditText;

            int position = Convert.ToInt32(control.Tag);
            if (e.IsChecked)
            {
                control.Text = string.Empty;
                control.Enabled = false;
                this.items[position].Contestada = true;
            }
            else
            {
                control.Text = string.Empty;
                control.Enabled = true;
                this.items[position].Contestada = false;
            }
            this.items[position].ObtenInt = 0;
            items[position].ChkEnable = e.IsChecked;
        }

        private void chk_CheckedChangeDecimalVacio(object sender, CompoundButton.CheckedChangeEventArgs e)
        {
            CheckBox senderCheck = sender as CheckBox;
            EditText control = senderCheck.Tag as EditText;

            int position = Convert.ToInt32(control.Tag);
            if (e.IsChecked)
            {
                control.Text = string.Empty;
                control.Enabled = false;
                this.items[position].Contestada = true;
                this.items[position].ObtenDouble = 0;
            }
            else
            {
                control.Text = string.Empty;
                control.Enabled = true;
                this.items[position].Contestada = true;
                this.items[position].ObtenDouble = -1;
            }
            this.items[position].ObtenInt = 0;
            items[position].ChkEnable = e.IsChecked;
        }

        /// <summary>
        /// N/A toggle for single catalogue rows. It moves the spinner back to the first entry and
        /// empties ValorCatalogo in both directions. The row counts as answered only while N/A is
        /// checked.
        /// </summary>
        private void chk_CheckedChangeCatalogo(object sender, CompoundButton.CheckedChangeEventArgs e)
        {
            CheckBox senderCheck = sender as CheckBox;
            Spinner control = senderCheck.Tag as Spinner;

            int position = Convert.ToInt32(control.Tag);
            if (e.IsChecked)
            {
                control.Enabled = false;
                control.Clickable = false;
                this.items[position].Contestada = true;
            }
            else
            {
                control.Enabled = true;
                control.Clickable = true;
                this.items[position].Contestada = false;
            }
            control.SetSelection(0);
            this.items[position].ValorCatalogo = new List<IItemFiltrado>();

            items[position].ChkEnable = e.IsChecked;
        }

        /// <summary>
        /// N/A toggle for Yes/No rows. Checking locks every radio button and stores an answered -1.
        /// Unchecking unlocks the buttons and falls back to an answered No.
        /// </summary>
        private void chk_CheckedChangeSiNo(object sender, CompoundButton.CheckedChangeEventArgs e)
        {
            CheckBox senderCheck = sender as CheckBox;
            RadioGroup control = senderCheck.Tag as RadioGroup;

            int position = Convert.ToInt32(control.Tag);
            if (e.IsChecked)
            {
                for (int i = 0; i < control.ChildCount; i++)
                {
                    RadioButton rad = control.GetChildAt(i) as RadioButton;
                    rad.Enabled = false;
                }
                this.items[position].Contestada = true;
                this.items[position].ObtenInt = -1;
            }
            else
            {
                for (int i = 0; i < control.ChildCount; i++)
                {
                    RadioButton rad = control.GetChildAt(i) as RadioButton;
                    rad.Enabled = true;
                }
                // Checking No here also runs control_CheckedChangeSiNo, which stores 0 too. Both
                // paths therefore agree.
                control.Check(Resource.Id.radioButtonNO);
                this.items[position].Contestada = true;
                this.items[position].ObtenInt = 0;
            }

            items[position].ChkEnable = e.IsChecked;
        }

        /// <summary>
        /// N/A toggle for evidence rows. It locks or unlocks the capture group and removes every
        /// attached file in both directions. The row counts as answered only while N/A is checked.
        /// </summary>
        private void chk_CheckedChangeEvidencia(object sender, CompoundButton.CheckedChangeEventArgs e)
        {
            CheckBox senderCheck = sender as CheckBox;
            ControlesEvidencia control = senderCheck.Tag as ControlesEvidencia;

            int position = control.TagNum();
            if (e.IsChecked)
            {
                control.Disable();

                this.items[position].Contestada = true;
            }
            else
            {
                control.Enable();

                this.items[position].Contestada = false;
            }
            this.items[position].Archivos.Clear();

            items[position].ChkEnable = e.IsChecked;
        }

        /// <summary>
        /// N/A toggle for multi-select rows. The selection list is replaced by an empty one in both
        /// directions. The row counts as answered only while N/A is checked.
        /// </summary>
        private void chk_CheckedChangeOpcionMultiple(object sender, CompoundButton.CheckedChangeEventArgs e)
        {
            CheckBox senderCheck = sender as CheckBox;
            Spinner control = senderCheck.Tag as Spinner;

            int position = Convert.ToInt32(control.Tag);
            if (e.IsChecked)
            {
                control.Enabled = false;
                control.Clickable = false;
                this.items[position].Contestada = true;
            }
            else
            {
                control.Enabled = true;
                control.Clickable = true;
                this.items[position].Contestada = false;
            }
            this.items[position].ValorCatalogoMultiple = new List<int>();
            items[position].ChkEnable = e.IsChecked;
        }

        /// <summary>
        /// Same as chk_CheckedChangeOpcionMultiple for empty-allowed multi-select rows. Unchecking
        /// also leaves this row unanswered.
        /// </summary>
        private void chk_CheckedChangeOpcionMultipleVacio(object sender, CompoundButton.CheckedChangeEventArgs e)
        {
            CheckBox senderCheck = sender as CheckBox;
            Spinner control = senderCheck.Tag as Spinner;

            int position = Convert.ToInt32(control.Tag);
            if (e.IsChecked)
            {
                control.Enabled = false;
                control.Clickable = false;
                this.items[position].Contestada = true;
            }
            else
            {
                control.Enabled = true;
                control.Clickable = true;
                this.items[position].Contestada = false;
            }

            this.items[position].ValorCatalogoMultiple = new List<int>();
            items[position].ChkEnable = e.IsChecked;
        }

        /// <summary>
        /// N/A toggle for address rows. It reaches the row index through the button and then the
        /// text view. It resets the label to its bare "Domicilio: " prefix and clears the stored
        /// address in both directions.
        /// </summary>
        private void chk_CheckedChangeDomicilio(object sender, CompoundButton.CheckedChangeEventArgs e)
        {
            CheckBox senderCheck = sender as CheckBox;
            Button contextButton = senderCheck.Tag as Button;
            TextView textViewContext = contextButton.Tag as TextView;

            int position = Convert.ToInt32(textViewContext.Tag);
            if (e.IsChecked)
            {
                contextButton.Enabled = false;
                this.items[position].Contestada = true;
            }
            else
            {
                contextButton.Enabled = true;
                this.items[position].Contestada = false;
            }
            textViewContext.Text = "Domicilio: ";
            this.items[position].ObtenTexto = string.Empty;
            items[position].ChkEnable = e.IsChecked;
        }

        /// <summary>
        /// N/A toggle for drawing rows. The file list is replaced by an empty one in both
        /// directions, so drawn files are dropped even when N/A is unchecked.
        /// </summary>
        private void chk_CheckedChangeTrazo(object sender, CompoundButton.CheckedChangeEventArgs e)
        {
            CheckBox senderCheck = sender as CheckBox;
            Button contextButton = senderCheck.Tag as Button;

            int position = Convert.ToInt32(contextButton.Tag);
            if (e.IsChecked)
            {
                contextButton.Enabled = false;
                this.items[position].Contestada = true;
            }
            else
            {
                contextButton.Enabled = true;
                this.items[position].Contestada = false;
            }
            this.items[position].Archivos = new List<RegistroArchivo>();

            items[position].ChkEnable = e.IsChecked;
        }

        /// <summary>
        /// N/A toggle for date-time rows. It locks or unlocks the clock and date controls together
        /// and resets ValorTiempo to default(DateTime), which is DateTime.MinValue, in both
        /// directions.
        /// </summary>
        private void chk_CheckedChangeFechaTiempo(object sender, CompoundButton.CheckedChangeEventArgs e)
        {
            CheckBox senderCheck = sender as CheckBox;
            ControlesDateTime control = senderCheck.Tag as ControlesDateTime;

            int position = control.TagNum();
            if (e.IsChecked)
            {
                control.Disable();
                this.items[position].Contestada = true;
            }
            else
            {
                control.Enable();
                this.items[position].Contestada = false;
            }
            this.items[position].ValorTiempo = new DateTime();

            items[position].ChkEnable = e.IsChecked;
        }

        /// <summary>
        /// N/A toggle for date-only rows. Only the picker's enabled state and ChkEnable change, and
        /// the stored date and Contestada are kept.
        /// </summary>
        private void chk_CheckedChangeFecha(object sender, CompoundButton.CheckedChangeEventArgs e)
        {
            CheckBox senderCheck = sender as CheckBox;
            DatePicker control = senderCheck.Tag as DatePicker;

            int position = Convert.ToInt32(control.Tag);
            if (e.IsChecked)
            {
                control.Enabled = false;
            }
            else
            {
                control.Enabled = true;
            }


            items[position].ChkEnable = e.IsChecked;
        }

        /// <summary>
        /// N/A toggle for time-only rows. Only the clock text's enabled state and ChkEnable change,
        /// and the stored time is kept.
        /// </summary>
        private void chk_CheckedChangeTiempo(object sender, CompoundButton.CheckedChangeEventArgs e)
        {
            CheckBox senderCheck = sender as CheckBox;
            TextView control = senderCheck.Tag as TextView;

            int position = Convert.ToInt32(control.Tag);
            if (e.IsChecked)
            {
                control.Enabled = false;
            }
            else
            {
                control.Enabled = true;
            }
            items[position].ChkEnable = e.IsChecked;
        }

        /// <summary>
        /// N/A toggle for auto-fill search rows. The row index comes from ContentDescription,
        /// because Tag holds the CatalogoAutoRellenado. Both the text and catalogue answers are
        /// cleared.
        /// </summary>
        void chk_CheckedChangeAutoRellenado(object sender, CompoundButton.CheckedChangeEventArgs e)
        {
            CheckBox senderButton = sender as CheckBox;
            EditText control = senderButton.Tag as EditText;

            int position = Convert.ToInt32(control.ContentDescription);

            if (e.IsChecked)
            {
                control.Text = string.Empty;
                control.Enabled = false;
                this.items[position].Contestada = true;
            }
            else
            {
                control.Text = string.Empty;
                control.Enabled = true;
                this.items[position].Contestada = false;
            }
            this.items[position].ObtenTexto = string.Empty;
            this.items[position].ValorCatalogo = new List<IItemFiltrado>();

            items[position].ChkEnable = e.IsChecked;
        }

        private void chk_CheckedChangeOCRString(object sender, CompoundButton.CheckedChangeEventArgs e)
        {
            CheckBox senderCheck = sender as CheckBox;
            EditText control = senderCheck.Tag as EditText;

            int position = Convert.ToInt32(control.Tag);
            if (e.IsChecked)
            {
                control.Text = string.Empty;
                control.Enabled = false;
                this.items[position].Contestada = true;
            }
            else
            {
                control.Text = string.Empty;
                control.Enabled = true;
                this.items[position].Contestada = false;
            }
            this.items[position].ObtenTexto = string.Empty;
            items[position].ChkEnable = e.IsChecked;
        }

        /// <summary>
        /// N/A toggle for slider rows. It resets the progress and counter to the minimum and counts
        /// the row as answered either way. Unlike control_ProgressChanged, it has no fallback, so
        /// ValorMinimo must parse as an int.
        /// </summary>
        private void chk_CheckedChangeSlider(object sender, CompoundButton.CheckedChangeEventArgs e)
        {
            CheckBox senderCheck = sender as CheckBox;
            SeekBar control = senderCheck.Tag as SeekBar;
            TextView counter = (TextView)control.Tag;
            int position = Convert.ToInt32(counter.Tag);
            int minimo = int.Parse(items[position].FElemento.ValorMinimo);

            if (e.IsChecked)
            {
                control.Progress = 0; ;
                control.Enabled = false;
                counter.Text = (minimo).ToString();
            }
            else
            {
                control.Progress = 0;
                control.Enabled = true;
                counter.Text = (minimo).ToString();
            }

            this.items[position].Contestada = true;
            this.items[position].ObtenTexto = (minimo).ToString();

            items[position].ChkEnable = e.IsChecked;
        }

        /// <summary>
        /// N/A toggle for catalogue-search rows. The element comes straight from the EditText's
        /// Tag, and both its catalogue value and text answer are cleared in both directions.
        /// </summary>
        private void chk_CheckedFiltradoCatalogo(object sender, CompoundButton.CheckedChangeEventArgs e)
        {
            CheckBox senderCheck = sender as CheckBox;
            EditText control = senderCheck.Tag as EditText;
            DisplayElemento elemento = (DisplayElemento)control.Tag;
            if (e.IsChecked)
            {
                control.Text = string.Empty;
                control.Enabled = false;
                elemento.Contestada = true;
            }
            else
            {
                control.Text = string.Empty;
                control.Enabled = true;
                elemento.Contestada = false;
            }
            elemento.ValorCatalogo = new List<IItemFiltrado>();
            elemento.ObtenTexto = string.Empty;
            elemento.ChkEnable = e.IsChecked;
        }

        #endregion

        #region DataChangeEvents

        /// <summary>
        /// Text watcher shared by plain text and QR rows. It stores the current text and counts the
        /// row as answered only when the text is non-empty.
        /// </summary>
        private void control_AfterTextChangedString(object sender, Android.Text.AfterTextChangedEventArgs e)
        {
            EditText senderTextBox = sender as EditText;

            int position = Convert.ToInt32(senderTextBox.Tag.ToString());
            if (senderTextBox.Text.Length > 0)
            {
                this.items[position].Contestada = true;
            }
            else
            {
                this.items[position].Contestada = false;
            }
            this.items[position].ObtenTexto = senderTextBox.Text;
        }

        /// <summary>
        /// Text watcher for empty-allowed text. It stores the current text, and the row stays
        /// answered even when the box is emptied.
        /// </summary>
        private void control_AfterTextVacioChangedString(object sender, Android.Text.AfterTextChangedEventArgs e)
        {
            EditText senderTextBox = sender as EditText;

            int position = Convert.ToInt32(senderTextBox.Tag.ToString());
            if (senderTextBox.Text.Length > 0)
            {
                this.items[position].Contestada = true;
            }
            else
            {
                this.items[position].Contestada = true;
            }
            this.items[position].ObtenTexto = senderTextBox.Text;
        }

        /// <summary>
        /// Decimal watcher. The row counts as answered only when the box is non-empty, and the text
        /// is converted with TryConvertToDouble on every change.
        /// </summary>
        private void control_AfterTextChangedDecimal(object sender, Android.Text.AfterTextChangedEventArgs e)
        {
            EditText senderPicker = sender as EditText;

            int position = Convert.ToInt32(senderPicker.Tag.ToString());
            if (senderPicker.Text.Length > 0)
            {
                this.items[position].Contestada = true;
            }
            else
            {
                this.items[position].Contestada = false;
            }
            this.items[position].ObtenDouble = Midazo.WMobile.Utils.TryConvertToDouble(senderPicker.Text);
        }

        /// <summary>
        /// Empty-allowed decimal watcher. The row always counts as answered, and an emptied box
        /// stores -1, the same blank marker the bind uses.
        /// </summary>
        private void control_AfterTextChangedDecimalVacio(object sender, Android.Text.AfterTextChangedEventArgs e)
        {
            EditText senderPicker = sender as EditText;

            int position = Convert.ToInt32(senderPicker.Tag.ToString());
            this.items[position].Contestada = true;
            if (senderPicker.Text.Length > 0)
            {
                this.items[position].ObtenDouble = Midazo.WMobile.Utils.TryConvertToDouble(senderPicker.Text);
            }
            else
            {
                this.items[position].ObtenDouble = -1;
            }
        }

        /// <summary>
        /// Stores the picked spinner entry as the element's only catalogue value. e.Position
        /// indexes FElemento.CatalogoElementos directly.
        /// </summary>
        private void combo_ItemSelected(object sender, AdapterView.ItemSelectedEventArgs e)
        {
            Spinner senderSpinner = sender as Spinner;

            int position = Convert.ToInt32(senderSpinner.Tag.ToString());
            this.items[position].Contestada = true;
            this.items[position].ValorCatalogo = new List<IItemFiltrado>() { this.items[position].FElemento.CatalogoElementos[e.Position] };
        }

        /// <summary>
        /// Selects the spinner entry whose type and id match a stored value. When several stored
        /// values match, the last match in the list stays selected. A null list leaves the spinner
        /// where it is.
        /// </summary>
        public void SetValorCatalogos(List<IItemFiltrado> value, VELRENIA.Clases.FormatoElemento f, Spinner s)
        {
            if (value != null)
            {
                foreach (IItemFiltrado item in value)
                {
                    for (int j = 0; j < f.CatalogoElementos.Count; j++)
                    {
                        if (f.CatalogoElementos[j].IdTipoCatElemento == item.IdTipoCatElemento && f.CatalogoElementos[j].Id == item.Id)
                        {
                            s.SetSelection(j);
                            break;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Stores the Yes/No choice from the checked radio button's Tag. SI stores 1 and NO stores
        /// 0, and any other tag value leaves the row unanswered with -1.
        /// </summary>
        private void control_CheckedChangeSiNo(object sender, RadioGroup.CheckedChangeEventArgs e)
        {
            RadioGroup senderGroup = sender as RadioGroup;
            DisplayElemento element = items[Convert.ToInt32(senderGroup.Tag)];

            // The lookup returns null when nothing is checked, for example after ClearCheck. The
            // stored answer is then left as it is.
            RadioButton radioSelected = senderGroup.FindViewById<RadioButton>(senderGroup.CheckedRadioButtonId);

            if (radioSelected != null)
            {
                int value = (int)radioSelected.Tag;

                Midazo.Mobile.Clases.Encuestas.ValorRespuesta resp = (Midazo.Mobile.Clases.Encuestas.ValorRespuesta)value;

                switch (resp)
                {
                    case Midazo.Mobile.Clases.Encuestas.ValorRespuesta.SI:
                        element.ObtenInt = 1;
                        element.Contestada = true;
                        break;
                    case Midazo.Mobile.Clases.Encuestas.ValorRespuesta.NO:
                        element.ObtenInt = 0;
                        element.Contestada = true;
                        break;
                    default:
                        element.ObtenInt = -1;
                        element.Contestada = false;
                        break;
                }
            }
        }

        #endregion
    }
}
