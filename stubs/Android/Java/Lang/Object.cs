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

        /// <summary>A .NET value as a Java object: itself when it is one, else a box.</summary>
        internal static Object Envolver(object o)
        {
            switch (o)
            {
                case null: return null;
                case Object j: return j;
                case int i: return new Integer(i);
                case long l: return new Long(l);
                case IConvertible c: return new Caja(c);
                default: return new Object(o);
            }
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
        public static implicit operator Object(bool value) => new Caja(value);
        public static implicit operator Object(double value) => new Caja(value);
        public static implicit operator Object(float value) => new Caja(value);
        public static implicit operator Object(string value) => value == null ? null : new Caja(value);

        public static explicit operator int(Object value) => Convert.ToInt32(Valor_(value));
        public static explicit operator long(Object value) => Convert.ToInt64(Valor_(value));
        public static explicit operator bool(Object value) => Convert.ToBoolean(Valor_(value));
        public static explicit operator double(Object value) => Convert.ToDouble(Valor_(value));

        /// <summary>The boxed value; a Java object that boxes none can't be cast to a value.</summary>
        private static object Valor_(Object value) => value.Valor ?? throw new InvalidCastException("Specified cast is not valid.");
        public static explicit operator string(Object value) => value?.ToString();
    }
}
