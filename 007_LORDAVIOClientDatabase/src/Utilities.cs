using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;


namespace LORDAVIO.Client.Database
{
    public static class Utilities
    {
        /// <summary>
        /// Doubles single quotes for use inside a SQL string literal, e.g. O'Brien becomes
        /// O''Brien. Throws on null text.
        /// </summary>
        public static string FixTextInSQL(string text)
        {
            string newText = text;

            if (text.Contains("'"))
            {
                newText = newText.Replace("'", "''");
            }

            return newText;
        }

        /// <summary>
        /// Fors the each.
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="list">The list.</param>
        /// <param name="action">The action.</param>
        public static void ForEach<T>(this IEnumerable<T> list, Action<T> action)
        {
            // A null sequence is a no-op instead of an exception.
            if (list == null) return;

            foreach (var item in list)
            {
                action(item);
            }
        }

        /// <summary>
        /// Fills the content from source into the list.
        /// </summary>
        /// <typeparam name="TList">The type of the list.</typeparam>
        /// <typeparam name="T"></typeparam>
        /// <param name="source">The list that need to be filled.</param>
        /// <param name="items">The item source.</param>
        /// <returns>IEnumerable</returns>
        public static TList Fill<TList, T>(this TList source, IEnumerable<T> items)
            where TList : IList<T>
        {
            if (items == null) return source;

            foreach (var item in items)
            {
                source.Add(item);
            }


            return source;
        }

        /// <summary>
        /// Clear list and Fills the content from source into the list.
        /// </summary>
        /// <typeparam name="TList">The type of the list.</typeparam>
        /// <typeparam name="T"></typeparam>
        /// <param name="source">The list that need to be filled.</param>
        /// <param name="newItems">The item source.</param>
        /// <returns>IEnumerable</returns>
        public static TList Replace<TList, T>(this TList source, IEnumerable<T> newItems)
            where TList : IList<T>
        {
            // Clear runs before Fill, so with null newItems the list ends up empty.
            source.Clear();
            source.Fill(newItems);


            return source;
        }

        /// <summary>
        /// Parses the specified bool value.
        /// </summary>
        /// <param name="boolValue">The bool value.</param>
        /// <returns></returns>
        public static bool BoolParse(this string boolValue)
        {
            // Null, blank or unparseable text all give false.
            if (string.IsNullOrWhiteSpace(boolValue)) return false;

            bool temp = false;

            if (bool.TryParse(boolValue, out temp))
            {
                return temp;
            }


            return false;
        }


        /// <summary>
        /// Enums the parse.
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="enumValue">The enum value.</param>
        /// <returns></returns>
        public static T EnumParse<T>(this string enumValue, bool ignoreCase = true)
            where T : struct
        {
            try
            {
                // Empty or unparseable text gives default(T), usually the enum's zero member;
                // numeric text that names no member is returned as that number.
                return string.IsNullOrEmpty(enumValue) ? default(T)
                    : (T)Enum.Parse(typeof(T), enumValue, ignoreCase);
            }
            catch
            {
                return default(T);
            }
        }

        /// <summary>
        /// Safes the cast.
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="data">The data.</param>
        /// <returns></returns>
        public static T SafeCast<T>(this object data)
        {
            return SafeCast<T>(data, default(T));
        }

        /// <summary>
        /// Safes the cast.
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="data">The data.</param>
        /// <param name="defaultParam">The value returned when the cast is not possible.</param>
        /// <returns></returns>
        public static T SafeCast<T>(this object data, T defaultParam)
        {
            try
            {
                if (data == null) return defaultParam;

                // A direct cast only: unboxing an int as long fails and yields the default rather
                // than converting.
                return (T)data;
            }
            catch (Exception)
            {

                return defaultParam;
            }

        }




        /// <summary>
        /// Helps to insert item to queue
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="queue">The queue.</param>
        /// <param name="items">The items.</param>
        public static void InsertOnTop<T>(this Queue<T> queue, T[] items)
        {
            // Moves existing items aside so the new items come out first, e.g. queue [3,4] with
            // items [1,2] becomes [1,2,3,4].
            var temp = new Queue<T>();

            //Save all items to temp queue
            while(queue.Count != 0)
            {
                temp.Enqueue(queue.Dequeue());

            }

            //Fill queue with wanted items
            foreach(var item in items)
            {
                queue.Enqueue(item);
            }

            //Fill queue with old items
            while (temp.Count != 0)
            {
                queue.Enqueue(temp.Dequeue());

            }
           

        }












