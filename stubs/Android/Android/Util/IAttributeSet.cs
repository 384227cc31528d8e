// Stand-in for Android.Util.IAttributeSet of Mono.Android: a layout element's attributes handed to view constructors.
namespace Android.Util
{
    public interface IAttributeSet : Android.Runtime.IJavaObject
    {
        int AttributeCount { get; }
        string GetAttributeValue(string namespaceUri, string name);
    }
}
