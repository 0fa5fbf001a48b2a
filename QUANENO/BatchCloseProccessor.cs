/*
 * Holds the state of one batch close exchange: the request text, the raw response and its parsed
 * dictionary, plus outcome properties whose setters are private so only this class can change
 * them.
 */
using System.Collections.Generic;

namespace QUANENO
{
    public partial class BatchCloseProccessor : IEMVTransactionProcessor
    {
        private string _request;
        private string _response;
        private Dictionary<string, string> _responseDictionary;


        /// <summary>
        /// Starts false until code inside the class sets it.
        /// </summary>
        public bool Sucess { get; private set; }
        public string ErrorMessage{get; private set;}
        public string ResponseCode { get; private set; }

        public string Request { get => _request ; set => _request = value; }
        public string Response { get => _response; set => _response=value; }
        public Dictionary<string, string> ResponseDictionary { get => _responseDictionary ; set => _responseDictionary=value; }
    }
}