        /// <summary>
        /// Raised when Raise method called
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="handler">The handler.</param>
        /// <param name="sender">The sender.</param>
        /// <param name="args">The arguments.</param>
        public static void SafeRaise<T>(this EventHandler<T> handler, object sender, T args) where T : EventArgs
        {
            // The handler is read into a parameter, so it cannot turn null between the check and
            // the call.
            if (handler != null)
                handler(sender, args);
        }
        /// <summary>
        /// Safes the dictionary value.
        /// </summary>
        /// <typeparam name="TKey">The type of the key.</typeparam>
        /// <typeparam name="TValue">The type of the value.</typeparam>
        /// <typeparam name="TReturn">The type of the return.</typeparam>
        /// <param name="dictionary">The dictionary.</param>
        /// <param name="key">The key.</param>
        /// <returns></returns>
        public static TReturn SafeDictionaryValue<TKey, TValue, TReturn>(this IDictionary<TKey, TValue> dictionary, TKey key)
        {
            var value = default(TValue);

            // Returns default(TReturn) both when the key is missing and when the value is not a
            // TReturn.
            if (dictionary.TryGetValue(key, out value))
            {
                if (value is TReturn)
                {
                    return (TReturn)(object)(value);
                }
            }


            return default(TReturn);
        }



        /// <summary>
        /// Locals to UTC.
        /// </summary>
        /// <param name="date">The date.</param>
        /// <returns></returns>
        public static string LocalDateToUTCDateString(this DateTime date)
        {
            switch (date.Kind)
            {
                case DateTimeKind.Utc:
                    // Format "u" gives the universal sortable pattern, e.g. "2000-01-02
                    // 03:04:05Z".
                    return date.ToString("u");


                case DateTimeKind.Local:
                    return date.ToUniversalTime().ToString("u");

                default:
                    // Unspecified kind is treated as local time and converted to UTC.
                    return date.ToUniversalTime().ToString("u");

            }
        }


        /// <summary>
        /// UTCs to local date as a string.
        /// </summary>
        /// <param name="date">The date.</param>
        /// <returns></returns>
        public static string UTCDateToLocalDateString(this DateTime date)
        {


            return date.ToLocalTime().ToShortDateString();



        }



        /// <summary>
        /// Copies the property values of the source into a new instance of the base class type.
        /// </summary>
        /// <param name="source">The source.</param>
        /// <param name="baseClassType">The base class type.</param>
        /// <returns></returns>
        public static object ChangeType(this object source, Type baseClassType)
        {

            // Only the public properties of baseClassType are copied; each must be readable on
            // source and writable on the target, or SetValue throws.
            if (source.GetType() == baseClassType)
                return source;

            //Create object for base class
            var target = Activator.CreateInstance(baseClassType);

            //Create a PropertyInfo array for base class
            var baseClassProps = baseClassType.GetProperties();

            foreach (var baseClassProp in baseClassProps)
            {                
                baseClassProp.SetValue(target, baseClassProp.GetValue(source, null), null);
            }

            return target;



        }



        /// <summary>
        /// UTCs to local date string.
        /// </summary>
        /// <param name="universalSortableFormatDate">The universal sortable format date.</param>
        /// <returns></returns>
        public static DateTime UTCDateStringToLocalDate(this string universalSortableFormatDate)
        {
            // Empty or unparseable input falls back to the current local time.
            if (string.IsNullOrEmpty(universalSortableFormatDate))
                return DateTime.Now;

            var date = new DateTime();
            if (DateTime.TryParse(universalSortableFormatDate, System.Globalization.CultureInfo.CurrentCulture, System.Globalization.DateTimeStyles.None, out date))
            {
                return date.ToLocalTime();
            }

            return DateTime.Now;

        }


        /// <summary>
        /// Loacals the date string to UTC date.
        /// </summary>
        /// <param name="localSortableFormatDate">The local sortable format date.</param>
        /// <returns></returns>
        public static DateTime LoacalDateStringToUTCDate(this string localSortableFormatDate)
        {
            if (string.IsNullOrEmpty(localSortableFormatDate))
                return DateTime.Now.ToUniversalTime();

            var date = new DateTime();
            // Parsed with the invariant culture, unlike UTCDateStringToLocalDate, which uses the
            // current culture.
            if (DateTime.TryParse(localSortableFormatDate, System.Globalization.CultureInfo.InvariantCulture, System.Globalization.DateTimeStyles.None, out date))
            {
                return date.ToUniversalTime();
            }
            return DateTime.Now.ToUniversalTime();
        }

        /// <summary>
        /// UTCs the date string to UTC date.
        /// </summary>
        /// <param name="universalSortableFormatDate">The universal sortable format date.</param>
        /// <returns></returns>
        public static DateTime UTCDateStringToUTCDate(this string universalSortableFormatDate)
        {
            if (string.IsNullOrEmpty(universalSortableFormatDate))
                return DateTime.UtcNow;

            var date = new DateTime();
            // Uses the current culture; empty or bad input returns the current UTC time.
            if (DateTime.TryParse(universalSortableFormatDate, out date))
            {
                return date.ToUniversalTime();
            }

            return DateTime.UtcNow;
        }


        /// <summary>
        /// Locals the date string to UTC date.
        /// </summary>
        /// <param name="localDateString">The local date string.</param>
        /// <returns></returns>
        public static string LocalDateStringToUTCDateString(this string localDateString)
        {
            return LocalDateStringToUTCDate(localDateString).ToString("u");
        }

