// The Android stand-in: the Android libraries the app calls — ZXing.Net.Mobile's scanner (answers with the code given
// to the device as text, or read by ZXing.Net from the image put in front of the camera) and Square's OkHttp (HttpClient underneath, to this machine only; other hosts and no network give an IOException, unless
// LORDAVIO_OUTSIDE_HOST names this machine's address to send other hosts to).
using System.IO;
using System.Net.Http;
using System.Threading.Tasks;
using Android.Device;

namespace ZXing.Mobile
{
    public class MobileBarcodeScanner
    {
        public static void Initialize(Android.App.Application app) { }
        public bool UseCustomOverlay { get; set; }
        public Android.Views.View CustomOverlay { get; set; }
        /// <summary>
        /// The next code queued on the device (command "scan TEXT"), else the code read from the next image in front of the
        /// camera (command "camera PATH"); null when neither gives one, as when the user backs out.
        /// </summary>
        public Task<ZXing.Result> Scan() => Task.Run(() =>
        {
            if (AndroidDevice.Current.TakeScan() is { } text) return new ZXing.Result(text, null, null, ZXing.BarcodeFormat.QR_CODE);
            if (AndroidDevice.Current.TakeCameraFile() is not { } path) return null;
            var image = StbImageSharp.ImageResult.FromMemory(File.ReadAllBytes(path), StbImageSharp.ColorComponents.RedGreenBlueAlpha);
            return new ZXing.BarcodeReaderGeneric().Decode(new ZXing.RGBLuminanceSource(image.Data, image.Width, image.Height, ZXing.RGBLuminanceSource.BitmapFormat.RGBA32));
        });
    }
}

namespace ZXing.Net.Mobile.Android
{
    public static class PermissionsHandler
    {
        public static void OnRequestPermissionsResult(int requestCode, string[] permissions, global::Android.Content.PM.Permission[] grantResults) { }
    }
}

namespace Square.OkHttp3
{
    public class OkHttpClient : Java.Lang.Object
    {
        private static readonly HttpClient http = new HttpClient { Timeout = TimeSpan.FromSeconds(30) };
        public ICall NewCall(Request request) => new Call(request);

        public class Builder : Java.Lang.Object
        {
            public OkHttpClient Build() => new OkHttpClient();
        }

        private sealed class Call : Java.Lang.Object, ICall
        {
            private readonly Request request;
            public Call(Request request) { this.request = request; }
            public Response Execute()
            {
                // The device reaches only this machine (the stand-in servers); outside hosts fail as with no network, unless
                // LORDAVIO_OUTSIDE_HOST names this machine's address (http://127.0.0.1:PORT) to send them to, path and query kept.
                var outside = Environment.GetEnvironmentVariable("LORDAVIO_OUTSIDE_HOST");
                var url = request.Url.IsLoopback || string.IsNullOrEmpty(outside) ? request.Url : new Uri(new Uri(outside), request.Url.PathAndQuery);
                if (!AndroidDevice.Current.NetworkOn || !url.IsLoopback) throw new Java.Net.UnknownHostException("Unable to resolve host \"" + request.Url.Host + "\": No address associated with hostname");
                try
                {
                    var r = http.GetAsync(url).GetAwaiter().GetResult();
                    return new Response((int)r.StatusCode, new ResponseBody(r.Content.ReadAsByteArrayAsync().GetAwaiter().GetResult()));
                }
                catch (HttpRequestException e) { throw new Java.IO.IOException(e.Message); }
                catch (TaskCanceledException e) { throw new Java.Net.SocketTimeoutException(e.Message); }
            }
        }
    }

    public interface ICall : global::Android.Runtime.IJavaObject { Response Execute(); }

    public class Request : Java.Lang.Object
    {
        private Request(Uri url) { Url = url; }
        internal Uri Url { get; }
        public class Builder : Java.Lang.Object
        {
            private Uri url;
            public Builder Url(string value) { url = new Uri(value); return this; }
            public Builder Url(Java.Net.URL value) { url = new Uri(value.ToString()); return this; }
            public Request Build() => new Request(url ?? throw new Java.Lang.IllegalStateException("url == null"));
        }
    }

    public class Response : Java.Lang.Object
    {
        private readonly ResponseBody body;
        internal Response(int code, ResponseBody body) { Code = code; this.body = body; }
        public int Code { get; }
        public ResponseBody Body() => body;
    }

    public class ResponseBody : Java.Lang.Object
    {
        private readonly byte[] bytes;
        internal ResponseBody(byte[] bytes) { this.bytes = bytes; }
        public Stream ByteStream() => new MemoryStream(bytes, false);
        public string String() => System.Text.Encoding.UTF8.GetString(bytes);
        public void Close() { }
    }
}

namespace Java.Net
{
    public class URL : Java.Lang.Object
    {
        private readonly Uri uri;
        public URL(string spec)
        {
            if (!Uri.TryCreate(spec, UriKind.Absolute, out uri)) throw new MalformedURLException("no protocol: " + spec);
        }
        public string Host => uri.Host;
        public string Path => uri.AbsolutePath;
        public override string ToString() => uri.OriginalString;
    }
    public class MalformedURLException : Java.IO.IOException { public MalformedURLException(string message) : base(message) { } }
    public class UnknownHostException : Java.IO.IOException { public UnknownHostException(string message) : base(message) { } }
    public class SocketTimeoutException : Java.IO.IOException { public SocketTimeoutException(string message) : base(message) { } }
}
