// The Android stand-in: Android.Util.Base64 — Base64 text to bytes and back (.NET's Convert; Default flags wrap no lines here).
namespace Android.Util
{
    [Flags] public enum Base64Flags { Default = 0, NoPadding = 1, NoWrap = 2, Crlf = 4, UrlSafe = 8 }

    public static class Base64
    {
        public static byte[] Decode(string str, Base64Flags flags) => Convert.FromBase64String(str);
    }
}
