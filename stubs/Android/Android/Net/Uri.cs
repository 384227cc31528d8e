// Stand-in for Android.Net.Uri of Mono.Android: a uri string with its scheme and path.
namespace Android.Net
{
    public class Uri : Java.Lang.Object, Android.OS.IParcelable
    {
        private readonly string texto;

        private Uri(string texto)
        {
            this.texto = texto;
        }

        public static Uri Parse(string uriString) => new Uri(uriString);

        public static Uri FromFile(Java.IO.File file) => new Uri("file://" + file.AbsolutePath);

        public static Uri FromParts(string scheme, string ssp, string fragment) =>
            new Uri(scheme + ":" + Encode(ssp) + (fragment != null ? "#" + Encode(fragment) : ""));

        /// <summary>Percent-encodes everything but letters, digits and _-!.~'()*.</summary>
        public static string Encode(string s)
        {
            if (s == null) return null;
            var sb = new System.Text.StringBuilder();
            foreach (byte b in System.Text.Encoding.UTF8.GetBytes(s))
            {
                char c = (char)b;
                if (b < 128 && (char.IsLetterOrDigit(c) || "_-!.~'()*".IndexOf(c) >= 0)) sb.Append(c);
                else sb.Append('%').Append(b.ToString("X2"));
            }
            return sb.ToString();
        }

        public string Scheme
        {
            get
            {
                int i = texto.IndexOf(':');
                return i > 0 ? texto.Substring(0, i) : null;
            }
        }

        public string EncodedPath
        {
            get
            {
                int i = texto.IndexOf("://");
                if (i < 0) return null;
                string resto = texto.Substring(i + 3);
                int s = resto.IndexOf('/');
                if (s < 0) return "";
                resto = resto.Substring(s);
                int q = resto.IndexOfAny(new[] { '?', '#' });
                return q >= 0 ? resto.Substring(0, q) : resto;
            }
        }

        public string Path => EncodedPath == null ? null : System.Uri.UnescapeDataString(EncodedPath);

        public override string ToString() => texto;
    }
}
