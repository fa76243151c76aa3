/*
 * Stores free text on a userfield value as HTML. The source is HTML-encoded, then http and https
 * URLs are wrapped in links that open in a new window. GetValueForHistory turns the stored HTML
 * back into trimmed plain text.
 */
using LORDAVIO.Client.Connector.CXApi;
using System.Net;
using System.Text.RegularExpressions;

namespace LORDAVIO.Client.Core.Document.UserfieldValueSavers
{
    public class TextUserfieldValueSaver : UserfieldValueSaverBase
    {
        public TextUserfieldValueSaver(UserfieldValue ufValue, string sourceValue) : base(ufValue, sourceValue)
        {
        }

        public override void AssignValue()
        {
            var oldValue = _ufValue.TextValue;
            // The scheme is matched without regard to case, and a link runs up to the next
            // whitespace.
            var pattern  = new Regex(@"(([hH][tT]{2}[pP]|[hH][tT]{2}[pP][sS])://[^\s]+)");
            // Encoding comes first, so the link markup is the only raw HTML in the result, and a
            // null source becomes an empty string.
            _sourceValue = pattern.Replace(WebUtility.HtmlEncode(_sourceValue ?? string.Empty), "<a href='$1' target='_blank'>$1</a>");
            _ufValue.TextValue = _sourceValue;
            if (!HasValueChanged)
            {
                HasValueChanged = oldValue != _ufValue.TextValue;
            }
        }


        public override string GetValueForHistory()
        {
            // Non-breaking-space entities left after decoding become plain spaces before trimming.
            var withHtml    = StringExtensions.GetDecodeHTMLString(_ufValue.TextValue);
            var removedNbsp = withHtml.Replace("&nbsp;", " ");
            var trimmed     = removedNbsp.Trim();
            return trimmed;
        }


        public override bool HasValue => !string.IsNullOrEmpty(_ufValue.TextValue);

    }
}
