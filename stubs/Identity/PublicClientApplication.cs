// Stand-in for the MSAL sign-in service (Microsoft.Identity.Client): the public client application, its
// builders, accounts, results and exceptions that 011 calls. No network: an interactive sign-in signs in the
// account that the LORDAVIO_SSO_ACCOUNT setting names (see AuthenticationActivity), and the access token it
// issues is that account's e-mail address, which the CXApi stand-in's LoginUserByToken accepts.
// Signed-in accounts are kept in memory, per client application, for the life of the process.
using System.Linq;
using System.Threading.Tasks;

namespace Microsoft.Identity.Client
{
    public interface IAccount
    {
        string Username { get; }
    }

    public interface IPublicClientApplication
    {
        Task<IEnumerable<IAccount>> GetAccountsAsync();
        AcquireTokenSilentParameterBuilder AcquireTokenSilent(IEnumerable<string> scopes, IAccount account);
        AcquireTokenInteractiveParameterBuilder AcquireTokenInteractive(IEnumerable<string> scopes);
        Task RemoveAsync(IAccount account);
    }

    public class PublicClientApplicationBuilder
    {
        private readonly string clientId;

        private PublicClientApplicationBuilder(string clientId) { this.clientId = clientId; }

        public static PublicClientApplicationBuilder Create(string clientId) => new PublicClientApplicationBuilder(clientId);

        // Sign-in happens in-process, so neither a redirect nor a broker is used.
        public PublicClientApplicationBuilder WithRedirectUri(string redirectUri) => this;
        public PublicClientApplicationBuilder WithBroker(bool enableBroker) => this;

        public IPublicClientApplication Build() => new PublicClientApplication(clientId);
    }

    internal class PublicClientApplication : IPublicClientApplication
    {
        private readonly List<IAccount> accounts = new List<IAccount>();

        internal PublicClientApplication(string clientId) { ClientId = clientId; }

        internal string ClientId { get; }

        public Task<IEnumerable<IAccount>> GetAccountsAsync()
        {
            lock (accounts) return Task.FromResult<IEnumerable<IAccount>>(accounts.ToList());
        }

        public AcquireTokenSilentParameterBuilder AcquireTokenSilent(IEnumerable<string> scopes, IAccount account) => new AcquireTokenSilentParameterBuilder(this, account);

        public AcquireTokenInteractiveParameterBuilder AcquireTokenInteractive(IEnumerable<string> scopes) => new AcquireTokenInteractiveParameterBuilder(this);

        public Task RemoveAsync(IAccount account)
        {
            lock (accounts) accounts.RemoveAll(a => a.Username == account?.Username);
            return Task.CompletedTask;
        }

        internal AuthenticationResult SignIn(string username)
        {
            var account = new Account(username);
            lock (accounts)
            {
                accounts.RemoveAll(a => string.Equals(a.Username, username, StringComparison.OrdinalIgnoreCase));
                accounts.Add(account);
            }
            return new AuthenticationResult(account);
        }

        internal IAccount FindAccount(IAccount account)
        {
            lock (accounts) return accounts.FirstOrDefault(a => string.Equals(a.Username, account.Username, StringComparison.OrdinalIgnoreCase));
        }
    }

    public class AcquireTokenSilentParameterBuilder
    {
        private readonly PublicClientApplication app;
        private readonly IAccount account;

        internal AcquireTokenSilentParameterBuilder(PublicClientApplication app, IAccount account) { this.app = app; this.account = account; }

        public Task<AuthenticationResult> ExecuteAsync()
        {
            if (account == null)
                throw new MsalUiRequiredException("user_null", "No account or login hint was passed to the AcquireTokenSilent call.");
            var cached = app.FindAccount(account)
                ?? throw new MsalUiRequiredException("no_tokens_found", "No token found in the cache for this account.");
            return Task.FromResult(new AuthenticationResult(cached));
        }
    }

    internal class Account : IAccount
    {
        public Account(string username) { Username = username; }
        public string Username { get; }
    }

    public class AuthenticationResult
    {
        internal AuthenticationResult(IAccount account) { AccessToken = account.Username; }

        /// <summary>The signed-in account's e-mail address: the Bearer token the CXApi stand-in accepts.</summary>
        public string AccessToken { get; }
    }

    public class MsalException : Exception
    {
        public MsalException(string errorCode, string errorMessage) : base(errorMessage) { ErrorCode = errorCode; }
        public string ErrorCode { get; }
    }

    public class MsalUiRequiredException : MsalException
    {
        public MsalUiRequiredException(string errorCode, string errorMessage) : base(errorCode, errorMessage) { }
    }
}
