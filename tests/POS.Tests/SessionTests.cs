using Host;
using POSCrossApp.Views;
using Xunit;

namespace POS.Tests
{
    public class SessionTests
    {
        [Fact]
        public void SignInAndSetupReachHome() => Sandbox.Run(typeof(SessionTests), nameof(ReachHome));

        static void ReachHome()
        {
            using var app = AppHost.Start();
            Steps.ToHome(app);
            Assert.IsType<HomePage>(app.CurrentPage);
        }
    }
}
