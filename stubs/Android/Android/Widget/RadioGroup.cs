// Stand-in for Android.Widget.RadioGroup of Mono.Android: keeps one of its radio buttons checked and
// raises CheckedChange with the checked id.
using System;
using Android.Content;
using Android.Util;
using Android.Views;

namespace Android.Widget
{
    public class RadioGroup : LinearLayout
    {
        private bool cambiando;

        public RadioGroup(Context context) : base(context)
        {
            Orientation = Orientation.Vertical;
        }

        public RadioGroup(Context context, IAttributeSet attrs) : base(context, attrs)
        {
            Orientation = Orientation.Vertical;
        }

        public int CheckedRadioButtonId { get; private set; } = View.NoId;

        public event EventHandler<CheckedChangeEventArgs> CheckedChange;

        public void Check(int id)
        {
            if (id == CheckedRadioButtonId) return;
            var rb = FindViewById(id) as CompoundButton;
            if (rb != null) rb.Checked = true;
            else Marcar(id);
        }

        public void ClearCheck() => Marcar(View.NoId);

        /// <summary>A child became checked: uncheck the others and record its id.</summary>
        internal void HijoMarcado(CompoundButton hijo)
        {
            if (cambiando || !hijo.Checked) return;
            Marcar(hijo.Id);
        }

        private void Marcar(int id)
        {
            cambiando = true;
            for (int i = 0; i < ChildCount; i++)
                if (GetChildAt(i) is RadioButton rb && rb.Id != id) rb.Checked = false;
            cambiando = false;
            CheckedRadioButtonId = id;
            CheckedChange?.Invoke(this, new CheckedChangeEventArgs(id));
        }

        public override void AddView(View child, int index)
        {
            base.AddView(child, index);
            if (child is RadioButton rb && rb.Checked) Marcar(rb.Id);
        }

        public class CheckedChangeEventArgs : EventArgs
        {
            public CheckedChangeEventArgs(int checkedId)
            {
                CheckedId = checkedId;
            }

            public int CheckedId { get; }
        }
    }
}
