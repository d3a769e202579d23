namespace DorreRel.Helpers
{
    public static class PathExtensions
    {
        /// <summary>
        /// The path with a directory separator at its end, so a file or folder name can be
        /// appended; an empty path stays empty.
        /// </summary>
        public static string AddSlashToPath(this string path)
        {
            if (string.IsNullOrEmpty(path) || path.EndsWith(Path.DirectorySeparatorChar.ToString()) || path.EndsWith(Path.AltDirectorySeparatorChar.ToString()))
                return path;

            return path + Path.DirectorySeparatorChar;
        }
    }
}
