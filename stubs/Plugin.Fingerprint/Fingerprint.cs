// Stands in for Plugin.Fingerprint: this machine has no fingerprint sensor, so it is never available.
using System.Threading.Tasks;
using Plugin.Fingerprint.Abstractions;

namespace Plugin.Fingerprint.Abstractions
{
    public class AuthenticationRequestConfiguration
    {
        /// <summary>
        /// The title and reason are dropped here; the plugin shows them in its prompt.
        /// </summary>
        public AuthenticationRequestConfiguration(string title, string reason)
        {
        }
    }

    public class FingerprintAuthenticationResult
    {
        public bool Authenticated { get; set; }
    }

    public interface IFingerprint
    {
        Task<bool> IsAvailableAsync();

        Task<FingerprintAuthenticationResult> AuthenticateAsync(AuthenticationRequestConfiguration authRequestConfig);
    }
}

namespace Plugin.Fingerprint
{
    public static class CrossFingerprint
    {
        public static IFingerprint Current { get; } = new NoSensor();

        class NoSensor : IFingerprint
        {
            public Task<bool> IsAvailableAsync() => Task.FromResult(false);

            /// <summary>
            /// Shows no prompt, and the result always has Authenticated false.
            /// </summary>
            public Task<FingerprintAuthenticationResult> AuthenticateAsync(AuthenticationRequestConfiguration authRequestConfig) =>
                Task.FromResult(new FingerprintAuthenticationResult());
        }
    }
}
