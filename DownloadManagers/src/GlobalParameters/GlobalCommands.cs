using System;
using System.Collections.Generic;
using System.IO;

namespace GlobalParameters
{
    /// <summary>
    /// File system helpers of the restore client and the address of the restore server that
    /// answered last. Paths may use backslashes; results are joined with backslashes too, so
    /// callers can match them against names built the same way.
    /// </summary>
    public class GlobalCommands
    {
        public static string RESTORE_ACTIVE_ADDRESS = string.Empty;

        private static readonly object logLock = new object();

        public static void WriteToLog(string text)
        {
            try
            {
                lock (logLock)
                {
                    File.AppendAllText(Path.Combine(Path.GetTempPath(), "RestoreClient.log"),
                        DateTime.Now.ToString("yyyy/MM/dd HH:mm:ss ") + text + Environment.NewLine);
                }
            }
            catch { }
        }

        public bool CheckFileOrDirExists(string path)
        {
            return File.Exists(path) || Directory.Exists(path);
        }

        public void GetFilesAndDirs(string path, out List<string> files, out List<string> dirs, bool recursive)
        {
            files = new List<string>();
            dirs = new List<string>();
            AddFilesAndDirs(path.TrimEnd('\\', '/'), files, dirs, recursive);
        }

        private void AddFilesAndDirs(string path, List<string> files, List<string> dirs, bool recursive)
        {
            foreach (string file in Directory.GetFiles(path))
                files.Add(path + @"\" + Path.GetFileName(file));
            foreach (string dir in Directory.GetDirectories(path))
            {
                string subDir = path + @"\" + Path.GetFileName(dir);
                if (recursive) AddFilesAndDirs(subDir, files, dirs, true);
                dirs.Add(subDir);
            }
        }

        public void DeleteLongFile(string path)
        {
            File.Delete(path);
        }

        public void DeleteLongDirectory(string path)
        {
            if (Directory.Exists(path)) Directory.Delete(path, true);
        }

        public void CreateNewDir(string path)
        {
            Directory.CreateDirectory(path);
        }

        public void MoveLongFile(string source, string destination)
        {
            if (File.Exists(destination)) File.Delete(destination);
            File.Move(source, destination);
        }

        /// <summary>
        /// Creates the destination's folder first; an existing destination is replaced only when
        /// allowOverwrite is set, otherwise the source stays where it is.
        /// </summary>
        public void MoveWithCreateDir(string source, string destination, bool allowOverwrite)
        {
            int separator = destination.TrimEnd('\\', '/').LastIndexOfAny(new[] { '\\', '/' });
            if (separator > 0) Directory.CreateDirectory(destination.Substring(0, separator));
            if (File.Exists(destination))
            {
                if (!allowOverwrite) return;
                File.Delete(destination);
            }
            File.Move(source, destination);
        }
    }
}
