/*
 * Holds the Request, Response and ResponseDictionary values that IEMVTransactionProcessor requires
 * of GetAnswerProcessor, each a plain property over its own field; TransactionProcessFactory
 * returns a new instance for EMVTransactionType.GetAnswer.
 */
using System.Collections.Generic;

namespace QUANENO
{
    public partial class GetAnswerProcessor : IEMVTransactionProcessor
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
    }
}
