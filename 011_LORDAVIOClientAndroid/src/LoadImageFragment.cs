/*
 * Shows a dialog-style fragment that lets the user pick one picture or video from device storage
 * and reports the chosen path through CompleteImageSelect before it dismisses. When the activity
 * is created it binds views and sets up the title bar. It then queries the media store for images
 * and for videos in parallel, merges both into one newest-first grid, and builds a folder list
 * that also holds two synthetic "All Videos" and "All Pictures" entries. The folder popup swaps
 * the grid's data between a real directory and those synthetic lists. Whether mImgDir is null
 * tells the grid click handler whether item keys are bare file names or full paths. A cancellation
 * token, cancelled in OnDestroy, stops the scans and skips UI updates once the fragment is being
 * destroyed.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Android.App;
using Android.Content;
using Android.Database;
using Android.Graphics;
using Android.Media;
using Android.Net;
using Android.OS;
using Android.Provider;
using Android.Util;
using Android.Views;
using Android.Widget;
using AndroidX.Fragment.App;
using LORDAVIO.Client.Core;
using Fragment = AndroidX.Fragment.App.Fragment;
using Math = System.Math;

namespace LORDAVIO.Client.Android
{
    public class LoadImageFragment : BaseFragment
    {
        /// <summary>
        /// Directory whose files the grid currently shows. It is null on first load and when an
        /// "All" entry is chosen; in those cases the grid keys are already absolute paths.
        /// </summary>
        Java.IO.File mImgDir;
        /// <summary>
        /// Grid data: Key is a bare file name when mImgDir is set and an absolute path otherwise;
        /// Value is true for videos.
        /// </summary>
        List<KeyValuePair<string, bool>> mImgs;

        GridView mGirdView;
        LoadImageAdapter mAdapter;
        RelativeLayout mBottomLy;
        TextView mChooseDir;
        TextView mImageCount;
        /// <summary>
        /// Size of the merged picture-and-video list, set once in GetImages and shown by Data2View.
        /// </summary>
        int totalCount;
        /// <summary>
        /// Absolute video paths ordered oldest first by last-modified time; they back the "All
        /// Videos" entry.
        /// </summary>
        List<string> totalVideos;
        /// <summary>
        /// Absolute image paths in the same oldest-first order; they back the "All Pictures" entry.
        /// </summary>
        List<string> totalPictures;
        /// <summary>
        /// Screen height in pixels; the folder popup is sized to 70% of it.
        /// </summary>
        int mScreenHeight;

        /// <summary>
        /// Stays null until scanning succeeds, so tapping the bottom bar does nothing while
        /// loading.
        /// </summary>
        ListImageDirPopupWindow mListImageDirPopupWindow;

        /// <summary>
        /// Folder entries from both scans with duplicates removed, preceded by the two synthetic
        /// entries at index 0 and 1.
        /// </summary>
        List<ImageFolder> mImageFloders = new List<ImageFolder>();

        /// <summary>
        /// Cancelled in OnDestroy and checked by both scans and after the awaits in GetImages.
        /// </summary>
        CancellationTokenSource source = new CancellationTokenSource();

        public override string TagTitle => "LoadImage";

        /// <summary>
        /// Raised with the absolute path of the tapped grid item, just before the dialog closes.
        /// </summary>
        public event System.EventHandler<string> CompleteImageSelect;

        public override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            SetStyle(AndroidX.Fragment.App.DialogFragment.StyleNormal, 16973837);
            Cancelable = true;
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState) =>
            inflater.Inflate(Resource.Layout.dialog_loadimage, container, false);

        public override void OnActivityCreated(Bundle savedInstanceState)
        {
            base.OnActivityCreated(savedInstanceState);

            var outMetrics = new DisplayMetrics();
            Activity.WindowManager.DefaultDisplay.GetMetrics(outMetrics);
            // The height must be read before GetImages finishes, because InitListDirPopupWindw
            // uses it.
            mScreenHeight = outMetrics.HeightPixels;

            InitView();
            InitCommonTitle(View);
            // GetImages returns at its first await, so InitEvent attaches handlers while scanning
            // is still running; the grid and popup are filled in later.
            GetImages();
            InitEvent();
        }

        protected override void InitCommonTitle(View view)
        {
            base.InitCommonTitle(view);
            CommonTitle.Text = "Choose Existing Photo";

            RightText.Text = "Cancel";
            // Cancel closes the dialog without raising CompleteImageSelect.
            RightText.Click += (s, e) =>
            {
                Dismiss();
            };
            RightText.Visibility = ViewStates.Visible;
            BackText.Text = "Photo";
        }

        protected override void HandleBackPress(object sender, EventArgs e)
        {
            Dismiss();
        }

        /// <summary>
        /// Fills the grid with the merged list. mImgDir is still null on first load, so the adapter
        /// gets a null directory and treats keys as full paths.
        /// </summary>
        void Data2View()
        {
            if (mImgs == null || !mImgs.Any())
            {
                Toast.MakeText(Activity, "no picture or video", ToastLength.Short).Show();
                return;
            }

            mAdapter = new LoadImageAdapter(Activity, mImgs, Resource.Layout.grid_item, mImgDir?.AbsolutePath);
            mGirdView.Adapter = mAdapter;
            mImageCount.Text = totalCount.ToString() ?? "";
            mChooseDir.Text = "All Pictures & Videos";
        }

        void HandleImageSelect(object sender, string imagePath)
        {
            CompleteImageSelect?.Invoke(this, imagePath);
            Dismiss();
        }


        /// <summary>
        /// Builds the folder popup only once, full width and 70% of screen height, over the folder
        /// list as it is after scanning.
        /// </summary>
        void InitListDirPopupWindw()
        {
            if (mListImageDirPopupWindow == null)
            {
                mListImageDirPopupWindow = new ListImageDirPopupWindow(ViewGroup.LayoutParams.MatchParent,
             (int)(mScreenHeight * 0.7), mImageFloders,
             LayoutInflater.From(Activity).Inflate(Resource.Layout.list_dir, null));
                // Undoes the 0.3 window dimming that the bottom-bar click applies when the popup
                // opens.
                mListImageDirPopupWindow.DismissEvent += (s, e) =>
                {
                    WindowManagerLayoutParams lp = Activity.Window.Attributes;
                    lp.Alpha = 1.0f;
                    Activity.Window.Attributes = lp;
                };

                mListImageDirPopupWindow.OnImageDirSelected += (s, e) =>
                {
                    // Synthetic entries are recognised by an empty Path together with their name.
                    // A real folder named "All Pictures" has a non-empty path and takes the
                    // directory branch.
                    var flag = e.Path == "" && (e.Name == "All Pictures" || e.Name == "All Videos");
                    if (!flag)
                    {
                        mImgDir = new Java.IO.File(e.Path);

                        // Re-lists the chosen directory instead of reusing scan results, so both
                        // kinds of media in it appear, newest first, keyed by bare name. For
                        // /sdcard/DCIM holding a.jpg and b.mp4, the keys are "a.jpg" (false) and
                        // "b.mp4" (true).
                        mImgs = mImgDir.ListFiles()
                              .Where(r => r.IsFile && (IsImage(r.Name) || IsVideo(r.Name)))
                                       .OrderByDescending(r => r.LastModified())
                                       .Select(x => new KeyValuePair<string, bool>(x.Name, IsVideo(x.Name)))
                                      .ToList();
                        mAdapter.UpdateDataSource(mImgs, mImgDir.AbsolutePath);
                    }
                    else
                    {
                        mImgDir = null;
                        // Any synthetic name other than "All Pictures" reaching this line is "All
                        // Videos".
                        mImgs = e.Name == "All Pictures" ? totalPictures.Select(x=> new KeyValuePair<string, bool>(x,false)).ToList() : totalVideos.Select(x=> new KeyValuePair<string, bool>(x,true)).ToList();
                        mAdapter.UpdateDataSource(mImgs, null);
                    }
                    // The count shown comes from the folder entry as computed at scan time, not
                    // from mImgs.Count. For a real folder that scan counted only one media kind.
                    mImageCount.Text = e.Count.ToString() ?? "";
                    mChooseDir.Text = e.Name;
                    mListImageDirPopupWindow.Dismiss();

                };
            }
        }

        /// <summary>
        /// Loads everything once: checks storage, scans in the background, merges results off the
        /// UI thread, then fills the grid and builds the popup back on the calling context.
        /// </summary>
        async void GetImages()
        {
            // Without mounted external storage nothing is scanned, and the popup and grid stay
            // empty.
            if (global::Android.OS.Environment.ExternalStorageState != global::Android.OS.Environment.MediaMounted)
            {
                Toast.MakeText(this.Activity, "No SDCard", ToastLength.Short).Show();
                return;
            }
            StartLoading();
            try
            {
                // Runs the image and video scans at the same time. results[0] holds the images and
                // results[1] the videos. The token only stops a task that has not started yet; the
                // scans also check it themselves.
                var results = await Task.WhenAll(Task.Run(ScanImages, source.Token), Task.Run(ScanVideos, source.Token));
                await Task.Run(() =>
                {
                    mImgs = new List<KeyValuePair<string, bool>>();
                    var images = results[0].Item1.ToList();
                    images.AddRange(results[1].Item1);
                    // Both kinds are merged newest first by last-modified time, and the video flag
                    // is taken from the path's extension.
                    mImgs.AddRange(images.OrderByDescending(r => r.LastModified()).Select(r => new KeyValuePair<string, bool>(r.AbsolutePath, IsVideo(r.AbsolutePath))));
                    totalCount = mImgs.Count;
                    mImageFloders.AddRange(results[0].Item2);
                    mImageFloders.AddRange(results[1].Item2);
                    // A folder holding both images and videos appears in both scan results;
                    // entries that ImageFolderCompare treats as equal are collapsed into one.
                    mImageFloders = mImageFloders.Distinct(new ImageFolderCompare()).ToList();
                    totalVideos = results[1].Item1.OrderBy(r => r.LastModified()).Select(x => x.AbsolutePath).ToList();
                    totalPictures = results[0].Item1.OrderBy(r => r.LastModified()).Select(x => x.AbsolutePath).ToList();
                    // Inserting at 0 and then at 1 puts "All Videos" first and "All Pictures"
                    // second. Their cover is element 0 of an oldest-first list, or an empty string
                    // when the list is empty.
                    mImageFloders.Insert(0, new ImageFolder() { Name = "All Videos", Count = totalVideos.Count, FirstImagePath = totalVideos.Any() ? totalVideos[0] : "", Path = "" });
                    mImageFloders.Insert(1, new ImageFolder() { Name = "All Pictures", Count = totalPictures.Count, FirstImagePath = totalPictures.Any() ? totalPictures[0] : "", Path ="" });
                }, source.Token);
              
            }
            catch (Exception)
            {
                // If the fragment is still alive, loading stops and the user is told nothing
                // could be shown.
                if (Context == null || this.IsDetached || source.Token.IsCancellationRequested) return;
                StopLoading();
                Toast.MakeText(Activity, "no picture or video", ToastLength.Short).Show();
                return;
            }
            // Skips all UI work if the fragment has lost its context, is detached, or was
            // destroyed during the scan.
            if (Context == null || IsDetached || source.Token.IsCancellationRequested) return;
            StopLoading();
            Data2View();
            InitListDirPopupWindw();
        }

        public override void OnDestroy()
        {
            // Cancels before base teardown so a pending GetImages continuation sees the request
            // and leaves the views alone.
            source.Cancel();
            base.OnDestroy();
        }


        (IList<Java.IO.File>, IList<ImageFolder>) ScanImages()
        {
            // Keeps one album per parent folder of the media-store rows. Files are taken from a
            // listing of that folder, not from the cursor, so later rows in the same folder only
            // hit the duplicate check.
            var mTmpFileList = new List<Java.IO.File>();
            var mAlbumList = new List<ImageFolder>();
            var mDirPaths = new HashSet<string>();
            if (source.Token.IsCancellationRequested)
            {
                // A scan started after cancellation returns empty lists, so the merge in GetImages
                // still gets well-formed tuples.
                var temp = (new List<Java.IO.File>(), new List<ImageFolder>());
                return temp;
            }

            global::Android.Net.Uri mImageUri = MediaStore.Images.Media.ExternalContentUri;
            ContentResolver contentResolver = Activity.ContentResolver;
            // Only JPEG and PNG rows are requested, ordered by modification date, so each folder's
            // cover is its first matching row in that order.
            ICursor mCursor = contentResolver.Query(mImageUri, null, "mime_type=? or mime_type=?",
            new string[] { "image/jpeg", "image/png" }, MediaStore.Images.Media.InterfaceConsts.DateModified);
            while (mCursor.MoveToNext())
            {
                string path = mCursor.GetString(mCursor.GetColumnIndex("_data"));
                var parentFile = new Java.IO.File(path).ParentFile;
                // A path with no parent, such as a root entry, cannot form an album and is
                // skipped.
                if (parentFile == null)
                {
                    continue;
                }

                String dirPath = parentFile.AbsolutePath;
                ImageFolder imageFolder = null;
                //利用一个HashSet防止多次扫描同一文件夹
                if (mDirPaths.Contains(dirPath))
                {
                    continue;
                }

                mDirPaths.Add(dirPath);
                //初始化imageFloder

                imageFolder = new ImageFolder();
                imageFolder.Path = dirPath;
                imageFolder.Name = System.IO.Path.GetFileName(dirPath);
                imageFolder.FirstImagePath = path;


                // Counts .jpg, .jpeg and .png files in the folder. The extension check is
                // case-sensitive, so "IMG.JPG" is neither counted nor listed.
                var picSize = parentFile.ListFiles()
                        .Where(r => r.IsFile && IsImage(r.Name));
                imageFolder.Count = picSize.Count();

                mAlbumList.Add(imageFolder);

                mTmpFileList.AddRange(picSize);
            }
            mCursor.Close();
            // Albums are sorted by folder name before being returned.
            mAlbumList = mAlbumList.OrderBy(r => r.Name).ToList();
            return (mTmpFileList, mAlbumList);
        }

        (IList<Java.IO.File>, IList<ImageFolder>) ScanVideos()
        {
            // Works like ScanImages, but queries every video newest first and uses a thumbnail
            // image as each folder's cover.
            var mTmpFileList = new List<Java.IO.File>();
            var mAlbumList = new List<ImageFolder>();
            var mDirPaths = new HashSet<string>();

            if (source.Token.IsCancellationRequested)
            {
                var temp = (new List<Java.IO.File>(), new List<ImageFolder>());
                return temp;
            }


            global::Android.Net.Uri mImageUri = MediaStore.Video.Media.ExternalContentUri;
            ContentResolver contentResolver = Activity.ContentResolver;

            string[] IMAGE_PROJECTION = new[] { MediaStore.Video.Media.InterfaceConsts.Data, MediaStore.Video.Media.InterfaceConsts.Id,
         MediaStore.Video.Media.InterfaceConsts.Title,MediaStore.Video.Media.InterfaceConsts.DateAdded, MediaStore.Video.Media.InterfaceConsts.DateModified, "duration" };
            string sortOrder = MediaStore.Video.Media.InterfaceConsts.DateModified + " desc";
            ICursor mCursor = contentResolver.Query(mImageUri, IMAGE_PROJECTION, null, null, sortOrder);
            var THUMBNAIL_PROJECTION = new string[] { MediaStore.Video.Media.InterfaceConsts.Data, MediaStore.Video.Thumbnails.VideoId };
            var selection = MediaStore.Video.Thumbnails.VideoId + "=?";
            var path1 = string.Empty;
            while (mCursor.MoveToNext())
            {
                string path = mCursor.GetString(mCursor.GetColumnIndex("_data"));
                long id = mCursor.GetLong(mCursor.GetColumnIndexOrThrow(MediaStore.Images.Media.InterfaceConsts.Id));
                var parentFile = new Java.IO.File(path).ParentFile;
                if (parentFile == null)
                {
                    continue;
                }

                String dirPath = parentFile.AbsolutePath;
                ImageFolder imageFolder = null;

                // Cancellation is checked for every row, because each row can involve a thumbnail
                // query or frame extraction.
                if (source.Token.IsCancellationRequested)
                {
                    var temp = (new List<Java.IO.File>(), new List<ImageFolder>());
                    return temp;
                }

                path1 = string.Empty;
                // The thumbnail lookup runs for every row before the folder duplicate check; only
                // the first row's result in each folder becomes the cover.
                var cr = Context.ContentResolver.Query(MediaStore.Video.Thumbnails.ExternalContentUri, THUMBNAIL_PROJECTION, selection, new string[] { id.ToString() }, null);
                if (cr.MoveToFirst())
                {
                    path1 = cr.GetString(cr.GetColumnIndexOrThrow(MediaStore.Video.Media.InterfaceConsts.Data));
                }

                if (string.IsNullOrEmpty(path1))
                {
                    // When the media store has no thumbnail, one is generated and cached. This can
                    // yield null if no frame can be read.
                    path1 = GenerateThumbnail(path);
                }
                cr.Close();
                //利用一个HashSet防止多次扫描同一文件夹
                if (mDirPaths.Contains(dirPath))
                {
                    continue;
                }

                mDirPaths.Add(dirPath);
                //初始化imageFloder
                imageFolder = new ImageFolder();
                imageFolder.Path = dirPath;
                imageFolder.Name = System.IO.Path.GetFileName(dirPath);
                imageFolder.FirstImagePath = path1;

                var picSize = parentFile.ListFiles()
                        .Where(r => r.IsFile && IsVideo(r.Name));
                imageFolder.Count = picSize.Count();

                mAlbumList.Add(imageFolder);
                mTmpFileList.AddRange(picSize);
            }
            mCursor.Close();
            mAlbumList = mAlbumList.OrderBy(r => r.Name).ToList();
            return (mTmpFileList, mAlbumList);

        }

        /// <summary>
        /// Returns a cached JPEG path named after the video file plus ".jpg" under the attachment
        /// cache directory. For example, clip.mp4 maps to cache/clip.mp4.jpg, and an existing file
        /// is reused without decoding.
        /// </summary>
        string GenerateThumbnail(string path)
        {
            if (string.IsNullOrEmpty(path))
            {
                return null;
            }
            string fileName = System.IO.Path.GetFileName(path);
            fileName += ".jpg";

            string parentPath = CXApplication.Current.FileService.AttachmentDirectory + "/cache";
            if (!System.IO.File.Exists(parentPath))
            {
                System.IO.Directory.CreateDirectory(parentPath);
            }
            Java.IO.File parentDir = new Java.IO.File(parentPath);
            Java.IO.File file = new Java.IO.File(parentDir, fileName);
            if (!file.Exists())
            {
                var bm = CreateVideoThumbnail(path);
                if (bm == null)
                {
                    return null;
                }
                using (var fs = System.IO.File.Open(file.AbsolutePath, System.IO.FileMode.Create))
                {
                    // The frame is written at JPEG quality 50 and the bitmap is recycled once the
                    // file is closed.
                    bm.Compress(Bitmap.CompressFormat.Jpeg, 50, fs);
                    fs.Flush();
                }
                bm.Recycle();
            }
            return file.AbsolutePath;
        }

        /// <summary>
        /// Grabs a frame through MediaMetadataRetriever and releases the retriever in every case.
        /// </summary>
        Bitmap CreateVideoThumbnail(string path)
        {
            var retriever = new MediaMetadataRetriever();
            Bitmap bitmap = null;
            try
            {
                retriever.SetDataSource(path);
                bitmap = retriever.FrameAtTime;
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                retriever.Release();
            }
            if (bitmap != null)
            {
                int width = bitmap.Width;
                int height = bitmap.Height;
                int max = Math.Max(width, height);
                // Scales the frame so its longer side is 512. For 1920x1080, the scale is 512/1920
                // ≈ 0.2667, giving 512x288; a 400x300 frame is kept as is.
                if (max > 512)
                {
                    float scale = 512f / max;
                    double w = Math.Round(scale * width);
                    double h1 = Math.Round(scale * height);
                    bitmap = Bitmap.CreateScaledBitmap(bitmap, (int)w, (int)h1, true);
                }
            }
            return bitmap;
        }

        void InitView()
        {
            mGirdView = View.FindViewById<GridView>(Resource.Id.id_gridView);
            mChooseDir = View.FindViewById<TextView>(Resource.Id.id_choose_dir);
            mImageCount = View.FindViewById<TextView>(Resource.Id.id_total_count);
            mBottomLy = View.FindViewById<RelativeLayout>(Resource.Id.id_bottom_ly);
        }

        void InitEvent()
        {

            /**
             * 为底部的布局设置点击事件，弹出popupWindow
             */
            mBottomLy.Click += (s, e) =>
            {
                // Has no effect until GetImages has built the popup.
                if (mListImageDirPopupWindow == null) return;
                mListImageDirPopupWindow.ShowAsDropDown(mBottomLy, 0, 0);
                //设置背景颜色变暗
                WindowManagerLayoutParams lp = Activity.Window.Attributes;
                lp.Alpha = 0.3f;
                Activity.Window.Attributes = lp;
            };

            mGirdView.ItemClick += (s, e) =>
            {
                // Rebuilds the full path when keys are bare names. For example, mImgDir
                // /sdcard/DCIM and key "a.jpg" give "/sdcard/DCIM/a.jpg".
                var imgPath = mImgDir != null ? mImgDir.AbsolutePath + "/" + mImgs[e.Position].Key : mImgs[e.Position].Key;
                HandleImageSelect(null, imgPath);
            };

        }

        bool IsImage(string fileName)
        {
            // The extension test is case-sensitive, so files ending in ".JPG" are not treated as
            // images.
            return fileName.EndsWith(".jpg") || fileName.EndsWith(".jpeg") || fileName.EndsWith(".png");
        }

        bool IsVideo(string fileName)
        {
            return fileName.EndsWith(".3gp") || fileName.EndsWith(".mp4") || fileName.EndsWith(".mkv") || fileName.EndsWith(".avi");
        }
    }

}
