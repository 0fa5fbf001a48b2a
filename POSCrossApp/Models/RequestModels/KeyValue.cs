namespace POSCrossApp.Models.RequestModels
{
    /// <summary>
    /// One key and its value, sent as a JSON object {Key, Value}.
    /// </summary>
    public class KeyValue<TKey, TValue>
    {
        public KeyValue(TKey key, TValue value)
        {
            Key = key;
            Value = value;
        }

        public TKey Key { get; set; }
        public TValue Value { get; set; }
    }
}
