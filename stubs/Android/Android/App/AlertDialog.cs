// Stand-in for Android.App.AlertDialog and AlertDialog.Builder of Mono.Android: a dialog with a title,
// message or view, a list of items (plain or multi-choice) and up to three buttons; the buttons are Button
// views whose click runs the handler and closes the dialog, and clicking an item runs the item handler.
using System;
using System.Collections.Generic;
using Android.Content;
using Android.Graphics.Drawables;
using Android.Views;
using Android.Widget;

namespace Android.App
{
    public class AlertDialog : Dialog
    {
        private readonly Dictionary<int, Button> botones = new Dictionary<int, Button>();
        private readonly Dictionary<int, Action<int>> acciones = new Dictionary<int, Action<int>>();
        private Action<int> accionItem;
        private IDialogInterfaceOnMultiChoiceClickListener multiListener;
        private EventHandler<DialogMultiChoiceClickEventArgs> multiHandler;

        public AlertDialog(Context context) : base(context)
        {
        }

        public AlertDialog(Context context, int themeResId) : base(context)
        {
        }

        #region Content
        public string Message { get; private set; }

        public View View { get; private set; }

        public int IconId { get; private set; }

        /// <summary>The list the dialog offers, if any.</summary>
        public string[] Items { get; private set; }

        /// <summary>Which items are checked, for a multi-choice list.</summary>
        public bool[] CheckedItems { get; private set; }

        public void SetMessage(string message) => Message = message;

        public void SetView(View view) => View = view;

        public void SetIcon(int iconId) => IconId = iconId;

        public void SetIcon(Drawable icon)
        {
        }
        #endregion

        #region Buttons
        private void PonerBoton(DialogButtonType which, string text, Action<int> accion)
        {
            int w = (int)which;
            acciones[w] = accion;
            if (!botones.TryGetValue(w, out var b))
            {
                b = new Button(Context);
                b.Click += (s, e) =>
                {
                    acciones[w]?.Invoke(w);
                    Dismiss();
                };
                botones[w] = b;
            }
            b.Text = text;
        }

        private Action<int> Accion(EventHandler<DialogClickEventArgs> handler) => handler == null ? (Action<int>)null : w => handler(this, new DialogClickEventArgs(w));

        private Action<int> Accion(IDialogInterfaceOnClickListener listener) => listener == null ? (Action<int>)null : w => listener.OnClick(this, w);

        public void SetButton(DialogButtonType whichButton, string text, EventHandler<DialogClickEventArgs> handler) => PonerBoton(whichButton, text, Accion(handler));

        /// <summary>The positive button.</summary>
        public void SetButton(string text, EventHandler<DialogClickEventArgs> handler) => PonerBoton(DialogButtonType.Positive, text, Accion(handler));

        /// <summary>The negative button.</summary>
        public void SetButton2(string text, EventHandler<DialogClickEventArgs> handler) => PonerBoton(DialogButtonType.Negative, text, Accion(handler));

        /// <summary>The neutral button.</summary>
        public void SetButton3(string text, EventHandler<DialogClickEventArgs> handler) => PonerBoton(DialogButtonType.Neutral, text, Accion(handler));

        public Button GetButton(int whichButton) => botones.TryGetValue(whichButton, out var b) ? b : null;

        /// <summary>The buttons as Android lays them out: neutral, negative, positive.</summary>
        public IList<Button> Buttons
        {
            get
            {
                var r = new List<Button>();
                foreach (var w in new[] { DialogButtonType.Neutral, DialogButtonType.Negative, DialogButtonType.Positive })
                    if (botones.TryGetValue((int)w, out var b)) r.Add(b);
                return r;
            }
        }
        #endregion

        #region Items
        /// <summary>A click on item N of the list (the host's "dialog N" on a list dialog).</summary>
        public void ClickItem(int which)
        {
            if (Items == null || which < 0 || which >= Items.Length) return;
            if (CheckedItems != null)
            {
                CheckedItems[which] = !CheckedItems[which];
                multiListener?.OnClick(this, which, CheckedItems[which]);
                multiHandler?.Invoke(this, new DialogMultiChoiceClickEventArgs(which, CheckedItems[which]));
                return;
            }
            accionItem?.Invoke(which);
            Dismiss();
        }
        #endregion

        #region Builder
        public class Builder : Java.Lang.Object
        {
            private readonly Context context;
            private string titulo, mensaje;
            private int icono;
            private View vista;
            private string[] items;
            private bool[] marcados;
            private Action<AlertDialog> ponerItems;
            private readonly List<Action<AlertDialog>> botones = new List<Action<AlertDialog>>();
            private bool cancelable = true;
            private IDialogInterfaceOnCancelListener cancelListener;
            private IDialogInterfaceOnDismissListener dismissListener;

