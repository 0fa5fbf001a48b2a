using System.Collections.Generic;

namespace QUANENO
{
    /// <summary>
    /// Process does nothing, so Request, Response and ResponseDictionary stay null.
    /// </summary>
    public class ServerVersionProcessor : IEMVTransactionProcessor
    {
        private string _request;
        private string _response;
        private Dictionary<string, string> _responseDictionary;

        public string Request
        {
            get => _request;
            set => _request = value;
        }

        public string Response
        {
            get => _response;
            set => _response = value;
        }

        public Dictionary<string, string> ResponseDictionary
        {
            get => _responseDictionary;
            set => _responseDictionary = value;
        }

        public void Process(object dsiEMVX, ConfigurationData configData, TransactionData transData)
        { }
    }
}
