/*
 * Flattens the first two sections of the activity's data into one list of rows and draws each as a
 * heading, an optional right-hand value and a status icon. The constructor copies the rows of
 * items[0] and items[1] into control, so Count and every position refer to that flat list, not to
 * sections. The right-hand values are fixed at construction, which is why EnvioActivity builds a
 * new adapter when they change.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Android.App;
using Android.Content;
using Android.Views;
using Android.Widget;
using Java.Lang;
using Midazo.Mobile.Controles;
using Exception = System.Exception;

namespace VELRENIA
{
    public class EnvioAdapter : BaseAdapter
    {
        string _folioLocal;
        bool _isGeneralSync;
        string _generalProgress;
        string _idSync;

        List<EnvioTableItem> control = new List<EnvioTableItem>();
        Activity context;
        /// <summary>
        /// Outer list is copied with ToList, but the sections and rows are shared with the caller,
        /// so status changes made by the activity show up here.
        /// </summary>
        public List<SectionData2> items;

        public EnvioAdapter(Activity context, IList<SectionData2> lista, bool IsGeneralSync, string folio, string generalProgress, string idSync)
        {
            items = lista.ToList();
            this.context = context;
            _folioLocal = folio;
            _isGeneralSync = IsGeneralSync;
            _generalProgress = generalProgress;
            _idSync = idSync;
            // Needs at least two sections; CreaLista always supplies them.
            foreach (EnvioTableItem s in items[0].Data)
            {
                control.Add(s);
            }

            foreach (EnvioTableItem s in items[1].Data)
            {
                control.Add(s);
            }
        }
        public override int Count
        {
            get { return control.Count; }
        }

        public override Java.Lang.Object GetItem(int position)
        {
            return position;
        }

        public override long GetItemId(int position)
        {
            return position;
        }

        public override View GetView(int position, View convertView, ViewGroup parent)
        {
            // Reuses convertView when given; the result is cast to LinearLayout, so the row
            // layout's root must be one.
            LinearLayout view = (convertView ?? context.LayoutInflater.Inflate(
               Resource.Layout.ListEnvios, parent, false)) as LinearLayout;

            TextView txt = view.FindViewById(Resource.Id.lbl_textoListaEnvio) as TextView;
            TextView txt2 = view.FindViewById(Resource.Id.lblProgresoListaEnvio) as TextView;
            txt2.Gravity = GravityFlags.Right | GravityFlags.CenterVertical;
            ImageView img = view.FindViewById(Resource.Id.img_circuloListaEnvio) as ImageView;

            // Cleared first because a reused view may still carry another row's value.
            txt2.SetText(string.Empty, TextView.BufferType.Normal);

            EnvioTableItem componenteLista = control[position];

            txt.SetText(componenteLista.Heading.ToString(), TextView.BufferType.Normal);

            // Only stage rows (Section 0) get an icon: Estatus 1 shows ENVIOOK, 2 shows ENVIOE,
            // and any other value leaves the image as it was.
            if (componenteLista.Section == 0)
            {
                switch (componenteLista.Estatus)
                {
                    case 1:
                        if (componenteLista.Section != 1)
                        {
                            img.SetImageResource(Resource.Drawable.ENVIOOK);
                        }
                        break;
                    case 2:
                        if (componenteLista.Section != 1)
                        {
                            img.SetImageResource(Resource.Drawable.ENVIOE);
                        }
                        break;
                    default:
                        break;
                }
            }
            if (_isGeneralSync == false) //Valida que sea envio individual para colocar sus datos identificadores
            {
                if (componenteLista.Section == 1) //Son los labels de folio e idSync del formulario enviado 
                {
                    // Positions follow the flat list: the five stage rows take 0 to 4, so the
                    // folio row is 5 and the id row is 6.
                    switch (position)
                    {

                        case 5:
                            txt2.SetText(_folioLocal, TextView.BufferType.Normal);
                            break;
                        case 6:
                            txt2.SetText(_idSync, TextView.BufferType.Normal);
                            break;
                        default:
                            txt2.SetText(string.Empty, TextView.BufferType.Normal);
                            break;
                    }
                }
            }
            else
            {
                // In general sync the single progress row follows the five stage rows, so it sits
                // at position 5.
                if(componenteLista.Section == 3)
                {
                    //General Sync
                    if (position == 5)
                        txt2.SetText(_generalProgress, TextView.BufferType.Normal);
                    else
                        txt2.SetText(string.Empty, TextView.BufferType.Normal);
                }
            }
            return view;
        }
    }
}
