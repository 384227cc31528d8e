/*
 * Adapter for the main menu grid that turns each MenuActionObject into a button. GetView inflates
 * or recycles a cell holding one button and wires it to the host activity's shared click handler.
 * It has ModificarView set the button's icon, text, size and Tag from the item's action and from
 * GlobalCache flags. For the EnviarFacturas action, the icon is a meter chosen by
 * mensajesPendientes, and that button is kept in ChatReference.
 */
using System;
using System.Collections.Generic;
using Android.App;
using Android.Content;
using Android.Views;
using Android.Widget;
using Midazo.Mobile.Business.Clases;
using Java.Lang;
using Android.Runtime;
using VELRENIA.Sync;
using Midazo.Mobile.Business;
using Midazo.Mobile.Business.Business;
using Midazo.Mobile.Business.Business.Enums;

namespace VELRENIA.TabsMenuPrincipal.Adapters
{
    public class MenuGridAdapter : BaseAdapter
    {
        /// <summary>
        /// The host activity supplies both the layout inflater and the click handler that every
        /// button gets.
        /// </summary>
        private MenuTabActivity context;
        private List<Midazo.Mobile.Business.Clases.MenuActionObject> items;
        /// <summary>
        /// Set by ModificarView to the most recently bound EnviarFacturas button; it stays null
        /// until such an item is shown.
        /// </summary>
        public Button ChatReference;
        /// <summary>
        /// Read only when a button is bound, so a new count shows after that button is rebound.
        /// Values outside 0 to 8 all show the top meter level.
        /// </summary>
        public int mensajesPendientes;

        public MenuGridAdapter(MenuTabActivity c, List<MenuActionObject> objects)
        {
            context = c;
            items = objects;
        }
        public override int Count
        {
            get
            {
                // Count reads the list passed to the constructor, so changes to that list appear
                // once the grid is refreshed.
                return items.Count;
            }
        }

       
        #region implemented abstract members of BaseAdapter
        public override Java.Lang.Object GetItem(int position)
        {


            return items[position];
        }


        /// <summary>
        /// The position doubles as the id, so ids are not stable if items move in the list.
        /// </summary>
        public override long GetItemId(int position)
        {
            return position;
        }


        public override View GetView(int position, View convertView, ViewGroup parent)
        {



            ViewHolder holder=null;
            var currentItem = items[position];
            var view = convertView;

            // A new cell gets its holder stored in Tag, and a recycled cell's holder is read back
            // from Tag, so the FindViewById lookup runs once per cell.
            if (view == null)
            {
                holder = new ViewHolder();
                view = context.LayoutInflater.Inflate(Resource.Layout.GridItemMenu, null);
                holder.ActionButton = view.FindViewById<Button>(Resource.Id.btnAction);
                view.Tag = holder;
            }

            if (holder == null)
                holder = (ViewHolder)view.Tag;

            // Every bind restyles the button, since a recycled cell may still show the previous
            // item's icon and text.
            ModificarView(holder.ActionButton, currentItem);
            // Removing before adding keeps exactly one subscription on a recycled button. Without
            // it, each rebind would add another, and one tap would run the handler repeatedly.
            holder.ActionButton.Click -= context.btnAction_Click;
            holder.ActionButton.Click += context.btnAction_Click;

            return view;
        }
        #endregion

        /// <summary>
        /// Derives from Java.Lang.Object so it can be stored in a view's Tag.
        /// </summary>
        public class ViewHolder : Java.Lang.Object
        {
            public Button ActionButton;
        }

