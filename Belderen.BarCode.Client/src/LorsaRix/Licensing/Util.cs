/*
 * Gives the licensing code the application's base directory with a trailing separator, and passes
 * file checks and value conversions straight through to the shared common utilities.
 */
using System;

namespace LorsaRix.Licensing
{
    internal static class Util
    {
        public static string GetCurrentDirectory()
        {
            //Get the starting Current directory
            return PathSlash(AppDomain.CurrentDomain.BaseDirectory);
        }
        /// <summary>
        /// Adds the platform separator only when it is missing, so "C:\app" becomes "C:\app\" on
        /// Windows, while an empty string is returned unchanged instead of becoming a lone
        /// separator.
        /// </summary>
        public static string PathSlash(string path)
        {
            string dirSlash = Convert.ToString(System.IO.Path.DirectorySeparatorChar);

            if (path.Length == 0)
            {
                return path;
            }
            else if (path.EndsWith(dirSlash))
            {
                return path;
            }

            return path + dirSlash;
        }
        public static bool Writable(string path)
        {
            return LorsaRix.Common.FileUtil.Writable(path);
        }

        public static DateTime cDate(object value)
        {
            return LorsaRix.Common.ConvertUtil.cDate(value);
        }

        public static int cInt(object value)
        {
            return LorsaRix.Common.ConvertUtil.cInt(value);
        }

        public static string ExtractPath(string fullPath)
        {
            return LorsaRix.Common.FileUtil.ExtractPath(fullPath);
        }
    }
}
