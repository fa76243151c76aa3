/*
 * Builds service-client proxies for the central API over a basic HTTP binding. The single-proxy
 * initializer fixes a default endpoint and hands off to the multi-request initializer. The
 * multi-request initializer keeps the URL given to its constructor and builds a new client from it
 * on each Create call. For HTTPS URLs it also switches the binding to transport security and
 * changes process-wide networking settings before the client is made.
 */
using System;
using System.ServiceModel;
using LORDAVIO.Client.Connector.CXApi;
using ServerSide;

namespace LORDAVIO.Client.Connector
{
    /// <summary>
    /// Always returns a fresh CXApiServiceClient, so every caller gets its own proxy instance.
    /// Create() talks to the default server; Create(appurl) to the given one.
    /// </summary>
    public class WinsSingleProxyInitializer : IProxyInitializer
    {
        public IProjectCentre Create()
        {
            return Create("https://au.sitelink.example/api/24.12/CXApi.svc");
        }
        public IProjectCentre Create(string appurl)
        {
            // Delegates to a temporary WinsMutiRequestProxyInitializer, so both initializers build
            // clients with the same binding setup.
            return new WinsMutiRequestProxyInitializer(appurl).Create();
        }
    }

    public class WinsMutiRequestProxyInitializer : IProxyInitializer
    {
        string _apiUrl;
        public WinsMutiRequestProxyInitializer(string apiUrl)
        {
            this._apiUrl = apiUrl;
        }
        public IProjectCentre Create()
        {
            // Uses the constructor's URL; the Create(apiUrl) overload ignores it and uses its
            // argument.
            return Create(_apiUrl);
        }
        public IProjectCentre Create(string apiUrl)
        {
            // new Uri throws on a null or malformed URL before any binding is built.
            var endPointUri = new EndpointAddress(new Uri(apiUrl));
            var medWebBindingWithTextMessageEncoding = new BasicHttpBinding();
            if (apiUrl.ToUpper().StartsWith("HTTPS://"))
            {
                medWebBindingWithTextMessageEncoding.Security.Mode = BasicHttpSecurityMode.Transport;

                // SecurityProtocol and the validation callback live on the static
                // ServicePointManager, so they apply to every HTTP connection in the process, and
                // the handler is added again on each HTTPS Create.
                System.Net.ServicePointManager.SecurityProtocol = System.Net.SecurityProtocolType.Tls12;
                System.Net.ServicePointManager.ServerCertificateValidationCallback += new System.Net.Security.RemoteCertificateValidationCallback(
                      (sender, cert, chain, errors) =>
                      {
                          // Accepts a certificate only when the platform reports no policy errors.
                          if (errors == System.Net.Security.SslPolicyErrors.None)
                          {
                              return true;
                          }
                          return false;
                      });
            }

            // Twenty-minute send and receive timeouts, with message, buffer and reader quotas
            // raised to Int32.MaxValue, let large responses through; MaxDepth limits nesting to
            // 1024.
            medWebBindingWithTextMessageEncoding.SendTimeout = new System.TimeSpan(0, 20, 0);
            medWebBindingWithTextMessageEncoding.ReceiveTimeout = new System.TimeSpan(0, 20, 0);
            medWebBindingWithTextMessageEncoding.MaxReceivedMessageSize = System.Int32.MaxValue;
            medWebBindingWithTextMessageEncoding.ReaderQuotas.MaxArrayLength = Int32.MaxValue;
            medWebBindingWithTextMessageEncoding.ReaderQuotas.MaxStringContentLength = Int32.MaxValue;
            medWebBindingWithTextMessageEncoding.MaxBufferSize = Int32.MaxValue;
            medWebBindingWithTextMessageEncoding.ReaderQuotas.MaxBytesPerRead = Int32.MaxValue;
            medWebBindingWithTextMessageEncoding.ReaderQuotas.MaxDepth = 1024;
            return new CXApiServiceClient(medWebBindingWithTextMessageEncoding, endPointUri);
        }
    }
}
