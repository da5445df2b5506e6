/*
 * Holds the server address, restore paths and flags, client and station names, and encryption
 * values, and saves or loads them with DataContractSerializer. The static Instance is the shared
 * copy that LoadSettings replaces.
 */
using System;
using System.IO;
using System.Runtime.Serialization;

namespace DownloadManagers
{
    [Serializable]
    public class Settings
    {
        public string ServerAddress { get; set; }

        public string TempDir { get; set; }

        public string RestorePath { get; set; }

        public Boolean RestoreFiles { get; set; }

        public Boolean RestoreDeletedFiles { get; set; }

        public string ClientName { get; set; }

        public string StationName { get; set; }

        public string EncPass { get; set; }

        public byte[] EncKey { get; set; }

        public static Settings Instance = new Settings();
        public void SaveSettings(string filePath)
        {
            var serializer = new DataContractSerializer(typeof(Settings));
            // FileMode.Create overwrites any existing file, so each save fully replaces the
            // previous one; passing "config" writes "config.dat".
            using (var stream = new FileStream(filePath + ".dat", FileMode.Create))
            {
                serializer.WriteObject(stream, this);
            }
        }

        public static Settings LoadSettings(string filePath)
        {
            var serializer = new DataContractSerializer(typeof(Settings));
            using (var stream = new FileStream(filePath + ".dat", FileMode.Open))
            {
                // Instance changes only if reading succeeds; a missing file throws from
                // FileMode.Open first, leaving the old Instance in place.
                Instance = (Settings)serializer.ReadObject(stream);
            }
            return Instance;
        }
    }
}
