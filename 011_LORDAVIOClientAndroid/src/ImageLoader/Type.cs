/*
 * Two queue orders: first in first out, or last in first out.
 */
using System;
using Android.App;
using Android.Content;
using Android.Graphics;
using Android.Runtime;
using Square.OkHttp3;

namespace LORDAVIO.Client.Android.ImageLoader
{
    public enum Type
    {
        FIFO,
        LIFO
    }
}
