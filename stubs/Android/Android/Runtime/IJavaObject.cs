// Stand-in for Android.Runtime.IJavaObject and JniHandleOwnership of Mono.Android: the Java peer handle,
// which has no meaning here (there is no Java VM).
using System;

namespace Android.Runtime
{
    public interface IJavaObject : IDisposable
    {
        IntPtr Handle { get; }
    }

    public enum JniHandleOwnership
    {
        DoNotTransfer = 0,
    }
}
