/*
 * Gives four terminal processors their Process step. Each builds its XML request with EMVRequest
 * and posts it through TerminalCall, which stores the request, the raw reply and its parsed keys
 * on the processor. The batch close and summary processors also set Sucess, ResponseCode and
 * ErrorMessage from the reply. The answer and phone number processors only keep the reply. Any
 * exception is logged, not rethrown.
 */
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
                (Sucess, ResponseCode, ErrorMessage) = TerminalCall.Outcome(this, configData, EMVRequest.GetBatchCloseRequest(configData, transData));
            }
            catch (Exception ex)
            {
                // If the post or a key lookup throws, none of the three outcome fields is
                // assigned, though Request and possibly Response may already be set.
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
                (Sucess, ResponseCode, ErrorMessage) = TerminalCall.Outcome(this, configData, EMVRequest.GetBatchSummaryRequest(configData, transData));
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
                // Only the request, the reply and its parsed keys are stored; no success flag or
                // error text is set.
                TerminalCall.Post(this, configData, EMVRequest.GetAnswerRequest(configData, transData));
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
                TerminalCall.Post(this, configData, EMVRequest.GetPhoneNumberRequest(configData, transData));
            }
            catch (Exception ex)
            {
                XMLHelper.Log(ex?.Message);
            }
        }
    }

    static class TerminalCall
    {
        /// <summary>Posts the request to the terminal and keeps the request, the reply and its parsed keys.</summary>
        public static void Post(IEMVTransactionProcessor processor, ConfigurationData configData, string request)
        {
            processor.Request = request;
            // Result blocks the calling thread until the post finishes; a failed post surfaces as
            // an AggregateException, which the Process callers catch and log.
            processor.Response = new CustomHTTPClient(configData.CompleteHTTPEndPoint).PostRequest(request).Result;
            processor.ResponseDictionary = XMLHelper.ParseXMLResponse(processor.Response);
        }

        /// <summary>Posts the request and gives the outcome: success when CmdStatus is "success", the return code, and the text of a failure.</summary>
        public static (bool, string, string) Outcome(IEMVTransactionProcessor processor, ConfigurationData configData, string request)
        {
            Post(processor, configData, request);
            var reply = processor.ResponseDictionary;
            // The status is lowered before comparing, so "Success" and "SUCCESS" both count.
            var success = reply["CmdStatus"].ToLower() == "success";
            // For example, CmdStatus "Error" gives false, the DSIXReturnCode value and the
            // TextResponse; on success the error text is null.
            return (success, reply["DSIXReturnCode"], success ? null : reply["TextResponse"]);
        }
    }
}
