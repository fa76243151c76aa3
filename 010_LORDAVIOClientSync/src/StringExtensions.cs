namespace LORDAVIO.Client.Sync
{
    public static class StringExtensions
    {
        /// <summary>
        /// string.Format with the format string as the receiver.
        /// </summary>
        public static string FormatWith(this string format, params object[] args)
        {
            return string.Format(format, args);
        }
    }
}