            public Builder(Context context)
            {
                this.context = context;
            }

            public Builder(Context context, int themeResId) : this(context)
            {
            }

            public Context Context => context;

            private string Texto(int id) => context.Resources.GetString(id);

            public Builder SetTitle(string title) { titulo = title; return this; }
            public Builder SetTitle(int titleId) { titulo = Texto(titleId); return this; }
            public Builder SetMessage(string message) { mensaje = message; return this; }
            public Builder SetMessage(int messageId) { mensaje = Texto(messageId); return this; }
            public Builder SetIcon(int iconId) { icono = iconId; return this; }
            public Builder SetView(View view) { vista = view; return this; }
            public Builder SetCancelable(bool cancelable) { this.cancelable = cancelable; return this; }
            public Builder SetOnCancelListener(IDialogInterfaceOnCancelListener listener) { cancelListener = listener; return this; }
            public Builder SetOnDismissListener(IDialogInterfaceOnDismissListener listener) { dismissListener = listener; return this; }

            public Builder SetItems(string[] items, EventHandler<DialogClickEventArgs> handler)
            {
                this.items = items;
                marcados = null;
                ponerItems = d => d.accionItem = d.Accion(handler);
                return this;
            }

            public Builder SetItems(string[] items, IDialogInterfaceOnClickListener listener)
            {
                this.items = items;
                marcados = null;
                ponerItems = d => d.accionItem = d.Accion(listener);
                return this;
            }

            public Builder SetMultiChoiceItems(string[] items, bool[] checkedItems, IDialogInterfaceOnMultiChoiceClickListener listener)
            {
                this.items = items;
                marcados = checkedItems ?? new bool[items.Length];
                ponerItems = d => d.multiListener = listener;
                return this;
            }

            public Builder SetMultiChoiceItems(string[] items, bool[] checkedItems, EventHandler<DialogMultiChoiceClickEventArgs> handler)
            {
                this.items = items;
                marcados = checkedItems ?? new bool[items.Length];
                ponerItems = d => d.multiHandler = handler;
                return this;
            }

            private Builder Boton(DialogButtonType which, string text, Func<AlertDialog, Action<int>> accion)
            {
                botones.Add(d => d.PonerBoton(which, text, accion(d)));
                return this;
            }

            public Builder SetPositiveButton(string text, EventHandler<DialogClickEventArgs> handler) => Boton(DialogButtonType.Positive, text, d => d.Accion(handler));
            public Builder SetPositiveButton(int textId, EventHandler<DialogClickEventArgs> handler) => Boton(DialogButtonType.Positive, Texto(textId), d => d.Accion(handler));
            public Builder SetPositiveButton(string text, IDialogInterfaceOnClickListener listener) => Boton(DialogButtonType.Positive, text, d => d.Accion(listener));
            public Builder SetPositiveButton(int textId, IDialogInterfaceOnClickListener listener) => Boton(DialogButtonType.Positive, Texto(textId), d => d.Accion(listener));
            public Builder SetNegativeButton(string text, EventHandler<DialogClickEventArgs> handler) => Boton(DialogButtonType.Negative, text, d => d.Accion(handler));
            public Builder SetNegativeButton(int textId, EventHandler<DialogClickEventArgs> handler) => Boton(DialogButtonType.Negative, Texto(textId), d => d.Accion(handler));
            public Builder SetNegativeButton(string text, IDialogInterfaceOnClickListener listener) => Boton(DialogButtonType.Negative, text, d => d.Accion(listener));
            public Builder SetNeutralButton(string text, EventHandler<DialogClickEventArgs> handler) => Boton(DialogButtonType.Neutral, text, d => d.Accion(handler));
            public Builder SetNeutralButton(int textId, EventHandler<DialogClickEventArgs> handler) => Boton(DialogButtonType.Neutral, Texto(textId), d => d.Accion(handler));

            public AlertDialog Create()
            {
                var d = new AlertDialog(context);
                if (titulo != null) d.SetTitle(titulo);
                d.Message = mensaje;
                d.IconId = icono;
                d.View = vista;
                d.Items = items;
                d.CheckedItems = marcados;
                ponerItems?.Invoke(d);
                foreach (var b in botones) b(d);
                d.SetCancelable(cancelable);
                d.SetOnCancelListener(cancelListener);
                d.SetOnDismissListener(dismissListener);
                return d;
            }

            public AlertDialog Show()
            {
                var d = Create();
                d.Show();
                return d;
            }
        }
        #endregion
    }
}
