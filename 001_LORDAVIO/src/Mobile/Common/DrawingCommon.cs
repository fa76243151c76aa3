/*
 * Classifies file paths and extensions: image types that can be previewed, types that support
 * markup, and Office or Excel files. It also lists extensions flagged as not previewable. Each
 * list method builds a new list on every call.
 */
using System.Collections.Generic;
using System;
using System.IO;

namespace LORDAVIO.Mobile.Common
{
    public static class DrawingCommon
    {
        /// <summary>
        /// Entries are uppercase with no leading dot, the form IsSupportMarkup compares against
        /// exactly.
        /// </summary>
        public static IList<string> SupportMarkUpFileExtensions()
        {
            return new List<string>
            {
                "JPG", "JPEG", "TIF", "TIFF", "BMP", "PNG", "PDF", "DWG", "DWF", "PLT", "DGN", "DXF", "SVG", "DWFX",
                "DOC", "DOCX", "PPT", "PPTX", "RTF", "XPS", "TXT", "MSG", "XLSX", "XLS"
            };
        }

        public static IList<string> NotPreviewableExtensions()
        {
            // Unlike the markup list, these entries are lowercase and keep the leading dot.
            return new List<string> { ".exe", ".bat", ".xss", ".html", ".htm" };
        }

        public static bool CanPreviewFile(string filePath)
        {
            if (string.IsNullOrEmpty(filePath))
                return false;

            // Example: "docs/photo.jpeg" gives ".jpeg", then "JPEG". A path with no extension
            // gives an empty string, which matches none of the names below.
            var extension = Path.GetExtension(filePath).TrimStart('.').ToUpper();

            // GIF is accepted here although the markup list omits it.
            return extension.Equals("JPG", StringComparison.CurrentCultureIgnoreCase) ||
                   extension.Equals("JPEG", StringComparison.CurrentCultureIgnoreCase) ||
                   extension.Equals("PNG", StringComparison.CurrentCultureIgnoreCase) ||
                   extension.Equals("GIF", StringComparison.CurrentCultureIgnoreCase) ||
                   extension.Equals("BMP", StringComparison.CurrentCultureIgnoreCase);
        }

        public static bool IsSupportMarkup(string filePath)
        {
            if (string.IsNullOrEmpty(filePath))
                return false;

            var fileExtension = Path.GetExtension(filePath);
            // Without this check, Substring(1, -1) on an empty extension would throw.
            if (string.IsNullOrEmpty(fileExtension))
                return false;
            // Drops the leading dot and uppercases: ".Pdf" becomes "PDF". Contains is
            // case-sensitive, so the uppercasing is required.
            var extension = fileExtension.Substring(1, fileExtension.Length - 1).ToUpper();
            return SupportMarkUpFileExtensions().Contains(extension);
        }

        /// <summary>
        /// Expects a bare extension without the dot, not a path; a null argument throws.
        /// </summary>
        public static bool IsMsOfficeFile(string fileExtension)
        {
            return fileExtension.Equals("DOC", StringComparison.CurrentCultureIgnoreCase) ||
                   fileExtension.Equals("DOCX", StringComparison.CurrentCultureIgnoreCase) ||
                   fileExtension.Equals("PPT", StringComparison.CurrentCultureIgnoreCase) ||
                   fileExtension.Equals("PPTX", StringComparison.CurrentCultureIgnoreCase) ||
                   fileExtension.Equals("XLSX", StringComparison.CurrentCultureIgnoreCase) ||
                   fileExtension.Equals("XLS", StringComparison.CurrentCultureIgnoreCase);
        }

        public static bool IsExcel(string filePath)
        {
            if (string.IsNullOrEmpty(filePath))
                return false;

            // No uppercasing is needed, since both comparisons ignore case.
            var extension = Path.GetExtension(filePath).TrimStart('.');

            return extension.Equals("XLSX", StringComparison.CurrentCultureIgnoreCase) ||
                   extension.Equals("XLS", StringComparison.CurrentCultureIgnoreCase);
        }
    }
}
