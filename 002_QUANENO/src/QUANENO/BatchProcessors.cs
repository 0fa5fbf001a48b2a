using System;
using EMVPaymentProcessor;

namespace QUANENO
{
    /// <summary>
    /// The Process parts of the batch processors: one request each, success when CmdStatus is
    /// "success".
    /// </summary>
    public partial class BatchCloseProccessor
    {
        public void Process(object dsiEMVX, ConfigurationData configData, TransactionData transData)
        {
            try
            {
                Request = EMVRequest.GetBatchCloseRequest(configData, transData);
                Response = new CustomHTTPClient(configData.CompleteHTTPEndPoint).PostRequest(Request).Result;
                ResponseDictionary = XMLHelper.ParseXMLResponse(Response);
                Sucess = ResponseDictionary["CmdStatus"].ToLower() == "success";
                ResponseCode = ResponseDictionary["DSIXReturnCode"];
                if (!Sucess) ErrorMessage = ResponseDictionary["TextResponse"];
            }
            catch (Exception ex)
            {
                XMLHelper.Log(ex?.Message);
            }
        }
    }

    public partial class BatchSummaryProccessor
    {
        public void Process(object dsiEMVX, ConfigurationData configData, TransactionData transData)
        {
            try
            {
                Request = EMVRequest.GetBatchSummaryRequest(configData, transData);
                Response = new CustomHTTPClient(configData.CompleteHTTPEndPoint).PostRequest(Request).Result;
                ResponseDictionary = XMLHelper.ParseXMLResponse(Response);
                Sucess = ResponseDictionary["CmdStatus"].ToLower() == "success";
                ResponseCode = ResponseDictionary["DSIXReturnCode"];
                if (!Sucess) ErrorMessage = ResponseDictionary["TextResponse"];
            }
            catch (Exception ex)
            {
                XMLHelper.Log(ex?.Message);
            }
        }
    }

    public partial class GetAnswerProcessor
    {
        public void Process(object dsiEMVX, ConfigurationData configData, TransactionData transData)
        {
            try
            {
                Request = EMVRequest.GetAnswerRequest(configData, transData);
                Response = new CustomHTTPClient(configData.CompleteHTTPEndPoint).PostRequest(Request).Result;
                ResponseDictionary = XMLHelper.ParseXMLResponse(Response);
            }
            catch (Exception ex)
            {
                XMLHelper.Log(ex?.Message);
            }
        }
    }

    public partial class GetPhoneNumberProccessor
    {
        public void Process(object dsiEMVX, ConfigurationData configData, TransactionData transData)
        {
            try
            {
                Request = EMVRequest.GetPhoneNumberRequest(configData, transData);
                Response = new CustomHTTPClient(configData.CompleteHTTPEndPoint).PostRequest(Request).Result;
                ResponseDictionary = XMLHelper.ParseXMLResponse(Response);
            }
            catch (Exception ex)
            {
                XMLHelper.Log(ex?.Message);
            }
        }
    }
}
