/*
 * Helpers used across the connector: null-tolerant iteration and event raising, a reflection-based
 * deep clone, enum mapping, path and string normalisation, ranged stream copying and relative date
 * text. Apart from Clone driving the recursive DeepCopy and one SafeRaise overload forwarding with
 * EventArgs.Empty, the methods stand alone.
 */
using System.IO;
using System.Reflection;
using LORDAVIO.Client.Connector.CXApi;

namespace LORDAVIO.Client.Connector
{
    public static class Utilities
    {
        public static void ForEach<T>(this IEnumerable<T> list, Action<T> action)
        {
            if (list == null) return;

            foreach (var item in list)
            {
                action(item);
            }
        }

        /// <summary>
        /// Since the handler arrives as a parameter, the null test and the call see the same
        /// delegate; with no subscribers nothing happens.
        /// </summary>
        public static void SafeRaise<T>(this EventHandler<T> handler, object sender, T args) where T : EventArgs
        {
            if (handler != null)
                handler(sender, args);
        }

        public static void SafeRaise(this EventHandler handler, object sender)
        {
            SafeRaise(handler, sender, EventArgs.Empty);
        }

        public static void SafeRaise(this EventHandler handler, object sender, EventArgs args)
        {
            if (handler != null)
                handler(sender, args);
        }

        /// <summary>
        /// Deep copy of the whole object graph, field by field; shared and circular references stay
        /// shared in the copy. Event subscribers are not carried over.
        /// </summary>
        public static T Clone<T>(this T source)
        {
            // Keys compare by reference, so one object reached twice maps to one copy, while
            // distinct but equal objects get separate copies.
            return (T)DeepCopy(source, new Dictionary<object, object>(ReferenceEqualityComparer.Instance));
        }

        private static object DeepCopy(object source, IDictionary<object, object> copies)
        {
            if (source == null) return null;

            var type = source.GetType();
            if (type.IsPrimitive || type.IsEnum || source is string || source is decimal || source is DateTime || source is DateTimeOffset
                || source is TimeSpan || source is Guid || source is Type || source is Delegate || source is System.Reflection.MemberInfo)
                return source;

            object copy;
            // A source already seen returns its existing copy, which keeps shared references
            // shared and ends cycles.
            if (copies.TryGetValue(source, out copy)) return copy;

            var array = source as Array;
            if (array != null)
            {
                // Array.Clone keeps the type, shape and original elements; only single-dimension
                // arrays then get their elements deep-copied, and arrays of higher rank keep them
                // shared.
                var arrayCopy = (Array)array.Clone();
                copies[source] = arrayCopy;
                if (array.Rank == 1)
                {
                    for (int i = 0; i < array.Length; i++)
                        arrayCopy.SetValue(DeepCopy(array.GetValue(i), copies), i);
                }
                return arrayCopy;
            }

            // No constructor runs, so the copy holds only the field values set below; registering
            // it first lets back-references reach this same copy.
            copy = System.Runtime.CompilerServices.RuntimeHelpers.GetUninitializedObject(type);
            copies[source] = copy;
            // DeclaredOnly returns just each level's own fields, so walking up the base types is
            // what reaches private inherited fields.
            for (var t = type; t != null; t = t.BaseType)
            {
                foreach (var field in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    // A delegate field named like an event is that event's backing store and stays
                    // null, so the clone starts with no subscribers.
                    if (typeof(Delegate).IsAssignableFrom(field.FieldType) && t.GetEvent(field.Name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic) != null)
                        continue;
                    field.SetValue(copy, DeepCopy(field.GetValue(source), copies));
                }
            }
            return copy;
        }

        public static SignatureType ToSignatureType(this SignatureFormatType signatureFormatType)
        {
            // Maps by number through int: each member becomes the SignatureType member with the
            // same value, whatever its name.
            return (SignatureType)(int)signatureFormatType;
        }

        /// <summary>
        /// Joins two paths written with either separator; a leading separator on the second part does
        /// not make it rooted.
        /// </summary>
        public static string PathCombine(string path1, string path2)
        {
            path1 = (path1 ?? string.Empty).Replace('\\', Path.DirectorySeparatorChar).Replace('/', Path.DirectorySeparatorChar);
            path2 = (path2 ?? string.Empty).Replace('\\', Path.DirectorySeparatorChar).Replace('/', Path.DirectorySeparatorChar);
            // Trimming only when there is a first part keeps a lone rooted path rooted; "docs"
            // plus "\x.pdf" gives docs\x.pdf on Windows, where Path.Combine alone would return
            // \x.pdf.
            if (path1.Length > 0)
                path2 = path2.TrimStart(Path.DirectorySeparatorChar);
            return Path.Combine(path1, path2);
        }

