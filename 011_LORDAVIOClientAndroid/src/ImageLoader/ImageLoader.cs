/*
 * Loads local image files into ImageViews in the background, shrinks them to about the view's size
 * and keeps them in an in-memory LRU cache. loadImage sends a cache hit straight to a UI-side
 * Handler. A cache miss becomes a Runnable that addTask puts on a shared task list, and addTask
 * then sends a message to a dedicated looper thread. For each message that thread hands one task
 * to a fixed thread pool and takes an mPoolSemaphore permit, which the task gives back when it
 * finishes; when the pool is busy, pending tasks wait in the list and FIFO or LIFO order decides
 * which runs next. Workers decode the file, cache the bitmap and post it back, and the UI Handler
 * shows it only if the view's tag still names that path.
 */
using Android.Graphics;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using Java.Interop;
using Java.Lang;
using Java.Lang.Reflect;
using Java.Util;
using Java.Util.Concurrent;
using Semaphore = Java.Util.Concurrent.Semaphore;
using Stream = System.IO.Stream;

namespace LORDAVIO.Client.Android.ImageLoader
{
    /// <summary>
    /// One instance is shared per process; init creates all the threading fields below, and lockObj
    /// guards both creating the instance and the task list.
    /// </summary>
    public class ImageLoader
    {


        /// <summary>
        /// 图片缓存的核心类
        /// </summary>
        private MyLruChche mLruCache;

        /// <summary>
        /// 线程池
        /// </summary>
        private IExecutorService mThreadPool;

        // 线程数：作用可控制图片的加载数量，防止oom
        private int mThreadCount = 1;

        /// <summary>
        /// 队列的调动方式
        /// </summary>
        private Type mType = Type.LIFO;

        /// <summary>
        /// 任务队列
        /// </summary>
        private LinkedList mTasks;

        /// <summary>
        /// 后台轮询线程
        /// </summary>
        private Java.Lang.Thread mPoolThread;

        /// <summary>
        /// Bound to the polling thread's Looper; it stays null until that thread has run
        /// Looper.Prepare and created it, which is why addTask may have to wait on mSemaphore.
        /// </summary>
        private Handler mPoolThreadHander;

        /// <summary>
        /// UI线程中的Handler
        /// </summary>
        private Handler mHandler;

        /// <summary>
        /// Starts with threadCount permits; the polling thread takes one after handing each task to
        /// the pool, and the task's finally block gives it back.
        /// </summary>
        private volatile Semaphore mPoolSemaphore;


        /// <summary>
        /// Starts at zero, so the first addTask that finds mPoolThreadHander still null blocks
        /// until the polling thread releases its single permit after creating the handler.
        /// </summary>
        private volatile Semaphore mSemaphore = new Semaphore(0);


        // private 修饰符双重检查加锁问题机制改变后使就正确了
        private static ImageLoader mInstance;


        /// <summary>
        /// 私有的构造方法
        /// </summary>
        /// <param name="threadCount"></param>
        /// <param name="type"></param>
        private ImageLoader(int threadCount, Type type)
        {
            init(threadCount, type);
        }

        /// <summary>
        /// One monitor for both getInstance overloads, getTask and addTask, so taking a task and
        /// adding one never overlap on mTasks.
        /// </summary>
        private static readonly object lockObj = new object();

        /// <summary>
        /// 获取实例对象，方法体静态，可直接调用
        /// </summary>
        /// <returns>ImageLoader对象</returns>
        public static ImageLoader getInstance()
        {
            // Double-checked locking: the outer test skips the lock once the instance exists, and
            // the inner test stops two first callers racing each other from both building a
            // loader. This overload uses one worker thread and LIFO order.
            if (mInstance == null)
            {
                lock (lockObj)
                {
                    if (mInstance == null)
                    {
                        mInstance = new ImageLoader(1, Type.LIFO);
                    }
                }
            }
            return mInstance;
        }





