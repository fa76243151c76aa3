/*
 * Provides string helpers for user field text. They split a delimited list into trimmed non-blank
 * parts, swap spell-checker span markup in rich-text editor output for plain spans, and turn HTML
 * into plain text by decoding entities and removing tags.
 */
using System;
using System.Linq;
using System.Net;
using System.Text.RegularExpressions;

namespace LORDAVIO.Client.Core.Document.UserfieldValueSavers
{
    public static class StringExtensions
    {
        /// <summary>
        /// TidySpellCheck matches these literally and case-sensitively.
        /// </summary>
        private const string SpellCheckStr1 =
            "<SPAN class=webfx-spellchecker-word style=\"BACKGROUND: url(http://me.eae.net/stuff/spellchecker/images/redline.png) repeat-x 50% bottom; LINE-HEIGHT: 1.5em\">";
        private const string SpellCheckStr2 =
            "<SPAN class=webfx-spellchecker-word style=\"BACKGROUND: none transparent scroll repeat 0% 0%; LINE-HEIGHT: 1.5em\">";

        /// <summary>
        /// Example: " a ; ;b " split on ";" gives ["a", "b"], because whitespace-only pieces are
        /// dropped. A null or empty source returns an empty array.
        /// </summary>
        public static string[] TrimedSplit(this string source, string str)
        {
            if(string.IsNullOrEmpty(source))
            {
                return new string[0];
            }

            return source.Split(new[] {str}, StringSplitOptions.RemoveEmptyEntries)
                .Where(x => !string.IsNullOrEmpty(x.Trim()))
                .Select(x => x.Trim())
                .ToArray();
        }

        public static string TidyRTE(this string source, string theresp)
        {
            theresp = theresp.Trim();
            // Entities are decoded before TidySpellCheck so that escaped spell-checker spans match
            // its literal constants. Only < and > are escaped again below, so "&amp;" ends as "&".
            theresp = theresp.Replace("&lt;", "<");
            theresp = theresp.Replace("&gt;", ">");
            theresp = theresp.Replace("&amp;", "&");
            theresp = TidySpellCheck(theresp);
            theresp = theresp.Replace("<", "&lt;");
            theresp = theresp.Replace(">", "&gt;");
            return theresp;
        }

        public static string TidySpellCheck(this string mtxt)
        {
            var replacedStr = mtxt.Replace(SpellCheckStr1, "<span>");
            return replacedStr.Replace(SpellCheckStr2, "<span>");
        }

        public static string GetDecodeHTMLString(this string Htmlstring)
        {
            var decodedStr = WebUtility.HtmlDecode(Htmlstring);
            decodedStr = HtmlStrip(decodedStr);
            return decodedStr;
        }

        public static string HtmlStrip(this string input)
        {
            if (string.IsNullOrEmpty(input))
            {
                return string.Empty;
            }

            input = input.Replace("&amp;", "&");
            input = input.Replace("&AMP;", "&");
            input = input.Replace("&quot;", "\"");
            input = input.Replace("&QUOT;", "\"");
            input = input.Replace("&lt;", "<");
            input = input.Replace("&LT;", "<");
            input = input.Replace("&gt;", ">");
            input = input.Replace("&GT;", ">");
            input = input.Replace("%7C", "|");
            input = input.Replace("&nbsp;", " ");

            // Newlines after paragraph ends and breaks keep the lines apart once the tags are
            // removed.
            input = input.Replace("</p>", "</p>\n").Replace("<br>", "<br>\n").Replace("<br/>", "<br/>\n");

            // Style and xml blocks are removed with their contents before the general tag pass,
            // which would leave their inner text. The (.|\n) pattern lets a match cross lines.
            input = Regex.Replace(input, "<style>(.|\n)*?</style>", string.Empty);
            input = Regex.Replace(input, @"<xml>(.|\n)*?</xml>", string.Empty);

            return Regex.Replace(input, @"<(.|\n)*?>", string.Empty);
        }
    }
}
