// Stand-in for Android.Widget.TextView, EditText and Button of Mono.Android: a view keeping its text, hint,
// colour, size, gravity and input type, raising TextChanged/AfterTextChanged when its text is set and
// EditorAction when the host presses the keyboard's action key.
using System;
using System.Collections.Generic;
using Android.Content;
using Android.Content.Res;
using Android.Graphics;
using Android.Text;
using Android.Util;
using Android.Views;
using Android.Views.InputMethods;

namespace Android.Widget
{
    public class TextView : View
    {
        private string texto = "";

        public TextView(Context context) : base(context)
        {
        }

        public TextView(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }

        public TextView(Context context, IAttributeSet attrs, int defStyle) : base(context, attrs, defStyle)
        {
        }

        #region Text
        public string Text
        {
            get => texto;
            set => SetText(value, BufferType.Normal);
        }

        public void SetText(string text, BufferType type)
        {
            string anterior = texto;
            texto = text ?? "";
            TextChanged?.Invoke(this, new TextChangedEventArgs(texto, 0, anterior.Length, texto.Length));
            AfterTextChanged?.Invoke(this, new AfterTextChangedEventArgs(new SpannableStringBuilder(texto)));
        }

        public void SetText(int resid) => SetText(Context.Resources.GetString(resid), BufferType.Normal);

        public void SetText(int resid, BufferType type) => SetText(Context.Resources.GetString(resid), type);

        public void Append(string text) => SetText(texto + text, BufferType.Normal);

        public int Length() => texto.Length;

        public string Hint { get; set; }

        public string Error { get; set; }

        public event EventHandler<TextChangedEventArgs> TextChanged;

        public event EventHandler<AfterTextChangedEventArgs> AfterTextChanged;
        #endregion

        #region Appearance
        public int CurrentTextColor { get; private set; } = Color.Black.ToArgb();

        public void SetTextColor(Color color) => CurrentTextColor = color.ToArgb();

        public void SetTextColor(ColorStateList colors) => CurrentTextColor = colors.DefaultColor;

        public float TextSize { get; set; } = 14;

        public GravityFlags Gravity { get; set; }

        public InputTypes InputType { get; set; } = InputTypes.ClassText;

        public void SetRawInputType(InputTypes type) => InputType = type;

        /// <summary>The drawables set around the text (left, top, right, bottom resource ids).</summary>
        public int[] CompoundDrawables { get; private set; } = new int[4];

        public void SetCompoundDrawablesWithIntrinsicBounds(int left, int top, int right, int bottom) =>
            CompoundDrawables = new[] { left, top, right, bottom };
        #endregion

        #region Editor action
        public event EventHandler<EditorActionEventArgs> EditorAction;

        /// <summary>The keyboard's action key (the host's enter): raises EditorAction; true when handled.</summary>
        public bool OnEditorAction(ImeAction actionId, KeyEvent e)
        {
            if (EditorAction == null) return false;
            var a = new EditorActionEventArgs(true, actionId, e);
            EditorAction(this, a);
            return a.Handled;
        }

        public class EditorActionEventArgs : EventArgs
        {
            public EditorActionEventArgs(bool handled, ImeAction actionId, KeyEvent e)
            {
                Handled = handled;
                ActionId = actionId;
                Event = e;
            }

            public bool Handled { get; set; }
            public ImeAction ActionId { get; }
            public KeyEvent Event { get; }
        }
        #endregion

        public enum BufferType
        {
            Normal = 0,
            Editable = 2,
        }
    }

    public class EditText : TextView
    {
        public EditText(Context context) : base(context)
        {
            Focusable = true;
        }

        public EditText(Context context, IAttributeSet attrs) : base(context, attrs)
        {
            Focusable = true;
        }

        /// <summary>The selection (start, end) in the text.</summary>
        public int SelectionStart { get; private set; }
        public int SelectionEnd { get; private set; }

        public void SelectAll()
        {
            SelectionStart = 0;
            SelectionEnd = Length();
        }

        public void SetSelection(int index) => SelectionStart = SelectionEnd = index;
    }

    public class Button : TextView
    {
        public Button(Context context) : base(context)
        {
            Clickable = true;
        }

        public Button(Context context, IAttributeSet attrs) : base(context, attrs)
        {
            Clickable = true;
        }
    }
}