        /// <summary>
        /// Starts the polling thread first, then builds the cache, pool, permits and task list; the
        /// polling thread only runs tasks when it gets messages, and addTask sends those after the
        /// constructor has returned.
        /// </summary>
        private void init(int threadCount, Type type)
        {
            // 轮询线程
            mPoolThread = new Java.Lang.Thread(() =>
            {
                Looper.Prepare(); //为一个线程创建消息循环，并对该消息循环进行管理。

                // Runs on the polling thread, one message at a time; the message content is never
                // read, because each message just means one task was added.
                mPoolThreadHander = new Handler((m) =>
                {
                    // 线程池去取出一个任务进行执行
                    mThreadPool.Execute(getTask());
                    // 尝试有令牌
                    try
                    {
                        // When no permit is left this blocks the polling thread's looper, so later
                        // messages and their tasks wait until a running task finishes; an
                        // interruption is swallowed and the loop goes on.
                        mPoolSemaphore.Acquire(); // 当调用的时候，尝试获取令牌，如果获取到令牌就执行业务逻辑（int的值为1），反之进入线程排队（int的值小于1）
                    }
                    catch (InterruptedException e)
                    {
                    }
                });
                // 释放mSemaphore 表示mPoolThreadHander已经初始化完了
                mSemaphore.Release();
                Looper.Loop(); //运行消息队列中的消息：
            });
            mPoolThread.Start();

            // 获取内存大小
            int maxMemory = (int)Runtime.GetRuntime().MaxMemory();
            // One eighth of the runtime's heap limit in bytes, narrowed to int, becomes the cache
            // size; for a 268,435,456-byte limit that is 33,554,432.
            int keySize = maxMemory / 8;
            // item值大小
            mLruCache = new MyLruChche(keySize);
            // 创建线程池
            mThreadPool = Executors.NewFixedThreadPool(threadCount);

            // threadCount 能有几个线程使用，执行图片的线程任务
            mPoolSemaphore = new Semaphore(threadCount);

            // 任务队列：先进后出，后进先出的方式
            mTasks = new LinkedList();
            // 先进先出,后进后出的方式
            mType = type;
        }

        /// <summary>
        /// 从任务队列中取出一个方法
        /// </summary>
        /// <returns></returns>
        private Java.Lang.Runnable getTask()
        {
            // 此处要加锁，防止在多线程环境下出现问题
            lock (lockObj)
            {
                // FIFO takes the oldest request and LIFO the newest, so with LIFO the views asked
                // for most recently load first; any other mode gives null.
                if (mType == Type.FIFO)
                {
                    return (Java.Lang.Runnable)mTasks.RemoveFirst();// 先进先出,后进后出的方式
                }
                else if (mType == Type.LIFO)
                {
                    return (Java.Lang.Runnable)mTasks.RemoveLast(); // 先进后出，后进先出的方式
                }
                return null;
            }

        }

        /// <summary>
        /// 根据View大小获取图片大小
        /// </summary>
        /// <param name="imageView"></param>
        /// <returns></returns>
        private ImageSize getImageViewWidth(ImageView imageView)
        {
            // Picks a target size without loading anything. Each dimension tries, in turn, the
            // laid-out size, the layout parameter, the max value read by reflection and finally
            // the full screen, and keeps the first value above zero.
            ImageSize imageSize = new ImageSize();

            global::Android.Util.DisplayMetrics displayMetrics = imageView.Context.Resources.DisplayMetrics;
            ViewGroup.LayoutParams lp = imageView.LayoutParameters;
            // A WrapContent view reports the size of its content, so that value is skipped here; a
            // view not yet laid out reports 0 and also falls through.
            int width = lp.Width == WindowManagerLayoutParams.WrapContent ? 0 : imageView.Width;
            if (width <= 0)
            {
                // An explicit layout width such as 200 is used as it is; MatchParent and
                // WrapContent are negative constants and fall through.
                width = lp.Width;//获取imageView在layout中声明的宽度
            }
            if (width <= 0)
            {
                width = getImageViewFieldValue(imageView, "mMaxWidth");// 检查最大值
            }
            if (width <= 0)
            {
                // Last resort is the display width, so an unsized view samples the image for the
                // whole screen.
                width = displayMetrics.WidthPixels;
            }

            // Height goes through the same chain as width.
            int height = lp.Height == WindowManagerLayoutParams.WrapContent ? 0 : imageView.Height;
            if (height <= 0)
            {
                height = lp.Height;//获取imageView在layout中声明的高度
            }
            if (height <= 0)
            {
                height = getImageViewFieldValue(imageView, "mMaxHeight");// 检查最大值
            }
            if (height <= 0)
            {
                height = displayMetrics.HeightPixels;
            }

            imageSize.width = width;
            imageSize.height = height;

            return imageSize;

        }

        /// <summary>
        /// The arguments only matter for the call that creates the instance; once it exists, later
        /// calls return it unchanged whatever threadCount or type they pass.
        /// </summary>
        public static ImageLoader getInstance(int threadCount, Type type)
        {
            if (mInstance == null)
            {
                lock (lockObj)
                {
                    if (mInstance == null)
                    {
                        mInstance = new ImageLoader(threadCount, type);
                    }
                }
            }
            return mInstance;
        }