        /// <summary>
        /// Local date string to UTC local date.
        /// </summary>
        /// <param name="localDateString">The local date string.</param>
        /// <returns></returns>
        public static DateTime LocalDateStringToUTCDate(this string localDateString)
        {
            var date = new DateTime();
            // AdjustToUniversal returns UTC directly; an unparseable string, null included, gives
            // the current UTC time.
            if (DateTime.TryParse(localDateString, System.Globalization.CultureInfo.InvariantCulture, System.Globalization.DateTimeStyles.AdjustToUniversal, out date))
            {
                return date.ToUniversalTime();
            }
            return DateTime.UtcNow;
        }


        /// <summary>
        /// Copies the source from offset For length to destination stream
        /// </summary>
        /// <param name="destinationStream">The destination stream.</param>
        /// <param name="source">The source stream</param>
        /// <param name="offset">The offset in source stream</param>
        /// <param name="len">The length to copy from source stream</param>
        public static void StreamCopy(this Stream destinationStream, Stream source, int offset, long len)
        {
            // Seeks to offset from the start, so source must be seekable; len counts bytes from
            // there.
            source.Seek(offset, SeekOrigin.Begin);
            var buffer = new byte[1000];
            long count = 0;
            // Copies in blocks of up to 1000 bytes until len bytes are copied or the source ends;
            // e.g. len 2500 copies 1000, 1000, then 500.
            while (count < len)
            {
                int read = source.Read(buffer, 0, (int)Math.Min(buffer.Length, len - count));
                if (read <= 0) break;
                destinationStream.Write(buffer, 0, read);
                count += read;
            }
        }

        /// <summary>
        /// Compare two strings to see if any modification happen
        /// </summary>
        /// <param name="firstStr">Original string</param>
        /// <param name="secondStr">Modified string</param>
        /// <returns>true if the strings are similar</returns>
        public static bool AreSameStrings(string firstStr, string secondStr)
        {
            // Comparison ignores case, surrounding whitespace, line breaks and the literal text
            // \N; null and empty compare equal.
            var first = (!string.IsNullOrEmpty(firstStr)) ? firstStr.ToUpper().Trim() : string.Empty;
            var second = (!string.IsNullOrEmpty(secondStr)) ? secondStr.ToUpper().Trim() : string.Empty;
            var firstStrNoRtn = first.Replace(Environment.NewLine, string.Empty);
            second = second.Replace(Environment.NewLine, string.Empty);

            var firstStrNoCook = firstStrNoRtn.Replace(@"\N", string.Empty);
            second = second.Replace(@"\N", string.Empty);

            var firstStrNoWebRtn = firstStrNoCook.Replace("\n", string.Empty);
            second = second.Replace("\n", string.Empty);

            return firstStrNoWebRtn.Equals(second);
        }


        /// <summary>
        /// Gets the date without seconds in a friendly format.
        /// </summary>
        /// <param name="date">The date.</param>
        /// <returns></returns>
        public static string FriendlyDateFormat(DateTime date)
        {
            // MinValue and MaxValue are treated as no date.
            if (date == DateTime.MinValue || date == DateTime.MaxValue)
            {
                return string.Empty;
            }
            // Whole calendar days from today; negative means past, e.g. -10 gives "Last week" and
            // -20 gives "2 weeks ago".
            var dayDiff = date.Date.Subtract(DateTime.Now.Date).Days;
            if (dayDiff < -730)
            {
                // Integer division: -800 days gives "2 years ago".
                return Math.Abs(dayDiff) / 365 + " years ago";
            }
            if (dayDiff < -365)
            {
                return "Last year";
            }
            if (dayDiff < -31)
            {
                return Math.Abs(dayDiff) + " days ago";
            }
            if (dayDiff < -14)
            {
                return Math.Abs(dayDiff) / 7 + " weeks ago";
            }
            if (dayDiff < -7)
            {
                return "Last week";
            }
            if (dayDiff < -1)
            {
                return Math.Abs(dayDiff) + " days ago";
            }
            if (dayDiff == -1)
            {
                return "Yesterday";
            }
            if (dayDiff == 0)
            {
                return "Today";
            }
            if (dayDiff == 1)
            {
                return "Tomorrow";
            }
            if (dayDiff > 730)
            {
                return "" + dayDiff / 365 + " years";
            }
            if (dayDiff > 365)
            {
                return "Next year";
            }
            if (dayDiff > 31)
            {
                return "" + dayDiff + " days";
            }
            if (dayDiff > 14)
            {
                return "" + dayDiff / 7 + " weeks";
            }
            if (dayDiff > 7)
            {
                return "Next week";
            }
            // Covers 2 to 7 days ahead, e.g. "5 days".
            return dayDiff + " days";
        }

        public static object Prop(this object source, string propertyName)
        {
            // A null source, a missing property or a getter that throws all return null.
            if (source == null) return null;


            try
            {
                return source.GetType().GetProperty(propertyName).GetValue(source, null);
            }
            catch
            {
                return null;
            }


        }

    }
}
