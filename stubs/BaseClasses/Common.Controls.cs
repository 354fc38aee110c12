// Stand-in for Obvoto.BaseClasses.Common (maker's framework library, not served): the helper
// functions the controls call, done with the .NET classes. Partial: the other parts' members
// stand in Common.cs.
using System;
using System.IO;

namespace Obvoto.BaseClasses
{
    public partial class Common
    {
        public static T Clamp<T>(T value, T min, T max) where T : IComparable<T>
        {
            if (value.CompareTo(min) < 0) return min;
            if (value.CompareTo(max) > 0) return max;
            return value;
        }

        public static DateTime UnixEpochToDateTime(long seconds)
        {
            return new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc).AddSeconds(seconds).ToLocalTime();
        }

        /// <summary>
        /// Shortens a URL to at most maxLength characters by cutting its middle, e.g.
        /// "http://host/a/very/long/path" to "http://ho...ng/path".
        /// </summary>
        public static string ShortenUrl(string url, int maxLength)
        {
            if (url == null || url.Length <= maxLength || maxLength < 5) return url;
            int head = (maxLength - 3) / 2;
            int tail = maxLength - 3 - head;
            return url.Substring(0, head) + "..." + url.Substring(url.Length - tail);
        }

        public static void IsFileAndExists(string path, ref bool isFile, ref bool exists)
        {
            Uri uri;
            isFile = !Uri.TryCreate(path, UriKind.Absolute, out uri) || uri.IsFile;
            exists = isFile && File.Exists(uri != null && uri.IsFile ? uri.LocalPath : path);
        }

        /// <summary>
        /// The path itself when nothing stands there yet, else the first free "name (n)" (a file
        /// keeps its extension). A relative path is taken under root.
        /// </summary>
        public static string NextAvailablePathName(string path, bool isDirectory, string root)
        {
            if (!string.IsNullOrEmpty(root) && !Path.IsPathRooted(path)) path = Path.Combine(root, path);
            string folder = Path.GetDirectoryName(path) ?? "";
            string name = isDirectory ? Path.GetFileName(path) : Path.GetFileNameWithoutExtension(path);
            string extension = isDirectory ? "" : Path.GetExtension(path);
            string candidate = path;
            for (int i = 2; File.Exists(candidate) || Directory.Exists(candidate); i++)
                candidate = Path.Combine(folder, name + " (" + i + ")" + extension);
            return candidate;
        }

        /// <summary>
        /// A cursor from .cur data; data that is no cursor gives the default cursor.
        /// </summary>
        public static System.Windows.Forms.Cursor GetCursorFromResource(byte[] data)
        {
            try { return new System.Windows.Forms.Cursor(new MemoryStream(data)); }
            catch (Exception) { return System.Windows.Forms.Cursors.Default; }
        }

        public static System.Windows.Input.Cursor GetCursorFromResourceWpf(byte[] data)
        {
            try { return new System.Windows.Input.Cursor(new MemoryStream(data)); }
            catch (Exception) { return System.Windows.Input.Cursors.Arrow; }
        }
    }
}
