// Stand-in for Android.Runtime.ResourceIdManager of Mono.Android: there are no library resources to renumber here,
// so the generated Resource classes' call has nothing to do.
namespace Android.Runtime
{
    public static class ResourceIdManager
    {
        public static void UpdateIdValues()
        {
        }
    }
}
