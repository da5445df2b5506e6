/*
 * Checks four standalone pieces of the program without a server: the two-part radio button, the
 * settings file round trip, dumping and reloading the static download queue, and the INI reader
 * for server settings. The private handlers are reached through reflection, and the INI reader's
 * text getters are read through a zeroed byte buffer. Each test makes its own temp file or folder
 * with a fresh Guid, so runs never share paths.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using DownloadManagers;
using RestoreSystem.DataObjects;
using RestoreSystem.Infra;
using Xunit;

namespace RestoreClient.Tests
{
    public class LibraryTests
    {
        [Fact]
        public void RadioButtonClickChoosesTopOrBottomAndTellsTheHost()
        {
            var radio = new GarbeLix.Dk_RadioBtn();
            int changes = 0;
            radio.CheckStateChanged += (s, e) => changes++;
            // Each click goes to a named child control rather than to the radio itself. Both
            // clicks raise CheckStateChanged, which is why the count is 2.
            Click(radio, "pic_Bot");
            Assert.Equal(GarbeLix.Dk_RadioBtn.CheckState.Bottom, radio.curCheckState);
            Click(radio, "lable_Top");
            Assert.Equal(GarbeLix.Dk_RadioBtn.CheckState.Top, radio.curCheckState);
            Assert.Equal(2, changes);
        }

        /// <summary>
        /// OnClick is protected on Control, so reflection is the only way to raise it from outside.
        /// ControlCollection's string indexer returns null for an unknown name, so a mistyped child
        /// name fails at Invoke.
        /// </summary>
        private static void Click(Control owner, string childName)
        {
            Control child = owner.Controls[childName];
            typeof(Control).GetMethod("OnClick", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(child, new object[] { EventArgs.Empty });
        }

        [Fact]
        public void SettingsSavedToAFileLoadBackAsTheSharedInstance()
        {
            string path = Path.Combine(Path.GetTempPath(), "settings-" + Guid.NewGuid());
            var settings = new Settings { ClientName = "acme", StationName = "pc1", EncKey = new byte[] { 1, 2, 3 }, RestoreDeletedFiles = true };
            // The save and the load use the same path. The missing-file case below appends a
            // suffix, so it can never hit the saved file.
            settings.SaveSettings(path);
            Settings loaded = Settings.LoadSettings(path);
            // LoadSettings is expected to hand back the shared Settings.Instance rather than a
            // separate object. Loading therefore replaces what every other user of Instance sees.
            Assert.Same(Settings.Instance, loaded);
            Assert.Equal("acme", loaded.ClientName);
            Assert.Equal("pc1", loaded.StationName);
            Assert.Equal(new byte[] { 1, 2, 3 }, loaded.EncKey);
            Assert.True(loaded.RestoreDeletedFiles);
            Assert.Throws<FileNotFoundException>(() => Settings.LoadSettings(path + "-missing"));
        }

        [Fact]
        public void QueueDumpedToAFolderLoadsBackIntoTheQueue()
        {
            // FileRepsQueue is static and shared with the restore tests. It is cleared on entry
            // and again on exit so that no leftovers leak in either direction.
            DownloadManagerPlus.FileRepsQueue.Clear();
            DownloadManagerPlus.FileRepsQueue.Enqueue(new FileRepresentation { Name = "a.txt", FullPathOnServer = @"C#-#\docs\" });
            DownloadManagerPlus.FileRepsQueue.Enqueue(new FileRepresentation { Name = "b.txt", FullPathOnServer = @"C#-#\docs\" });
            // Dumping must empty the queue and leave one file per queued item: two items give two
            // files.
            string dumpDir = DownloadManagerPlus.DumpQueueToTempDir(Path.GetTempPath());
            Assert.Empty(DownloadManagerPlus.FileRepsQueue);
            Assert.Equal(2, Directory.GetFiles(dumpDir).Length);

            // Loading refills the queue and consumes the dump files, leaving the folder empty. The
            // order is not asserted, so names are sorted before comparing.
            Assert.True(DownloadManagerPlus.LoadFromDumpDir(dumpDir));
            Assert.Equal(new[] { "a.txt", "b.txt" }, DownloadManagerPlus.FileRepsQueue.Select(f => f.Name).OrderBy(n => n));
            Assert.Empty(Directory.GetFiles(dumpDir));
            // A folder that does not exist gives false instead of throwing.
            Assert.False(DownloadManagerPlus.LoadFromDumpDir(dumpDir + "-missing"));
            DownloadManagerPlus.FileRepsQueue.Clear();
        }

        [Fact]
        public void ServerSettingReaderReadsServerDealersClientsAndStations()
        {
            string path = Path.Combine(Path.GetTempPath(), "server-" + Guid.NewGuid() + ".ini");
            // [Client0.Station1] is the second station of the first client, so GetStationName(0,
            // 1, …) should read "pc2" from it.
            File.WriteAllText(path, "[Server]\nSMTPServer=mail.local\n[Dealer0]\nName=north\nID=7\n" +
                "[Client0]\nName=acme\nNumOfStations=2\nStorageSize=4096\n[Client0.Station0]\nName=pc1\n[Client0.Station1]\nName=pc2\n" +
                "LastBackupEnd=2026-01-02 10:30:00\n");
            int result = 0;
            // LoadSettings reports through its ref argument: a positive value after a successful
            // read, 0 when the file is missing (checked at the end).
            ServerSettingReader.LoadSettings(path, ref result);
            Assert.True(result > 0);
            Assert.Equal("mail.local", Text(b => ServerSettingReader.GetSMTPServer(b)));
            int dealers = 0, dealerId = 0, clients = 0, stations = 0;
            long size = 0;
            ServerSettingReader.GetNumOfDealers(ref dealers);
            ServerSettingReader.GetDealerID(0, ref dealerId);
            ServerSettingReader.GetNumOfClints(ref clients);
            ServerSettingReader.GetClientNumOfStations(0, ref stations);
            ServerSettingReader.GetClientStorageSize(0, ref size);
            // The five counts and IDs are packed into one long array so a single assert checks
            // them: one dealer with ID 7, one client with 2 stations and a storage size of 4096.
            Assert.Equal(new long[] { 1, 7, 1, 2, 4096 }, new long[] { dealers, dealerId, clients, stations, size });
            Assert.Equal("north", Text(b => ServerSettingReader.GetDealerName(0, b)));
            Assert.Equal("pc2", Text(b => ServerSettingReader.GetStationName(0, 1, b)));
            DateTime lastBackup;
            ServerSettingReader.GetStationLastBackupEnd(0, 1, out lastBackup);
            Assert.Equal(new DateTime(2026, 1, 2, 10, 30, 0), lastBackup);

            ServerSettingReader.LoadSettings(path + "-missing", ref result);
            Assert.Equal(0, result);
        }

        /// <summary>
        /// The string getters write ASCII into a caller-supplied buffer. The buffer starts as all
        /// zeros, so trailing NULs mark its unused end. For example, "north" fills 5 of the 256
        /// bytes and the remaining 251 zeros are trimmed off.
        /// </summary>
        private static string Text(Action<byte[]> getter)
        {
            var buffer = new byte[256];
            getter(buffer);
            return Encoding.ASCII.GetString(buffer).TrimEnd('\0');
        }
    }
}
