namespace SubscriptionUpgrade
{
    /// <summary>
    /// Captions for the Yes and No buttons of the message boxes shown while registered.
    /// </summary>
    internal static class MessageBoxManager
    {
        public static string Yes = "&Yes";
        public static string No = "&No";

        internal static bool Registered { get; private set; }

        public static void Register()
        {
            Registered = true;
        }

        public static void Unregister()
        {
            Registered = false;
        }
    }
}
