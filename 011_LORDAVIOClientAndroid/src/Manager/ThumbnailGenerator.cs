/*
 * Renders PDF pages to image files in the background in two sizes: a compressed thumbnail at scale
 * 0.3, and a normal-size image whose scale depends on the page area. AddTask queues a page through
 * MaintainTaskInternal, which also starts DoWork when no worker is active. The worker takes the
 * highest-priority idle task, exports it with ExportImage, removes it and calls OnTaskComplete.
 * The task list and the isRunning flag are shared by callers and worker and are changed under a
 * static lock. Dispose cancels the token and drops the document, the viewer and the list.
 */
namespace LORDAVIO.Client.Android.Manager;

using global::Android.Content;
using global::Android.Graphics;
using Syncfusion.Maui.PdfViewer;
using Syncfusion.Pdf;
using Syncfusion.Pdf.Parsing;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;

class ThumbnailGenerator : IDisposable
{
    private const int IMAGE_MAX_SIZE = 52000000;
    private const string TAG = nameof(ThumbnailGenerator);

    /// <summary>
    /// True while a DoWork run is active or about to restart. It is set and cleared under _lock, so
    /// only one worker loop runs per instance.
    /// </summary>
    private bool isRunning;

    /// <summary>
    /// Held weakly so the generator does not keep the viewer alive, and the worker stops once the
    /// target is gone.
    /// </summary>
    private WeakReference<SfPdfViewer> pdfViewer;

    /// <summary>
    /// Used both as the composite format for file names and as the base passed to Path.Combine in
    /// ExportImage.
    /// </summary>
    private String revisionFileThumbPathFormat;

    /// <summary>
    /// Static, so one lock is shared by every generator instance.
    /// </summary>
    private static readonly object _lock = new object();

    /// <summary>
    /// Called with the page number, plus true for a compressed image or false for a normal-size
    /// one.
    /// </summary>
    internal Action<int, bool> OnTaskComplete;

    private PdfLoadedDocument pdfDocument;

    private IList<ThumbnailTask> tasks = new List<ThumbnailTask>();

    private CancellationTokenSource tokenSource;

    public ThumbnailGenerator(SfPdfViewer pdfViewer, PdfLoadedDocument pdfDocument, string revisionFileThumbPathFormat)
    {
        this.pdfViewer = new WeakReference<SfPdfViewer>(pdfViewer);
        this.revisionFileThumbPathFormat = revisionFileThumbPathFormat;
        this.pdfDocument = pdfDocument;
        tokenSource = new CancellationTokenSource();
    }

    /// <summary>
    /// Position is a 1-based page number, because ExportImage and the page lookup subtract 1.
    /// </summary>
    internal void AddTask(int position, bool isCompressed = true)
    {
        var task = new ThumbnailTask()
        {
            Position = position,
            TaskType = isCompressed ? ThumbnailTaskType.CompressedSize : ThumbnailTaskType.NormalSize
        };
        this.MaintainTaskInternal(task, true);
    }

