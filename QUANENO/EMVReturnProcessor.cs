/*
 * Runs a card return after a pad reset. Only when EMVPadResetProcessor reports success does it
 * build the return request from configData and transData, post it to
 * configData.CompleteHTTPEndPoint and parse the XML reply into ResponseDictionary. A CmdStatus
 * other than "approved", in any letter case, sets Sucess false and copies out TextResponse and
 * DSIXReturnCode; approval sets Sucess true and may write a balance into Response. Exceptions are
 * only logged, so the outputs keep whatever was set before the failure.
 */
using System.Collections.Generic;
using System.Linq;

namespace QUANENO
{
    public class EMVReturnProcessor : IEMVTransactionProcessor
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

        public bool Sucess { get; private set; }
        public string ErrorMessage { get; private set; }
        public string ResponseCode { get; private set; }

        public void Process(object dsiEMVX, ConfigurationData configData, TransactionData transData)
        {
            try
            {
                XMLHelper.Log("___Pad Reset____");
                EMVPadResetProcessor emvPadReset = new EMVPadResetProcessor();
                emvPadReset.Process(null, configData, transData);
                XMLHelper.Log("___End Pad Reset____");
                // On a failed pad reset nothing is sent, Sucess keeps its default false and
                // ErrorMessage stays null; the reset's own error is not copied here.
                if (emvPadReset.Sucess)
                {
                    XMLHelper.Log(string.Format("__Start_{0}____", EMVPaymentProcessor.EMVTransactionType.EMVReturn));
                    EMVPaymentProcessor.CustomHTTPClient httpDC = new EMVPaymentProcessor.CustomHTTPClient(configData.CompleteHTTPEndPoint);
                    Request = EMVPaymentProcessor.EMVRequest.GetEMVReturnRequest(configData, transData);
                    XMLHelper.Log(Request);
                    // Result blocks until the post finishes; a failed post surfaces as an
                    // exception that the catch below logs.
                    Response = httpDC.PostRequest(Request).Result;
                    XMLHelper.Log(Response);
                    ResponseDictionary = XMLHelper.ParseXMLResponse(Response);
                    // The indexer throws KeyNotFoundException when the reply lacks CmdStatus,
                    // which ends in the catch with Sucess still false.
                    if (ResponseDictionary["CmdStatus"].ToLower() != "approved")
                    {
                        Sucess = false;
                        ErrorMessage = ResponseDictionary["TextResponse"].ToString();
                        ResponseCode = ResponseDictionary["DSIXReturnCode"];
                    }
                    else
                    {
                        Sucess = true;

                        string balance = string.Empty;
                        if (ResponseDictionary.Any(u => u.Key.ToString() == "Balance"))
                        {
                            // With Balance "25.00", the empty Line17 print element becomes
                            // ".BALANCE", padding spaces and "25.00"; only Response changes, and
                            // only if it holds that exact empty Line17 element.
                            balance = string.Format("BALANCE                      {0}", ResponseDictionary.Where(u => u.Key.ToString() == "Balance").FirstOrDefault().Value.ToString());
                            Response = Response.Replace("<Line17>.</Line17>", string.Format("<Line17>.{0}</Line17>", balance));
                        }
                    }
                }
            }
            catch (System.Exception ex)
            {
                XMLHelper.Log(ex?.Message);
            }
            XMLHelper.Log(string.Format("__End_{0}____", EMVPaymentProcessor.EMVTransactionType.EMVReturn));
        }
    }
}
