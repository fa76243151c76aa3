using Android.Content;
using Android.Runtime;
using Microsoft.Maui;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Embedding;
using Microsoft.Maui.Hosting;
using Microsoft.Maui.Platform;
using Syncfusion.Maui.PdfViewer;
using Syncfusion.Maui.Core.Hosting;
using MauiContext = Microsoft.Maui.Platform.AndroidMauiContext;

namespace LORDAVIO.Client.Android.UIHelper.UIManagers
{
    /// <summary>
    /// Hosts an embedded MAUI app so MAUI controls, such as the Syncfusion PDF viewer, can be
    /// placed in native Android views.
    /// </summary>
    public class MauiControlToView
    {
        protected MauiContext mauiContext;
        protected MauiApp mauiApp;
        private static MauiControlToView _instance;
        private static object _lock = new object();

        public static MauiControlToView Current
        {
            get
            {
                // The null check and creation both sit inside the lock, so concurrent first
                // callers still share one instance and one built MauiApp.
                lock (_lock)
                {
                    if (_instance == null)
                    {
                        _instance = new MauiControlToView();
                    }
                }

                return _instance;
            }
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="MauiControlToView"/> class.
        /// </summary>
        public MauiControlToView()
        {

            MauiAppBuilder builder = MauiApp.CreateBuilder();

            builder.UseMauiEmbedding<Application>();
            // Syncfusion core has to be registered before Build, because the builder's services
            // are fixed once the app is built.
            builder.ConfigureSyncfusionCore();
            mauiApp = builder.Build();
        }

        /// <summary>
        /// Converts the maui SfPdfViewer element to native view.
        /// </summary>
        /// <param name="pdfViewer">SfPdfViewer object.</param>
        /// <param name="context">Context object.</param>
        /// <returns>Native android view of SfPdfViewer.</returns>
        public global::Android.Views.View SfPdfViewerToView(SfPdfViewer pdfViewer, Context context)
        {
            // Every call builds a new MauiContext bound to the given Android context and replaces
            // the shared one. The viewer is then converted with that context.
            Current.mauiContext = new MauiContext(Current.mauiApp.Services, context);
            pdfViewer.HorizontalOptions = LayoutOptions.Center;
            pdfViewer.VerticalOptions = LayoutOptions.Center;
            var view = pdfViewer.ToPlatform(Current.mauiContext);

            return view;
        }

        /// <summary>
        /// Converts the maui view element to native view.
        /// </summary>
        /// <param name="mauiView">Maui view object.</param>
        /// <param name="context">Context object.</param>
        /// <returns>Native android view of View.</returns>
        public global::Android.Views.View MauiToView(View mauiView, Context context)
        {
            // Replaces the shared context in the same way as SfPdfViewerToView.
            Current.mauiContext = new MauiContext(Current.mauiApp.Services, context);
            return mauiView.ToPlatform(Current.mauiContext);
        }
    }
}