    // true add sync task
    // return that can be running task
    // false return one task that is about ready to run
    private ThumbnailTask MaintainTaskInternal(ThumbnailTask task, bool isAdd)
    {
        lock (_lock)
        {
            if (isAdd)
            {
                // A page has at most one queued task per size, so adding a duplicate only adjusts
                // priority.
                var curTask = tasks.FirstOrDefault(t => t.Position == task.Position && t.TaskType == task.TaskType);
                if (curTask == null)
                {
                    //normal size image can not cancel and put to summit
                    if (task.TaskType == ThumbnailTaskType.NormalSize)
                    {
                        foreach (var item in tasks)
                        {
                            item.Priority = ThumbnailTaskPriority.Normal;
                        }
                        // A new normal-size task becomes the only High task so the worker picks it
                        // next, and all other tasks drop to Normal.
                        task.Priority = ThumbnailTaskPriority.High;
                    }
                    tasks.Add(task);
                }
                else
                {
                    if (task.IsRunning)
                    {
                        return task;
                    }
                    //normal size image can not cancel and put to summit
                    if (task.TaskType == ThumbnailTaskType.NormalSize)
                    {
                        foreach (var item in tasks)
                        {
                            item.Priority = ThumbnailTaskPriority.Normal;
                        }
                        curTask.Priority = ThumbnailTaskPriority.High;
                    }
                }
                // The worker is started inside the lock, which pairs with the continuation that
                // clears isRunning under the same lock.
                if (!isRunning)
                {
                    isRunning = true;
                    DoWork();
                }
                return task;
            }
            else
            {
                // With a null task this picks the next job: the first task not yet running that
                // has the highest priority, since OrderByDescending keeps insertion order among
                // equal values. It is marked running so it is not picked again.
                if (task == null)
                {
                    var task2Run = tasks.Where(x => !x.IsRunning).OrderByDescending(x => x.Priority).First();
                    task2Run.IsRunning = true;
                    return task2Run;
                }
                // With a task given, it is removed after its image is written or its export
                // failed.
                tasks.Remove(task);
                return task;
            }
        }
    }

    internal void DoWork()
    {
        this.LogDebug(TAG, "Generator Thumbnail Start--------->");
        Task.Run(() =>
        {
            // Compressed tasks continue this loop, but a normal-size task ends the run after one
            // page. The continuation then starts a new run if tasks remain.
            while (tasks.Any())
            {
                try
                {
                    if (tokenSource.Token.IsCancellationRequested)
                    {
                        break;
                    }
                    var task = MaintainTaskInternal(null, false);
                    this.LogDebug(TAG, $"Generator Thumbnail page {task.Position} and size {task.TaskType.ToString()}");
                    if (pdfViewer == null || !pdfViewer.TryGetTarget(out SfPdfViewer viewer))
                    {
                        break;
                    }
                    // Compressed images use a fixed 0.3 scale. Normal ones start at the viewer's
                    // maximum zoom and are reduced below.
                    float scale = task.TaskType == ThumbnailTaskType.CompressedSize ? 0.3f : (float)viewer.MaxZoomFactor;


                    if (task.TaskType == ThumbnailTaskType.CompressedSize)
                    {
                        try
                        {
                            if (tokenSource.Token.IsCancellationRequested)
                            {
                                break;
                            }
                            ExportImage(viewer, task, scale);
                            if (tokenSource.Token.IsCancellationRequested)
                            {
                                break;
                            }
                            MaintainTaskInternal(task, false);
                            OnTaskComplete?.Invoke(task.Position, true);
                            continue;
                        }
                        catch (Exception e)
                        {
                            MaintainTaskInternal(task, false);
                            throw e;
                        }
                    }

                    PdfPageBase pdfPage = pdfDocument.Pages[task.Position - 1];

                    // Lowers scale in 0.25 steps until width × height × 2 × scale² is at most
                    // 52,000,000. For a 612×792 page starting at 8, the limit needs scale at most
                    // about 7.32, so 8 → 7.75 → 7.5 → 7.25. Adding 0.2 gives 7.45, and the clamp
                    // to [1, 2.2] yields 2.2. A scale that ends below 0.8 becomes 1.
                    while (pdfPage.Size.Width * pdfPage.Size.Height * 2 * Math.Pow(scale, 2) > IMAGE_MAX_SIZE)
                    {
                        scale -= 0.25f;
                    }
                    scale += 0.2f;
                    scale = Math.Max(scale, 1);//for 2MB>x>1MB
                    scale = Math.Min(scale, 2.2f);//for 3MB<x<6MB
                    try
                    {

                        if (tokenSource.Token.IsCancellationRequested)
                        {
                            break;
                        }
                        ExportImage(viewer, task, scale);
                        if (tokenSource.Token.IsCancellationRequested)
                        {
                            break;
                        }
                        MaintainTaskInternal(task, false);
                        OnTaskComplete?.Invoke(task.Position, false);

                        break;
                    }
                    catch (Exception e)
                    {
                        MaintainTaskInternal(task, false);
                        throw e;
                    }
                }
                catch (Exception e)
                {
                    // An exception raised after cancellation ends the loop quietly. Others escape
                    // and fault the task, and the continuation still runs afterwards.
                    if (tokenSource.Token.IsCancellationRequested)
                    {
                        break;
                    }
                    throw e;
                }
            }
        }, tokenSource.Token)
         .ContinueWith(_ =>
         {
             // Clears isRunning and starts another DoWork run if tasks remain, so work resumes
             // after each normal-size page or after a failure.
             lock (_lock)
             {

                 isRunning = false;
                 if (tasks != null && tasks.Any())
                 {
                     isRunning = true;
                     DoWork();
                 }
                 if (!isRunning)
                 {
                     this.LogDebug(TAG, $"Generator Thumbnail Stop with tasks {tasks.Count}--------->");
                 }
             }
         });
    }

