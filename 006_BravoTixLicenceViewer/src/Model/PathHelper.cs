/*
 * Checks that a string is an absolute, already normalised file path with a non-blank name and,
 * optionally, a given extension.
 */
using System.IO;

namespace BravoTix.LicenceViewer.Model
{
    internal class PathHelper
    {
        private static bool IsValidPath(string path)
        {
            try
            {
                var fullPath = Path.GetFullPath(path);
                // A relative path such as out.xml, or one with .. segments, differs from its full
                // form and fails, while C:\data\out.xml passes.
                return (fullPath == path);
            }
            catch { return false; }
        }

        public static bool IsValidFilePath(string path, string validExtention)
        {
            var b = IsValidPath(path);

            if (!b)
                return false;

            var fileName = Path.GetFileNameWithoutExtension(path);
            if (string.IsNullOrWhiteSpace(fileName))
                return false;

            if (string.IsNullOrWhiteSpace(validExtention))
                return true;

            var extension = Path.GetExtension(path);
            // The extension is compared without regard to case against GetExtension, which
            // includes the dot, so callers pass ".xml" rather than "xml".
            return 0 == string.Compare(extension, validExtention, true);
        }
    }
}
