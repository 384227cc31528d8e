// Stand-in for Microsoft.WindowsAzure.Messaging.NotificationHub (Azure Notification Hubs binding) of Mono.Android and its bindings: the app names this namespace (a using) but calls
// nothing in it, so the type is declared empty.
namespace Microsoft.WindowsAzure.Messaging
{
    public class NotificationHub : Java.Lang.Object
    {
    }
}
