// Stand-in for MabelMedia.SharpPlus, the maker's own library, which no registry serves: only what Update calls.
using System;
using System.IO;

namespace MabelMedia.SharpPlus.FileSystem
{
    public enum FolderName
    {
        Appdata
    }

    public static class CrossPlatformFileSystem
    {
        public static string GetPath(FolderName folder, string name)
        {
            return Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), name);
        }
    }
}
