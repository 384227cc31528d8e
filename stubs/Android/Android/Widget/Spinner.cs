// Stand-in for Android.Widget.AbsSpinner and Spinner of Mono.Android: an adapter view showing its selected
// row; a non-empty adapter selects the first row, and each new selection raises ItemSelected on the layout pass.
using System;
using Android.Content;
using Android.Util;
using Android.Views;

namespace Android.Widget
{
    public abstract class AbsSpinner : AdapterView<ISpinnerAdapter>
    {
        protected AbsSpinner(Context context) : base(context)
        {
        }

        protected AbsSpinner(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }

        protected AbsSpinner(IntPtr javaReference, Android.Runtime.JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        protected override void AdapterPuesto() => SeleccionInicial();

        public override void RefreshRows()
        {
            SeleccionInicial();
            base.RefreshRows();
        }

        public void SetSelection(int position, bool animate) => SetSelection(position);
    }

    public class Spinner : AbsSpinner, IDialogInterfaceOnClickListener
    {
        public Spinner(Context context) : base(context)
        {
        }

        public Spinner(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }

        public Spinner(Context context, IAttributeSet attrs, int defStyle) : base(context, attrs)
        {
        }

        protected Spinner(IntPtr javaReference, Android.Runtime.JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        /// <summary>A choice in the spinner's drop-down dialog: selects it and closes the dialog.</summary>
        public virtual void OnClick(IDialogInterface dialog, int which)
        {
            SetSelection(which);
            dialog.Dismiss();
        }
    }
}
