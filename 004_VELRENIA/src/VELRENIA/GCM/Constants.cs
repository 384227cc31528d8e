/*
 * Connection settings for a notification hub plus two different notification ids; on Android,
 * posting with an id already shown replaces that notification.
 */
namespace VELRENIA.GCM
{
    public static class Constants
    {
        public const string ListenConnectionString = "Endpoint=sb://your-namespace.servicebus.windows.net/;SharedAccessKeyName=DefaultListenSharedAccessSignature;SharedAccessKey=YOUR_LISTEN_ACCESS_KEY";

        public const string NotificationHubName = "YOUR_NOTIFICATION_HUB_NAME";

        public const int IdFirebaseNotification = 1;

        public const int IdGpsServiceNotification = 2;
    }
}