        public static string PathToFileName(string path)
        {
            if (string.IsNullOrEmpty(path)) return path;

            // Both separator styles are normalised, so "a/b\c.txt" gives "c.txt" on any platform.
            return Path.GetFileName(path.Replace('\\', Path.DirectorySeparatorChar).Replace('/', Path.DirectorySeparatorChar));
        }

        public static string MaxLength(string value, int maxLength)
        {
            if (value == null || value.Length <= maxLength) return value;

            return value.Substring(0, maxLength);
        }

        public static void StreamCopy(Stream destinationStream, Stream source, int offset, long len)
        {
            var buffer = new byte[1000];
            // The source must support seeking; the destination is written at its current position.
            source.Seek(offset, SeekOrigin.Begin);
            long count = 0;
            while (count < len)
            {
                // With len 2500 the reads ask for 1000, 1000, then 500; a zero read means end of
                // stream, so fewer than len bytes may be copied.
                var read = source.Read(buffer, 0, (int)Math.Min(buffer.Length, len - count));
                if (read <= 0) break;
                destinationStream.Write(buffer, 0, read);
                count += read;
            }
        }

        public static string LocalDateToUTCDateString(this DateTime date)
        {
            // The "u" format prints the value with a trailing Z without converting it, so non-UTC
            // values are converted first; Unspecified counts as local.
            if (date.Kind == DateTimeKind.Utc)
                return date.ToString("u");

            return date.ToUniversalTime().ToString("u");
        }

        /// <summary>
        /// True when the strings differ only in case, surrounding whitespace and line breaks; null
        /// and empty compare equal.
        /// </summary>
        public static bool AreSameStrings(this string firstStr, string secondStr)
        {
            var first = (!string.IsNullOrEmpty(firstStr)) ? firstStr.ToUpper().Trim() : string.Empty;
            var second = (!string.IsNullOrEmpty(secondStr)) ? secondStr.ToUpper().Trim() : string.Empty;
            // Upper-casing runs first, so @"\N" also strips the literal text backslash-n,
            // whichever case it was typed in.
            first = first.Replace(Environment.NewLine, string.Empty).Replace(@"\N", string.Empty).Replace("\n", string.Empty);
            second = second.Replace(Environment.NewLine, string.Empty).Replace(@"\N", string.Empty).Replace("\n", string.Empty);

            return first.Equals(second);
        }

        /// <summary>
        /// The date relative to today in words ("Today", "Yesterday", "3 days", "2 weeks ago", ...).
        /// </summary>
        public static string FriendlyDateFormat(this DateTime date)
        {
            if (date == DateTime.MinValue || date == DateTime.MaxValue)
            {
                return string.Empty;
            }
            // Only calendar days count, so times of day are ignored; a negative difference means
            // the past.
            var dayDiff = date.Date.Subtract(DateTime.Now.Date).Days;
            // Bands are checked from the far past inward: -800 gives "2 years ago", -400 "Last
            // year", -40 "40 days ago", -20 "2 weeks ago" by integer division, -10 "Last week", -5
            // "5 days ago".
            if (dayDiff < -730) return Math.Abs(dayDiff) / 365 + " years ago";
            if (dayDiff < -365) return "Last year";
            if (dayDiff < -31) return Math.Abs(dayDiff) + " days ago";
            if (dayDiff < -14) return Math.Abs(dayDiff) / 7 + " weeks ago";
            if (dayDiff < -7) return "Last week";
            if (dayDiff < -1) return Math.Abs(dayDiff) + " days ago";
            if (dayDiff == -1) return "Yesterday";
            if (dayDiff == 0) return "Today";
            if (dayDiff == 1) return "Tomorrow";
            // The future mirrors the past without "ago"; 20 gives "2 weeks", 10 "Next week", and 2
            // to 7 fall through to "N days".
            if (dayDiff > 730) return "" + dayDiff / 365 + " years";
            if (dayDiff > 365) return "Next year";
            if (dayDiff > 31) return "" + dayDiff + " days";
            if (dayDiff > 14) return "" + dayDiff / 7 + " weeks";
            if (dayDiff > 7) return "Next week";
            return dayDiff + " days";
        }
    }
}
