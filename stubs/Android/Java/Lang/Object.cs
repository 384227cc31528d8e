// Stand-in for Java.Lang.Object of Mono.Android: the base of the classes handed to Java APIs, with the
// implicit conversions from .NET values (int, long, bool, string, double) and the explicit ones back.
using System;
using Android.Runtime;

namespace Java.Lang
{
    public class Object : System.Object, IJavaObject, IDisposable
    {
        /// <summary>The .NET value this object wraps when made by a conversion (a boxed Java value).</summary>
        internal object Valor;

        public Object()
        {
        }

        public Object(IntPtr handle, JniHandleOwnership transfer)
        {
        }

        internal Object(object valor)
        {
            Valor = valor;
        }

        public IntPtr Handle => IntPtr.Zero;

        public void Dispose()
        {
            Dispose(true);
        }

        protected virtual void Dispose(bool disposing)
        {
        }

        public override string ToString() => Valor != null ? Convert.ToString(Valor, System.Globalization.CultureInfo.InvariantCulture) : base.ToString();

        public override bool Equals(object obj)
        {
            if (Valor != null && obj is Object o && o.Valor != null)
                return Valor.Equals(o.Valor);
            return base.Equals(obj);
        }

        public override int GetHashCode() => Valor != null ? Valor.GetHashCode() : base.GetHashCode();

        public static implicit operator Object(int value) => new Integer(value);
        public static implicit operator Object(long value) => new Long(value);
        public static implicit operator Object(bool value) => new Object((object)value);
        public static implicit operator Object(double value) => new Object((object)value);
        public static implicit operator Object(float value) => new Object((object)value);
        public static implicit operator Object(string value) => value == null ? null : new Object((object)value);

        public static explicit operator int(Object value) => Convert.ToInt32(value.Valor);
        public static explicit operator long(Object value) => Convert.ToInt64(value.Valor);
        public static explicit operator bool(Object value) => Convert.ToBoolean(value.Valor);
        public static explicit operator double(Object value) => Convert.ToDouble(value.Valor);
        public static explicit operator string(Object value) => value?.ToString();
    }
}