        public void ModificarView(Button actionButton, MenuActionObject item) {


           


            // Each branch stores the item in the button's Tag. Since all buttons share
            // context.btnAction_Click, that Tag is what tells them apart.
            switch (item.accion)
            {
                case MenuActions.AtencionCliente:
                    // The icon reflects the pending-send flag at bind time, so it changes only
                    // when the grid is rebound.
                    if (GlobalCache.Instance.HayPendientesDeEnvio)
                    {
                        actionButton.SetCompoundDrawablesWithIntrinsicBounds(0, Resource.Drawable.maitenenceOnIcon96, 0, 0);
                    }
                    else {
                        actionButton.SetCompoundDrawablesWithIntrinsicBounds(0, Resource.Drawable.maitenenceIcon, 0, 0);
                    }
                    actionButton.SetText(Resource.String.action_atencion_cliente);
                    // Autorizaciones, Chat and the default case use size 18; every other action
                    // uses 22.
                    actionButton.TextSize = 22;
                    actionButton.Tag = item;
                    break;
                case MenuActions.Autorizaciones:
                    actionButton.SetCompoundDrawablesWithIntrinsicBounds(0, Resource.Drawable.ic_supervisor, 0, 0);
                    actionButton.SetText(Resource.String.action_autorizaciones);
                    actionButton.TextSize = 18;
                    actionButton.Tag = item;
                    break;

                case MenuActions.Chat:
                    if (GlobalCache.Instance.HayPushMensajesNuevos)
                    {
                        actionButton.SetCompoundDrawablesWithIntrinsicBounds(0, Resource.Drawable.ic_chatsend, 0, 0);
                    }
                    else {
                        actionButton.SetCompoundDrawablesWithIntrinsicBounds(0, Resource.Drawable.ic_chat, 0, 0);
                    }
                    
                    actionButton.SetText(Resource.String.action_chat);
                    actionButton.TextSize = 18;
                    actionButton.Tag = item;
                    break;
                case MenuActions.EnviarFacturas:
                    // This action's icon is the message meter rather than a fixed drawable, and
                    // the button is remembered in ChatReference afterwards.
                    MostrarMensajesPendientesChat(actionButton);
                    actionButton.SetText(Resource.String.action_enviar_chat_messages);
                    actionButton.TextSize = 22;
                    actionButton.Tag = item;
                    ChatReference = actionButton;
                    break;
                case MenuActions.Herramienta:
                    actionButton.SetCompoundDrawablesWithIntrinsicBounds(0, Resource.Drawable.tools96Icon, 0, 0);
                    actionButton.SetText(Resource.String.action_herramienta);
                    actionButton.TextSize = 22;
                    actionButton.Tag = item;
                    break;

                case MenuActions.MainMenu:
                    actionButton.SetCompoundDrawablesWithIntrinsicBounds(0, Resource.Drawable.ic_question96, 0, 0);
                    actionButton.SetText(Resource.String.action_inspecciones);
                    actionButton.TextSize = 22;
                    actionButton.Tag = item;
                    break;

                case MenuActions.Rutas:
                    actionButton.SetCompoundDrawablesWithIntrinsicBounds(0, Resource.Drawable.ic_map, 0, 0);
                    actionButton.SetText(Resource.String.action_rutas);
                    actionButton.TextSize = 22;
                    actionButton.Tag = item;
                    break;
                  case MenuActions.Sincronizar:
                    actionButton.SetCompoundDrawablesWithIntrinsicBounds(0, Resource.Drawable.ic_sync_database, 0, 0);
                    actionButton.SetText(Resource.String.action_sincronizar);
                    actionButton.TextSize = 22;
                    actionButton.Tag = item;
                    break;

                case MenuActions.Chromatic:
                    actionButton.SetCompoundDrawablesWithIntrinsicBounds(0, Resource.Drawable.ic_test_chromatic, 0, 0);
                    // Chromatic, CheckOut and ReportesWeb take a literal text instead of a string
                    // resource.
                    actionButton.Text = "Selección";
                    actionButton.TextSize = 22;
                    actionButton.Tag = item;
                    break;

                case MenuActions.CheckOut:
                    actionButton.SetCompoundDrawablesWithIntrinsicBounds(0, Resource.Drawable.ic_map, 0, 0);
                    actionButton.Text = "Reporte Envío";
                    actionButton.TextSize = 22;
                    actionButton.Tag = item;
                    break;
                case MenuActions.ReportesWeb:
                    actionButton.SetCompoundDrawablesWithIntrinsicBounds(0, Resource.Drawable.tools96Icon, 0, 0);
                    actionButton.Text = "Reportes Web";
                    actionButton.TextSize = 22;
                    actionButton.Tag = item;
                    break;
                case MenuActions.GestorDocumentos:
                    actionButton.SetCompoundDrawablesWithIntrinsicBounds(0, Resource.Drawable.tools96Icon, 0, 0);
                    // GestorDocumentos reuses the Herramienta icon and label.
                    actionButton.SetText(Resource.String.action_herramienta);
                    actionButton.TextSize = 22;
                    actionButton.Tag = item;
                    break;

                default:
                    actionButton.SetCompoundDrawablesWithIntrinsicBounds(0, Resource.Drawable.tools96Icon, 0, 0);
                    // Unlisted actions fall back to the item's own etiqueta and the tools icon.
                    actionButton.Text = item.etiqueta;
                    actionButton.TextSize = 18;
                    actionButton.Tag = item;
                    break;

            }



        }

        /// <summary>
        /// The parameter shadows the ChatReference field, so this sets the icon on the button
        /// passed in.
        /// </summary>
        private void MostrarMensajesPendientesChat(Button ChatReference) {


            switch (mensajesPendientes) {

                case 0:
                    ChatReference.SetCompoundDrawablesWithIntrinsicBounds(0, Resource.Drawable.meter_level_0, 0, 0);
                    break;
                case 1:
                    ChatReference.SetCompoundDrawablesWithIntrinsicBounds(0, Resource.Drawable.meter_level_1, 0, 0);
                    break;
                case 2:
                    ChatReference.SetCompoundDrawablesWithIntrinsicBounds(0, Resource.Drawable.meter_level_2, 0, 0);

                    break;
                case 3:
                    ChatReference.SetCompoundDrawablesWithIntrinsicBounds(0, Resource.Drawable.meter_level_3, 0, 0);

                    break;
                case 4:
                    ChatReference.SetCompoundDrawablesWithIntrinsicBounds(0, Resource.Drawable.meter_level_4, 0, 0);

                    break;
                case 5:
                    ChatReference.SetCompoundDrawablesWithIntrinsicBounds(0, Resource.Drawable.meter_level_5, 0, 0);

                    break;
                case 6:
                    ChatReference.SetCompoundDrawablesWithIntrinsicBounds(0, Resource.Drawable.meter_level_6, 0, 0);

                    break;
                case 7:
                    ChatReference.SetCompoundDrawablesWithIntrinsicBounds(0, Resource.Drawable.meter_level_7, 0, 0);

                    break;
                case 8:
                    ChatReference.SetCompoundDrawablesWithIntrinsicBounds(0, Resource.Drawable.meter_level_8, 0, 0);

                    break;
                // Counts 0 to 8 pick the matching meter level, and any other value, such as 12 or
                // -1, picks meter_level_9.
                default:
                    ChatReference.SetCompoundDrawablesWithIntrinsicBounds(0, Resource.Drawable.meter_level_9, 0, 0);
                    break;



            }

        
        }
    }
}