    private void ExportImage(SfPdfViewer sfPdfViewer, ThumbnailTask task, float scale)
    {
        var pagethumb = revisionFileThumbPathFormat;
        var pagethumbString = revisionFileThumbPathFormat;

        // For page 3, the format is filled with "3" for normal size or "s3" for compressed.
        var pagethumbfilename = string.Format(pagethumbString, task.TaskType == ThumbnailTaskType.NormalSize ? task.Position.ToString() : "s" + task.Position.ToString());
        string filePath = System.IO.Path.Combine(pagethumb, pagethumbfilename);
        var pdfConverter = new Syncfusion.Maui.PdfToImageConverter.PdfToImageConverter();
        pdfConverter.Load(sfPdfViewer.DocumentSource as Stream);
        using (MemoryStream ms = pdfConverter.Convert(task.Position - 1, scale) as MemoryStream)
        {
            // The integer division means only outputs of 21 MiB or more are decoded and re-encoded
            // as JPEG at quality 100. Smaller ones are written as converted.
            if (ms.Length / 1048576 > 20)
            {
                var originBitmap = BitmapFactory.DecodeByteArray(ms.ToArray(), 0, (int)ms.Length);//Please Notice! too large image will reflect error like 100M  data
                ms.Close();

                MemoryStream compressedms = new MemoryStream();
                originBitmap.Compress(Bitmap.CompressFormat.Jpeg, 100, compressedms);
                File.WriteAllBytes(filePath, compressedms.ToArray());
                compressedms.Close();
            }
            else
            {
                ms.Close();
                // MemoryStream.ToArray still returns the contents after Close.
                File.WriteAllBytes(filePath, ms.ToArray());
            }

        }

        //minimum processor likely to have memory issue
        if (task.TaskType == ThumbnailTaskType.NormalSize)
        {
            GC.Collect();
        }
    }

    public void Dispose()
    {
        if (pdfDocument != null)
        {
            pdfDocument.Dispose();
        }
        // Cancelling lets the worker leave at its next token check, and a null pdfViewer also
        // stops it at the viewer check.
        tokenSource?.Cancel();
        pdfDocument = null;
        pdfViewer = null;
        tasks?.Clear();
        tasks = null;
        GC.Collect();
    }

    internal enum ThumbnailTaskType : int
    {
        CompressedSize = 0,
        NormalSize,
    }

    internal enum ThumbnailTaskPriority : int
    {
        Normal = 0,
        High
    }

    /// <summary>
    /// IsRunning is set when the worker picks the task, and Priority decides which idle task runs
    /// next.
    /// </summary>
    internal class ThumbnailTask
    {
        public int Position { get; set; }

        public ThumbnailTaskType TaskType { get; set; }

        public ThumbnailTaskPriority Priority { get; set; }

        public bool IsRunning { get; set; }
    }
}
