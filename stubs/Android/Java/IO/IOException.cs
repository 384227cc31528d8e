// Stand-in for Java.IO.IOException of Mono.Android.
namespace Java.IO
{
    public class IOException : System.IO.IOException
    {
        public IOException(string message) : base(message)
        {
        }
    }
}
