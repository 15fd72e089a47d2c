/*
 * Helpers for building file paths from the application's base directory.
 */
using System;
using System.IO;

namespace EvvaRex.DbTools
{
    public static class DbToolsAuxFuncs
    {
        public static string FullrelativePath(string abspath, string relative)
        {
            // A rooted relative argument makes Path.Combine ignore abspath.
            return Path.Combine(abspath, relative);
        }
        public static string AssemblyDirectory()
        {
            return AppDomain.CurrentDomain.BaseDirectory;
        }
    }
}
