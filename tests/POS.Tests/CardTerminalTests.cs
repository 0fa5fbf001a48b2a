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
            var config = new ConfigurationData { IpAddress = "127.0.0.1", IpPort = "1" };
            config.SetEndPoint();
            var sale = (EMVSaleProcessor)new TransactionProcessFactory().GetObject(EMVTransactionType.EMVSale);

            sale.Process(null, config, new TransactionData { Amount = "5.00", InvoiceNo = "1" });

            Assert.False(sale.Sucess);
            Assert.False(string.IsNullOrEmpty(sale.ErrorMessage));
            Assert.Null(sale.Response);
        }
    }
}
