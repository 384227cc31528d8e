// Stand-in for Android.Text's event args, IEditable, SpannableStringBuilder and InputTypes of Mono.Android.
using System;
using System.Collections.Generic;

namespace Android.Text
{
    public class TextChangedEventArgs : EventArgs
    {
        public TextChangedEventArgs(IEnumerable<char> text, int start, int before, int after)
        {
            Text = text;
            Start = start;
            BeforeCount = before;
            AfterCount = after;
        }

        public IEnumerable<char> Text { get; }
        public int Start { get; }
        public int BeforeCount { get; }
        public int AfterCount { get; }
    }

    public class AfterTextChangedEventArgs : EventArgs
    {
        public AfterTextChangedEventArgs(IEditable editable)
        {
            Editable = editable;
        }

        public IEditable Editable { get; }
    }

    public interface IEditable : Android.Runtime.IJavaObject
    {
        int Length();
    }

    public class SpannableStringBuilder : Java.Lang.Object, IEditable
    {
        private readonly string texto;

        public SpannableStringBuilder(string text)
        {
            texto = text ?? "";
        }

        public int Length() => texto.Length;

        public override string ToString() => texto;
    }

    [Flags]
    public enum InputTypes
    {
        Null = 0,
        ClassText = 1,
        ClassNumber = 2,
        ClassPhone = 3,
        ClassDatetime = 4,
        NumberFlagSigned = 4096,
        NumberFlagDecimal = 8192,
        TextFlagMultiLine = 131072,
        TextVariationPassword = 128,
    }
}
