// The stand-in for the remote CXApi service: hosts the CXApi contract with SoapCore at
// /api/24.12/CXApi.svc (SOAP 1.1 text, DataContractSerializer, as BasicHttpBinding sends it) on the
// loopback URL given by --urls, over the in-memory store loaded from data.json beside it; and the store's details page
// at /store/apps/details, with the app version that data.json gives.
using System.IO;
using System.Xml;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Http;
using Microsoft.Extensions.DependencyInjection;
using SoapCore;

namespace LORDAVIO.Stubs.CXApiServer
{
    public class Program
    {
        public const string ServicePath = "/api/24.12/CXApi.svc";

        public static void Main(string[] args)
        {
            Build(args).Run();
        }

        /// <summary>
        /// Builds the host; dataFile defaults to data.json beside the program.
        /// </summary>
        public static WebApplication Build(string[] args, string dataFile = null)
        {
            var builder = WebApplication.CreateBuilder(args);
            var store = Store.Load(dataFile ?? Path.Combine(AppContext.BaseDirectory, "data.json"));
            builder.Services.AddSoapCore();
            builder.Services.AddHttpContextAccessor();
            builder.Services.AddSingleton(store);
            builder.Services.AddSingleton<ICXApiService, CXApiService>();

            var app = builder.Build();
            var encoder = new SoapEncoderOptions { ReaderQuotas = XmlDictionaryReaderQuotas.Max };
            ((IApplicationBuilder)app).UseSoapEndpoint<ICXApiService>(ServicePath, encoder, SoapSerializer.DataContractSerializer, caseInsensitivePath: true);
            // The store's details page that the app's update check reads (the device sends outside hosts here when told to): its version line.
            app.MapGet("/store/apps/details", () => Results.Content($"<div itemprop=\"softwareVersion\">{store.Versions.StoreApp}</div>", "text/html"));
            return app;
        }
    }
}
