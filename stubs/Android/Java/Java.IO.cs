// The Android stand-in: Java.IO — files on the host's disk, streams as .NET streams.
using System.IO;
using System.Linq;

namespace Java.IO
{
    public class File : Java.Lang.Object
    {
        public File(string pathname) { Path = pathname; }
        public File(string parent, string child) { Path = System.IO.Path.Combine(parent ?? "", child); }
        public File(File parent, string child) : this(parent?.Path, child) { }
        /// <summary>Creates a new empty file in the folder, named from the prefix, a unique number and the suffix (".tmp" when null).</summary>
        public static File CreateTempFile(string prefix, string suffix, File directory)
        {
            // Unlike Java, this stub does not reject a prefix shorter than three characters with
            // IllegalArgumentException.
            var dir = directory?.Path ?? System.IO.Path.GetTempPath();
            while (true)
            {
                var path = System.IO.Path.Combine(dir, prefix + Random.Shared.NextInt64(long.MaxValue) + (suffix ?? ".tmp"));
                try { using (new System.IO.FileStream(path, System.IO.FileMode.CreateNew)) { } return new File(path); }
                catch (System.IO.IOException) when (System.IO.File.Exists(path)) { }
            }
        }

        public string Path { get; }
        public string AbsolutePath => System.IO.Path.GetFullPath(Path);
        public string Name => System.IO.Path.GetFileName(Path.TrimEnd('/'));
        public string Parent => System.IO.Path.GetDirectoryName(AbsolutePath);
        public File ParentFile => Parent == null ? null : new File(Parent);
        public bool IsDirectory => Directory.Exists(Path);
        public bool IsFile => System.IO.File.Exists(Path);
        public bool Exists() => IsFile || IsDirectory;
        /// <summary>
        /// Directory.CreateDirectory also makes any missing parent folders, so this Mkdir succeeds
        /// where Java's mkdir returns false because the parent is missing.
        /// </summary>
        public bool Mkdir() { if (Exists()) return false; Directory.CreateDirectory(Path); return true; }
        public bool Mkdirs() => Mkdir();
        public long Length() => IsFile ? new FileInfo(Path).Length : 0;
        public long LastModified() => Exists() ? new DateTimeOffset(System.IO.File.GetLastWriteTimeUtc(Path)).ToUnixTimeMilliseconds() : 0;
        public bool Delete()
        {
            if (IsFile) { System.IO.File.Delete(Path); return true; }
            if (IsDirectory && !Directory.EnumerateFileSystemEntries(Path).Any()) { Directory.Delete(Path); return true; }
            return false;
        }
        public string[] List() => IsDirectory ? Directory.GetFileSystemEntries(Path).Select(System.IO.Path.GetFileName).ToArray() : null;
        public File[] ListFiles() => IsDirectory ? Directory.GetFileSystemEntries(Path).Select(p => new File(p)).ToArray() : null;
        public override string ToString() => Path;
        public override bool Equals(object obj) => obj is File f && f.AbsolutePath == AbsolutePath;
        public override int GetHashCode() => AbsolutePath.GetHashCode();
    }

    public class IOException : Java.Lang.Exception
    {
        public IOException() { }
        public IOException(string message) : base(message) { }
    }
    public class FileNotFoundException : IOException { public FileNotFoundException(string message) : base(message) { } }

    public class OutputStream : Java.Lang.Object
    {
        internal readonly Stream Stream;
        internal OutputStream(Stream stream) { Stream = stream; }
        public void Write(byte[] buffer) => Stream.Write(buffer, 0, buffer.Length);
        public void Write(byte[] buffer, int offset, int count) => Stream.Write(buffer, offset, count);
        public void Flush() => Stream.Flush();
        public void Close() => Stream.Dispose();
        protected override void Dispose(bool disposing) { if (disposing) Stream.Dispose(); }
    }

    public class FileOutputStream : OutputStream
    {
        public FileOutputStream(string name) : this(name, false) { }
        public FileOutputStream(string name, bool append) : base(Open(name, append)) { }
        public FileOutputStream(File file) : this(file.Path, false) { }
        public FileOutputStream(File file, bool append) : this(file.Path, append) { }
        private static Stream Open(string name, bool append)
        {
            try { return new FileStream(name, append ? FileMode.Append : FileMode.Create, FileAccess.Write); }
            catch (System.IO.IOException e) { throw new FileNotFoundException(e.Message); }
            catch (UnauthorizedAccessException e) { throw new FileNotFoundException(e.Message); }
        }
    }

    public class Reader : Java.Lang.Object
    {
        internal readonly TextReader Text;
        internal Reader(TextReader text) { Text = text; }
        public void Close() => Text.Dispose();
    }
    public class InputStreamReader : Reader
    {
        public InputStreamReader(Stream stream) : base(new StreamReader(stream)) { }
        public InputStreamReader(Stream stream, string charsetName) : base(new StreamReader(stream, System.Text.Encoding.GetEncoding(charsetName))) { }
    }
    public class BufferedReader : Reader
    {
        public BufferedReader(Reader reader) : base(reader.Text) { }
        public string ReadLine() => Text.ReadLine();
    }
}
