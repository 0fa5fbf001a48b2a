/*
 * Checks that a fresh AppHost start shows ClientLogInPage at the Shell route //Flyout/ClientLogIn,
 * and reads that route through app.Run.
 */
using Host;
using POSCrossApp.Views;
using Xamarin.Forms;
using Xamarin.Forms.Internals;
using Xunit;

namespace POS.Tests
{
    public class StartTests
    {
        [Fact]
        public void FreshStartShowsClientSignIn() => Sandbox.Run(typeof(StartTests), nameof(FreshStart));

        static void FreshStart()
        {
            using var app = AppHost.Start();
            Assert.IsType<ClientLogInPage>(app.CurrentPage);
            Assert.Equal("//Flyout/ClientLogIn", app.Run(() => Shell.Current.CurrentState.Location.ToString()));
        }
    }
}
