/*
 * Runs the EMV transaction processors from TransactionProcessFactory against the terminal address
 * and port held in ConfigurationData. One test points a sale at a local port where nothing listens
 * and checks that it fails with an error and no response. The other starts a PosServer terminal in
 * a fresh temp folder and runs each transaction type through one batch, in order. SetEndPoint is
 * called once IpAddress and IpPort are filled in, and each step reads its result from a new
 * processor's ResponseDictionary. Later steps depend on earlier ones: voids reuse fields of the
 * sale and refund responses, and the close changes what the next summary reports.
 */
using System;
using System.IO;
using EMVPaymentProcessor;
using QUANENO;
using Xunit;

namespace POS.Tests
{
    public class CardTerminalTests
    {
        [Fact]
        public void SaleStopsAtThePadResetWhenNoTerminalAnswers()
        {
            // Port 1 on the loopback address is chosen so that no terminal answers and the first
            // exchange fails.
            var config = new ConfigurationData { IpAddress = "127.0.0.1", IpPort = "1" };
            config.SetEndPoint();
            // The cast to the concrete processor is what gives access to Sucess, which the
            // assertions read.
            var sale = (EMVSaleProcessor)new TransactionProcessFactory().GetObject(EMVTransactionType.EMVSale);

            sale.Process(null, config, new TransactionData { Amount = "5.00", InvoiceNo = "1" });

            Assert.False(sale.Sucess);
            Assert.False(string.IsNullOrEmpty(sale.ErrorMessage));
            Assert.Null(sale.Response);
        }

        static PosServer.Server StartTerminal(out ConfigurationData config)
        {
            // Each server gets its own folder under the temp path, named by a new GUID, so
            // separate runs never share stored state.
            var server = PosServer.Server.Start(0, Path.Combine(Path.GetTempPath(), "pos-" + Guid.NewGuid().ToString("N")), discoveryPort: -1);
            // The terminal port is read back from the started server, so the config can only be
            // built after Start returns.
            config = new ConfigurationData { IpAddress = "127.0.0.1", IpPort = server.TerminalPort.ToString(), MerchantId = "DEMO-MID-0001", SecureDevice = "CloudEMV2" };
            config.SetEndPoint();
            return server;
        }

        [Fact]
        public void EachProcessorOfTheFactoryCompletesItsRoundTrip()
        {
            // The using declaration disposes the server when the test ends, after every step below
            // has run against the same batch.
            using var server = StartTerminal(out var config);
            var factory = new TransactionProcessFactory();
            // Each call gets a new processor from the factory, so no response carries over from
            // one step to the next; a null data argument becomes an empty TransactionData.
            IEMVTransactionProcessor Run(EMVTransactionType type, TransactionData data = null)
            {
                var processor = factory.GetObject(type);
                processor.Process(null, config, data ?? new TransactionData());
                return processor;
            }

            // The pad reset runs first and has to report Success before any money moves.
            Assert.Equal("Success", Run(EMVTransactionType.EMVPadReset).ResponseDictionary["CmdStatus"]);
            var sale = Run(EMVTransactionType.EMVSale, new TransactionData { Amount = "20.00", InvoiceNo = "A1" });
            var refund = Run(EMVTransactionType.EMVReturn, new TransactionData { Amount = "4.00", InvoiceNo = "A2" });
            Assert.True(((EMVSaleProcessor)sale).Sucess);
            Assert.True(((EMVReturnProcessor)refund).Sucess);
            var summary = Run(EMVTransactionType.BatchSummary);
            Assert.Equal("Success", summary.ResponseDictionary["CmdStatus"]);
            // The net total is the sale less the refund: 20.00 − 4.00 = 16.00, returned as a
            // string with two decimals.
            Assert.Equal("16.00", summary.ResponseDictionary["NetBatchTotal"]);

            // Rebuilds a transaction from a processor's response, so a void carries the same
            // amount, invoice, reference, record, acquirer data and auth code as the sale or
            // refund it cancels.
            TransactionData Original(IEMVTransactionProcessor p) => new TransactionData
            {
                Amount = p.ResponseDictionary["Purchase"], InvoiceNo = p.ResponseDictionary["InvoiceNo"], RefNo = p.ResponseDictionary["RefNo"],
                RecordNo = p.ResponseDictionary["RecordNo"], AcqRefData = p.ResponseDictionary["AcqRefData"], AuthCode = p.ResponseDictionary["AuthCode"]
            };
            Assert.True(((EMVVoidSaleProcessor)Run(EMVTransactionType.EMVVoidSale, Original(sale))).Sucess);
            Assert.True(((EMVVoidReturnProcessor)Run(EMVTransactionType.EMVVoidReturn, Original(refund))).Sucess);
            // Voiding the same sale a second time has to fail.
            Assert.False(((EMVVoidSaleProcessor)Run(EMVTransactionType.EMVVoidSale, Original(sale))).Sucess);

            var close = (BatchCloseProccessor)Run(EMVTransactionType.BatchClose);
            Assert.True(close.Sucess);
            // After the close, no items are left in the batch.
            Assert.Equal("0", close.ResponseDictionary["BatchItemCount"]);
            // The next summary after the close reports BatchNo 2, so the close moves the batch
            // number on.
            Assert.Equal("2", Run(EMVTransactionType.BatchSummary).ResponseDictionary["BatchNo"]);
            // GetAnswer takes its question from the config, so Question is set on the shared
            // config before that call.
            config.Question = "Paper receipt?";
            Assert.Equal("Yes", Run(EMVTransactionType.GetAnswer).ResponseDictionary["Answer"]);
            Assert.Equal("2125550199", Run(EMVTransactionType.GetPhoneNumber).ResponseDictionary["PhoneNumber"]);

            Assert.True(((EMVParamDownloadProcessor)Run(EMVTransactionType.EMVParamDownload)).Sucess);
            var version = (ServerVersionProcessor)Run(EMVTransactionType.ServerVersion);
            Assert.True(version.Sucess);
            // The version is checked against the value in the server's store, read through
            // Store.Str, rather than against a fixed string.
            Assert.Equal(PosServer.Store.Str(server.Store.Db["Terminal"]["Version"]), version.ResponseDictionary["TextResponse"]);
        }
    }
}
