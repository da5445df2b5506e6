using System;
using System.Diagnostics;
using System.IO;
using System.Net.Sockets;
using System.Threading;
using RestoreSystem.RestoreClient;
using Xunit;

namespace RestoreClient.Tests
{
    /// <summary>
    /// A station's folder backed up into a store of the stand-in restore server, which serves it on
    /// 127.0.0.1:208 while the tests of the "server" collection run.
    /// </summary>
    public sealed class RestoreServerFixture : IDisposable
    {
        public readonly string Root = Path.Combine(Path.GetTempPath(), "restore-tests-" + Guid.NewGuid().ToString("N"));
        private readonly Process server;

        public RestoreServerFixture()
        {
            Directory.CreateDirectory(Source);
            WriteSourceFile(@"docs/one.txt", 100);
            WriteSourceFile(@"docs/big.bin", 10000);
            WriteSourceFile(@"notes.txt", 10);
            Directory.CreateDirectory(Path.Combine(Source, "docs", "empty"));
            Backup();
            RunServer("--store", Store, "--client", "demo", "--station", "pc1", "--config", ConfigFile).WaitForExit();
            server = RunServer("--store", Store, "--serve");
            // the client keeps downloaded folder lists in C:\temp and cleans c:\temp, as the start script prepares them
            Directory.CreateDirectory("C:/temp");
            Process.Start("ln", "-sfn C: c:").WaitForExit();
            for (int i = 0; i < 100; i++)
            {
                try { new TcpClient("127.0.0.1", 208).Close(); break; }
                catch (SocketException) { Thread.Sleep(100); }
            }
        }

        public string Source { get { return Path.Combine(Root, "station"); } }
        public string Store { get { return Path.Combine(Root, "store"); } }
        public string ConfigFile { get { return Path.Combine(Root, "DKConfig.dat"); } }

        public void WriteSourceFile(string relativePath, int length)
        {
            string path = Path.Combine(Source, relativePath);
            Directory.CreateDirectory(Path.GetDirectoryName(path));
            var bytes = new byte[length];
            new Random(length).NextBytes(bytes);
            File.WriteAllBytes(path, bytes);
        }

        /// <summary>Stores the station folder as the next version; sections are 4096 bytes.</summary>
        public void Backup()
        {
            Process backup = RunServer("--store", Store, "--client", "demo", "--station", "pc1", "--section-size", "4096", "--backup", Source);
            backup.WaitForExit();
            Assert.Equal(0, backup.ExitCode);
        }

        /// <summary>Writes a DKConfig.dat for a station of another store, one that this server does not know.</summary>
        public void WriteUnknownStationConfig(string file)
        {
            RunServer("--store", Path.Combine(Root, "other-store"), "--client", "demo", "--station", "unknown", "--config", file).WaitForExit();
        }

        /// <summary>Loads the station's settings from its DKConfig.dat, as the client does at start.</summary>
        public ClientSettings LoadClientSettings()
        {
            ClientSettings.Reset();
            ClientSettings settings = ClientSettings.LoadClientSettings(ConfigFile, "");
            DownloadManagers.Settings.Instance.ServerAddress = settings.ServerAddress;
            return settings;
        }

        private static Process RunServer(params string[] args)
        {
            string exe = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "RestoreServer.exe");
            var info = new ProcessStartInfo("mono", "\"" + exe + "\" \"" + string.Join("\" \"", args) + "\"") { UseShellExecute = false };
            return Process.Start(info);
        }

        public void Dispose()
        {
            if (!server.HasExited) server.Kill();
            server.WaitForExit();
            try { Directory.Delete(Root, true); } catch (IOException) { }
        }
    }

    [CollectionDefinition("server")]
    public class ServerCollection : ICollectionFixture<RestoreServerFixture> { }
}
