// Stand-in for Java.Lang.Long of Mono.Android: a boxed long and its parser.
using System.Globalization;

namespace Java.Lang
{
    public sealed class Long : Number
    {
        public Long(long value) : base((object)value)
        {
        }

        public static long ParseLong(string s) => long.Parse(s, NumberStyles.AllowLeadingSign, CultureInfo.InvariantCulture);
    }
}
