// The Android stand-in: Android.Text — text watchers, editables and spans (kept as plain text plus span records).
using System.Text;

namespace Android.Text
{
    [Flags]
    public enum InputTypes
    {
        Null = 0, ClassText = 1, ClassNumber = 2, ClassPhone = 3, ClassDatetime = 4,
        TextVariationEmailAddress = 32, TextVariationPassword = 128, TextVariationVisiblePassword = 144,
        TextFlagMultiLine = 131072, TextFlagNoSuggestions = 524288, NumberFlagDecimal = 8192, NumberFlagSigned = 4096
    }

    public enum SpanTypes { ExclusiveExclusive = 33, ExclusiveInclusive = 34, InclusiveExclusive = 17, InclusiveInclusive = 18 }

    public interface ITextWatcher : Android.Runtime.IJavaObject
    {
        void AfterTextChanged(IEditable s);
        void BeforeTextChanged(Java.Lang.ICharSequence s, int start, int count, int after);
        void OnTextChanged(Java.Lang.ICharSequence s, int start, int before, int count);
    }

    public interface ISpanned : Java.Lang.ICharSequence { }
    public interface IEditable : ISpanned { }

    public class TextChangedEventArgs : EventArgs
    {
        public TextChangedEventArgs(Java.Lang.ICharSequence text, int start, int before, int after) { Text = text; Start = start; BeforeCount = before; AfterCount = after; }
        public Java.Lang.ICharSequence Text { get; }
        public int Start { get; }
        public int BeforeCount { get; }
        public int AfterCount { get; }
    }

    public class AfterTextChangedEventArgs : EventArgs
    {
        public AfterTextChangedEventArgs(IEditable editable) { Editable = editable; }
        public IEditable Editable { get; }
    }

    public class SpannableString : Java.Lang.Object, ISpanned
    {
        protected readonly StringBuilder text;
        internal readonly List<(Java.Lang.Object what, int start, int end)> Spans = new List<(Java.Lang.Object, int, int)>();
        public SpannableString(string source) { text = new StringBuilder(source ?? string.Empty); }
        public SpannableString(Java.Lang.ICharSequence source) : this(source?.ToString()) { }
        public int Length() => text.Length;
        public char CharAt(int index) => text[index];
        /// <summary>
        /// The flags are ignored and each span is only a record; Android keeps the flags and moves
        /// span ends as text is inserted or deleted, which Insert and Delete here do not.
        /// </summary>
        public void SetSpan(Java.Lang.Object what, int start, int end, SpanTypes flags) => Spans.Add((what, start, end));
        public override string ToString() => text.ToString();
    }

    public class SpannableStringBuilder : SpannableString, IEditable
    {
        public SpannableStringBuilder() : base(string.Empty) { }
        public SpannableStringBuilder(string text) : base(text) { }
        public SpannableStringBuilder Append(string value) { text.Append(value); return this; }
        public SpannableStringBuilder Insert(int where, string value) { text.Insert(where, value); return this; }
        public SpannableStringBuilder Delete(int start, int end) { text.Remove(start, end - start); return this; }
        public void Clear() => text.Clear();
    }

    public static class TextUtils
    {
        public static bool IsEmpty(string str) => string.IsNullOrEmpty(str);
        public static bool IsEmpty(Java.Lang.ICharSequence str) => str == null || str.Length() == 0;
        public enum TruncateAt { Start = 0, Middle = 1, End = 2, Marquee = 3 }
    }

    public static class Html
    {
        /// <summary>HTML to text: tags dropped, &lt;br&gt; and &lt;/p&gt; as new lines, entities decoded.</summary>
        public static ISpanned FromHtml(string source)
        {
            // The result carries no spans; Android's FromHtml turns tags such as b and i into
            // style spans.
            var s = System.Text.RegularExpressions.Regex.Replace(source ?? string.Empty, "<br\\s*/?>|</p>", "\n", System.Text.RegularExpressions.RegexOptions.IgnoreCase);
            s = System.Text.RegularExpressions.Regex.Replace(s, "<[^>]+>", string.Empty);
            return new SpannableString(System.Net.WebUtility.HtmlDecode(s));
        }
    }

    public class Layout : Java.Lang.Object { }
}

namespace Android.Text.Method
{
    public interface IMovementMethod : Android.Runtime.IJavaObject { }
    public interface IKeyListener : Android.Runtime.IJavaObject { }
    public class LinkMovementMethod : Java.Lang.Object, IMovementMethod { public static IMovementMethod Instance { get; } = new LinkMovementMethod(); }
    /// <summary>A key listener that takes digits, and a sign and a decimal point when asked.</summary>
    public class DigitsKeyListener : Java.Lang.Object, IKeyListener
    {
        public DigitsKeyListener(bool sign, bool decimalPoint) { Sign = sign; DecimalPoint = decimalPoint; }
        public bool Sign { get; }
        public bool DecimalPoint { get; }
    }
}

namespace Android.Text.Style
{
    public class ForegroundColorSpan : Java.Lang.Object { public ForegroundColorSpan(Android.Graphics.Color color) { ForegroundColor = color; } public Android.Graphics.Color ForegroundColor { get; } }
}
