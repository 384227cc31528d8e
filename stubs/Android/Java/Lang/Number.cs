// Stand-in for Java.Lang.Number of Mono.Android (the base of Integer and Long), and the boxes the implicit
// conversions make for bool, double and string: like Mono.Android's boxed Java values they are IConvertible,
// so Convert.ToInt32(view.Tag) reads them.
using System;

namespace Java.Lang
{
    public abstract class Number : Object, IConvertible
    {
        internal Number(object valor) : base(valor)
        {
        }

        TypeCode IConvertible.GetTypeCode() => Convert.GetTypeCode(Valor);
        bool IConvertible.ToBoolean(IFormatProvider p) => Convert.ToBoolean(Valor, p);
        byte IConvertible.ToByte(IFormatProvider p) => Convert.ToByte(Valor, p);
        char IConvertible.ToChar(IFormatProvider p) => Convert.ToChar(Valor, p);
        DateTime IConvertible.ToDateTime(IFormatProvider p) => Convert.ToDateTime(Valor, p);
        decimal IConvertible.ToDecimal(IFormatProvider p) => Convert.ToDecimal(Valor, p);
        double IConvertible.ToDouble(IFormatProvider p) => Convert.ToDouble(Valor, p);
        short IConvertible.ToInt16(IFormatProvider p) => Convert.ToInt16(Valor, p);
        int IConvertible.ToInt32(IFormatProvider p) => Convert.ToInt32(Valor, p);
        long IConvertible.ToInt64(IFormatProvider p) => Convert.ToInt64(Valor, p);
        sbyte IConvertible.ToSByte(IFormatProvider p) => Convert.ToSByte(Valor, p);
        float IConvertible.ToSingle(IFormatProvider p) => Convert.ToSingle(Valor, p);
        string IConvertible.ToString(IFormatProvider p) => Convert.ToString(Valor, p);
        object IConvertible.ToType(Type t, IFormatProvider p) => Convert.ChangeType(Valor, t, p);
        ushort IConvertible.ToUInt16(IFormatProvider p) => Convert.ToUInt16(Valor, p);
        uint IConvertible.ToUInt32(IFormatProvider p) => Convert.ToUInt32(Valor, p);
        ulong IConvertible.ToUInt64(IFormatProvider p) => Convert.ToUInt64(Valor, p);
    }

    /// <summary>The box of a bool, double, float or string handed where a Java object goes.</summary>
    internal sealed class Caja : Number
    {
        public Caja(object valor) : base(valor)
        {
        }
    }
}