        #region 对外的方法

        /// <summary>
        /// 根据path为imageView设置图片
        /// </summary>
        /// <param name="path"></param>
        /// <param name="imageView"></param>
        public void loadImage(string path, ImageView imageView)
        {
            // The tag records the latest path asked for this view; a reused view gets a new tag,
            // and the result handler checks the tag before showing a bitmap.
            imageView.Tag = path;// 防止任务被领取后，因为图片加载的快而发生位置错乱的问题

            // Created on the thread of the first loadImage call and reused afterwards, so that
            // first call decides which thread applies every result.
            if (mHandler == null)
            {
                mHandler = new Handler((msg) =>
                {
                    // 获取得到图片，为imageView回调图片
                    ImgBeanHolder holder = (ImgBeanHolder)msg.Obj;
                    ImageView imageView1 = holder.imageView;
                    Bitmap bm = holder.bitmap;
                    string path1 = holder.path;
                    // If the view has since been given another path, the old bitmap is dropped;
                    // for example, a view loading a.jpg and then reused for b.jpg ignores the
                    // a.jpg result.
                    if (imageView1.Tag.ToString() == path1)
                    {
                        imageView1.SetImageBitmap(bm); // 设置图片
                    }
                });
            }

            // A cache hit also goes through the Handler, so the view is updated on the Handler's
            // thread after this method returns.
            Bitmap bitmap = getBitmapFromLruCache(path);// 先判断缓存
            if (bitmap != null) // 如果缓存不为空
            {
                ImgBeanHolder holder = new ImgBeanHolder();
                holder.bitmap = bitmap;
                holder.imageView = imageView;
                holder.path = path;
                Message message = Message.Obtain();// 从缓存中取出了图片
                message.Obj = holder;
                mHandler.SendMessage(message);
                return;

            }

            // 如果在缓存中没找到图片
            addTask(new Java.Lang.Runnable(() =>
            {
                // Runs on a pool thread; the finally block returns the permit whether decoding
                // works or throws, so a failed decode cannot leave the polling thread blocked.
                try
                {
                ImageSize imageSize = getImageViewWidth(imageView);
                int reqWidth = imageSize.width;
                int reqHeight = imageSize.height;

                // Gives null if the file cannot be decoded; addBitmapToLruCache then stores
                // nothing and the holder carries null.
                Bitmap bm = decodeSampledBitmapFromResource(path, reqWidth, reqHeight);

                // 把图片加入到缓存
                addBitmapToLruCache(path, bm);


                ImgBeanHolder holder = new ImgBeanHolder();
                // The bitmap is read back from the cache, so if another task already cached this
                // path, that stored bitmap is the one shown.
                holder.bitmap = getBitmapFromLruCache(path);
                holder.imageView = imageView;
                holder.path = path;
                Message message = Message.Obtain();// 从缓存中取出了图片
                message.Obj = holder;
                mHandler.SendMessage(message);
                }
                finally
                {
                    // 释放一个信号量：发送后，当前信号量释放1，后面信号量会加1执行
                    mPoolSemaphore.Release();
                }
            }));


        }

        /// <summary>
        /// 把任务添加到任务队列
        /// </summary>
        /// <param name="runnable"></param>
        private void addTask(Java.Lang.Runnable runnable)
        {

            // 完成队列的同步了操作
            lock (lockObj)
            {
                // Waiting while holding lockObj also blocks getTask and other callers until the
                // handler exists; mSemaphore is released only once, and only the first caller that
                // finds the handler null uses that permit.
                try
                {
                    // 请求信号量，防止mPoolThreadHandler为null，mHandler处于等待状态 。当线程被阻塞，
                    // 放到对于队列中，当Semaphore调用release()方法使信号量的性能结果大于0立马被唤醒
                    //  检查线程池是否就绪, 因为是单例模式，所以线程池第一次加载时mPoolThreadHander =null ，可能导致出现bug的概率很大
                    if (mPoolThreadHander == null)
                    {

                        mSemaphore.Acquire();//线程阻塞
                                             // 当线程被释放,Semaphore信号量+1,变成了1，然后跳出循环，执行后面的代码               
                    }
                }
                catch (InterruptedException e)
                {
                }

                // The task is queued before the message goes out, so the polling thread has a task
                // waiting for every message it handles.
                mTasks.Add(runnable); // 把任务加入到任务队列中
                // The handler never reads the message code; one message is sent for each task
                // added.
                mPoolThreadHander.SendEmptyMessage(0x110); // 在我们前面的初始化的轮询线程轮询队中添加队列
            }
        }

