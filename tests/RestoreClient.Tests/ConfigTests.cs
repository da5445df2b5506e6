using System;
using System.IO;
using System.Linq;
using System.Text;
using RestoreSystem.RestoreClient;
using Xunit;

namespace RestoreClient.Tests
{
    [Collection("server")]
    public class ConfigTests
    {
        private readonly RestoreServerFixture server;

        public ConfigTests(RestoreServerFixture server)
        {
            this.server = server;
        }

        [Fact]
        public void NewFormatConfigGivesTheStationAndItsServer()
        {
            ClientSettings settings = server.LoadClientSettings();
            Assert.Equal("demo", settings.ClientName);
            Assert.Equal("pc1", settings.ClientStationName);
            Assert.Equal("127.0.0.1", settings.ServerAddress);
            Assert.Equal(32, settings.EncriptionKey.Length);
        }

        [Fact]
        public void ConfigBesideTheProgramIsReadFromAnyWorkingFolder()
        {
            string besideProgram = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "DKConfig.dat");
            string workingFolder = Environment.CurrentDirectory;
            File.Copy(server.ConfigFile, besideProgram);
            try
            {
                Environment.CurrentDirectory = Directory.CreateDirectory(Path.Combine(server.Root, "elsewhere")).FullName;
                ClientSettings.Reset();
                Assert.Equal("pc1", ClientSettings.LoadClientSettings(Path.Combine(server.Root, "none.dat"), "").ClientStationName);
            }
            finally
            {
                Environment.CurrentDirectory = workingFolder;
                File.Delete(besideProgram);
            }
        }

        [Fact]
        public void OldFormatConfigIsReadThroughTheSettingsReader()
        {
            string key = string.Join(" ", Enumerable.Range(1, 32));
            var text = Encoding.ASCII.GetBytes("ClientName=acme\r\nClientPassword=secret\r\nStationName=office1\r\nServerAddress=10.1.2.3\r\nEncryptionKey=" + key + "\r\n");
            var file = new byte[163840];
            Array.Copy(text, file, text.Length);
            string path = Path.Combine(server.Root, "old.ini");
            File.WriteAllBytes(path, file);

            ClientSettings.Reset();
            ClientSettings settings = ClientSettings.LoadClientSettings(path, "enc");
            Assert.Equal(new[] { "acme", "secret", "office1", "10.1.2.3", "enc" },
                new[] { settings.ClientName, settings.ClientPassword, settings.ClientStationName, settings.ServerAddress, settings.EncriptionPassword });
            Assert.Equal(Enumerable.Range(1, 32).Select(i => (byte)i), settings.EncriptionKey);

            File.WriteAllBytes(path, new byte[163840]);
            ClientSettings.Reset();
            Assert.Null(ClientSettings.LoadClientSettings(path, ""));
        }

        [Fact]
        public void UnreadableConfigGivesNoSettingsUntilTheyAreEnteredByHand()
        {
            string path = Path.Combine(server.Root, "broken.dat");
            File.WriteAllBytes(path, Encoding.ASCII.GetBytes("not a configuration"));
            ClientSettings.Reset();
            Assert.Null(ClientSettings.LoadClientSettings(path, ""));
            Assert.Null(ClientSettings.LoadClientSettings(path, ""));
            ClientSettings.Reset();
            Assert.Null(ClientSettings.LoadClientSettings(path + "-missing", ""));

            ClientSettings.Reset();
            ClientSettings.LoadClientSettings("acme", "secret", "office1", "", new byte[] { 7 }, "127.0.0.1");
            Assert.Equal("office1", ClientSettings.Settings.ClientStationName);
            Assert.Equal("127.0.0.1", ClientSettings.Settings.ServerAddress);
        }
    }
}
