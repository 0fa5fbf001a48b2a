namespace CommonModel
{
    /// <summary>
    /// Names of the messages the app sends through MessagingCenter.
    /// </summary>
    public static class MessageKeys
    {
        public const string Subscriptions = "Subscriptions";

        public static class SubscriptionsConstants
        {
            public const string AddFunctionButtonFromNav = "AddFunctionButtonFromNav";
        }
    }
}