        #endregion 对外的方法

        #region 缓存相关的操作

        /// <summary>
        /// 从LruCache缓存中获取相应图片，主程序获取得到
        /// </summary>
        /// <param name="key"></param>
        /// <returns></returns>
        private Bitmap getBitmapFromLruCache(string key)
        {
            // Gives null when the path was never cached or its entry has been evicted.
            return (Bitmap)mLruCache.Get(key);
        }

        /// <summary>
        /// 把图片加入到LruCache,把缓存放进来
        /// </summary>
        /// <param name="key"></param>
        /// <param name="bitmap"></param>
        private void addBitmapToLruCache(string key, Bitmap bitmap)
        {
            // An existing entry is never replaced, and a null bitmap from a failed decode is never
            // stored.
            if (getBitmapFromLruCache(key) == null)
            {
                if (bitmap != null)
                    mLruCache.Put(key, bitmap);
            }
        }

        /// <summary>
        /// 对缓存图片的分辨率进行压缩的方式(根据指定的宽高)
        /// （根据需求的宽和高以及图片实际的宽和高计算SampleSize）
        /// </summary>
        /// <param name="options"></param>
        /// <param name="reqWidth"></param>
        /// <param name="reqHeight"></param>
        /// <returns></returns>
        private int calculateInSampleSize(global::Android.Graphics.BitmapFactory.Options options, int reqWidth, int reqHeight)
        {
            // OutWidth and OutHeight come from the bounds-only decode in
            // decodeSampledBitmapFromResource.
            int width = options.OutWidth;
            int height = options.OutHeight;
            int inSampleSize = 1;

            // Downsampling happens only when both dimensions are larger than the request: a
            // 2000x1000 image for 1080x1920 stays at 1. For 4000x3000 against 1080x1920 the ratios
            // round to 4 and 2, and the larger one, 4, is used.
            if (width > reqWidth && height > reqHeight)
            {
                int widthRatio = Java.Lang.Math.Round(((float)width) / ((float)reqWidth));
                int heightRatio = Java.Lang.Math.Round(((float)height) / ((float)reqHeight));
                inSampleSize = Java.Lang.Math.Max(widthRatio, heightRatio);

            }

            return inSampleSize;

        }



        /// <summary>
        /// 根据计算的inSampleSize，得到得到压缩后图片
        /// </summary>
        /// <param name="pathName"></param>
        /// <param name="reqWidth"></param>
        /// <param name="reqHeight"></param>
        /// <returns></returns>
        private Bitmap decodeSampledBitmapFromResource(string pathName, int reqWidth, int reqHeight)
        {
            // 第一次解析将inJustDecodeBounds 设置为true,获取图片大小
            var options = new global::Android.Graphics.BitmapFactory.Options();
            // This first decode only fills OutWidth and OutHeight and returns no pixels, so the
            // real size is known before any bitmap memory is allocated.
            options.InJustDecodeBounds = true;//表示绘制完成后不会分配内存
            BitmapFactory.DecodeFile(pathName, options);


            options.InSampleSize = calculateInSampleSize(options, reqWidth, reqHeight);
            // Must be reset before the second decode, or that decode would also return no bitmap.
            options.InJustDecodeBounds = false;


            Bitmap bitmap = BitmapFactory.DecodeFile(pathName, options);




            return bitmap;


        }


        #endregion

        /// <summary>
        /// 反射获得ImageView设置的最大宽度和高度
        /// </summary>
        /// <param name="obj"></param>
        /// <param name="fieldName"></param>
        /// <returns></returns>
        private static int getImageViewFieldValue(Java.Lang.Object obj, string fieldName)
        {
            int value = 0;
            try
            {
                // Reads a non-public field by name on the object's runtime class; any failure,
                // including a field not declared on that exact class, is caught and gives 0.
                Field field = obj.Class.GetDeclaredField(fieldName);
                field.Accessible = true;
                int fieldValue = (int)field.Get(obj);
                // Zero, negative values and int.MaxValue are rejected and give 0, so the caller
                // moves on to the screen size.
                if (fieldValue > 0 && fieldValue < int.MaxValue)
                {
                    value = fieldValue;
                }
            }
            catch (System.Exception e)
            {
            }
            return value;
        }
    }

}
