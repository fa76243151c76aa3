/*
 * Lists the documents a fragment hands over, each with the value of its location field, and, when
 * opened with a coordinate, lets the user edit it and return it with a looked-up address.
 * StartActivity puts the document list in MyApplication's transfer store and OnCreate reads it
 * back, so the list must be put before the activity is created. Done is wired only when a
 * coordinate extra is present, and HandleDoneClick returns the result to the fragment under
 * REQUEST_MAP.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.OS;
using Android.Views;
using Android.Widget;
using LORDAVIO.Client.Android.Manager;
using LORDAVIO.Client.Connector.CXApi;
using Fragment = AndroidX.Fragment.App.Fragment;

namespace LORDAVIO.Client.Android
{
    /// <summary>
    /// The documents' locations: each document with the coordinate of its location field. Opened
    /// with a coordinate it moves that pin: Done returns the edited coordinate ("lat,lng") and its
    /// address to the page that opened it, as "coordinate" and "address".
    /// </summary>
    [Activity(ScreenOrientation = ScreenOrientation.Portrait)]
    public class MapActivity : BaseActivity
    {
        /// <summary>
        /// The request code the calling fragment's OnActivityResult receives with "coordinate" and
        /// "address".
        /// </summary>
        public const int REQUEST_MAP = 1010;
        /// <summary>
        /// The documents travel through the application's transfer store under this key, not inside
        /// the intent.
        /// </summary>
        private const string KEY_DOCUMENTS = "mapDocuments";
        private const string EXTRA_COORDINATE = "coordinate";
        private const string EXTRA_ADDRESS = "address";
        private const string EXTRA_TITLE = "title";

        private EditText coordinateText;
        private IList<CxDocument> documents;

        public static void StartActivity(Fragment fragment, PrjDocSetting prjDocSetting, IList<CxDocument> documents, string coordinate = null, string title = null)
        {
            // A null setting sends id 0, and a null title sends an empty string, so the header is
            // blank.
            var intent = new Intent(fragment.Context, typeof(MapActivity))
                .PutExtra("prjDocSettingId", prjDocSetting?.Id ?? 0)
                .PutExtra(EXTRA_TITLE, title ?? string.Empty);
            // Edit mode depends only on whether this extra is present, so even an empty string
            // switches it on.
            if (coordinate != null)
            {
                intent.PutExtra(EXTRA_COORDINATE, coordinate);
            }
            MyApplication.Current.PutTransVariable(KEY_DOCUMENTS, documents);
            fragment.StartActivityForResult(intent, REQUEST_MAP);
        }

        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            SetContentView(Resource.Layout.map_activity);
            InitCommonTitle();
            CommonTitle.Text = Intent.GetStringExtra(EXTRA_TITLE);
            // With nothing stored under the key, an empty list keeps the loop below from failing.
            documents = MyApplication.Current.GetTransVariable<IList<CxDocument>>(KEY_DOCUMENTS) ?? new List<CxDocument>();

            var list = FindViewById<LinearLayout>(Resource.Id.map_document_list);
            foreach (var document in documents)
            {
                list.AddView(new TextView(this) { Text = document.Reference + "  " + GetCoordinate(document) });
            }

            coordinateText = FindViewById<EditText>(Resource.Id.map_coordinate);
            // Without a coordinate the screen only lists documents, and Done stays hidden.
            if (Intent.HasExtra(EXTRA_COORDINATE))
            {
                coordinateText.Text = Intent.GetStringExtra(EXTRA_COORDINATE);
                coordinateText.Visibility = ViewStates.Visible;
                RightText.Text = "Done";
                RightText.Visibility = ViewStates.Visible;
                RightText.Click += HandleDoneClick;
            }
        }

        /// <summary>
        /// A document's pin: the value of its location field, "lat, lng".
        /// </summary>
        private static string GetCoordinate(CxDocument document)
        {
            // The first user field of type Location is used; a missing list, field or value gives
            // an empty string.
            return document.UserFieldValues?.FirstOrDefault(x => x.PrjDocSettingUserField?.UserField?.Type == UserFieldType.Location)?.UFValue ?? string.Empty;
        }

        /// <summary>
        /// The address is looked up from the coordinate off the UI thread; with no network it is empty.
        /// </summary>
        private async void HandleDoneClick(object sender, System.EventArgs e)
        {
            string coordinate = coordinateText.Text;
            var latlng = coordinate.Split(',');
            string address = string.Empty;
            // For "48.85, 2.35" both parts parse and the address is looked up; text that is not
            // two numbers skips the lookup but still returns with an empty address.
            if (latlng.Length >= 2 && double.TryParse(latlng[0], out var lat) && double.TryParse(latlng[1], out var lng))
            {
                // The lookup runs on a pool thread, and the await resumes on the UI thread before
                // SetResult and Finish.
                address = await Task.Run(() => LocationAddressHelper.GencodeLocationFromWebservice(lat, lng));
            }
            var data = new Intent().PutExtra(EXTRA_COORDINATE, coordinate).PutExtra(EXTRA_ADDRESS, address);
            SetResult(Result.Ok, data);
            Finish();
        }
    }
}
