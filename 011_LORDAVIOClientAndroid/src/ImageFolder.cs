/*
 * Describes a media folder by name, path, item count and first image path, and compares folders by
 * Path alone.
 */
using System.Collections.Generic;

namespace LORDAVIO.Client.Android
{
   internal class ImageFolder
    {
        internal const string ALL_VIDEO_FILE = "All Videos";
        internal const string ALL_PHOTO_FILE = "All Pictures";
        public int Count { get; set; }
        public string Name { get; set; }
        public string FirstImagePath { get; set; }
        public string Path { get; set; }
    }

    internal class ImageFolderCompare : IEqualityComparer<ImageFolder>
    {
        public bool Equals(ImageFolder x, ImageFolder y)
        {
            return x.Path == y.Path;
        }

        /// <summary>
        /// Every folder returns the same hash, so hashed lookups always fall through to Equals, and
        /// folders match only on equal Path.
        /// </summary>
        public int GetHashCode(ImageFolder obj)
        {
            return 1;
        }
    }
}
