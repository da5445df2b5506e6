using System;
using System.IO;

namespace RestoreClient
{
    /// <summary>
    /// Gives a restored file the dates it had when it was backed up.
    /// </summary>
    public static class FileDateModifer
    {
        public static void SetFileDates(string path, DateTime created, DateTime modified)
        {
            File.SetCreationTime(path, created);
            File.SetLastWriteTime(path, modified);
        }
    }
}
