// Stand-in for the restore server (the real one cannot be had), written from the client's calls.
//
//   mono RestoreServer.exe --store DIR [--client NAME --station NAME] [--key "B0 B1 ... B31"]
//        [--section-size 65536] [--backup SRC] [--config FILE] [--address 127.0.0.1]
//        [--serve] [--port 208] [--client-version 4.5]
//
//   --store DIR           the backup store (see Store.cs for its layout)
//   --client, --station   the station that --backup and --config work on
//   --key                 the station's 32-byte key (decimal, space-separated); else the stored
//                         one, or a random one on first use; kept in <store>/<client>/<station>.station
//   --section-size N      bytes per part, fixed on the station's first use (default 65536)
//   --backup SRC          store folder SRC's files as the next version under C#-#\<name of SRC>\
//   --config FILE         write a DKConfig.dat for the station (server address --address)
//   --serve               serve every client and station of the store on 127.0.0.1:--port
//   --client-version V    what GetRestoreClientVer answers (default 4.5)
// Actions run in the order backup, config, serve. Serving runs until the process is killed.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.ServiceModel;
using System.ServiceModel.Description;
using System.Text;
using System.Threading;
using RestoreClient.RestoreService;

namespace RestoreServer
{
    public static class Program
    {
        const string Path_ = "/RestoreServer/NetTcp";

        public static int Main(string[] args)
        {
            var opt = new Dictionary<string, string>();
            for (int i = 0; i < args.Length; i++)
            {
                string a = args[i];
                if (a == "--serve" || a == "--help" || a == "-h") opt[a] = "";
                else if (a.StartsWith("--") && i + 1 < args.Length) opt[a] = args[++i];
                else { Console.Error.WriteLine("Unknown argument: " + a); return Usage(false); }
            }
            if (opt.ContainsKey("--help") || opt.ContainsKey("-h")) return Usage(true);
            Func<string, string, string> get = (k, d) => opt.ContainsKey(k) ? opt[k] : d;
            if (!opt.ContainsKey("--store")) return Usage(false);
            var store = new Store(opt["--store"]);
            try
            {
                if (opt.ContainsKey("--backup") || opt.ContainsKey("--config"))
                {
                    string client = get("--client", null), station = get("--station", null);
                    if (!Store.SafeName(client) || !Store.SafeName(station)) return Usage(false);
                    if (opt.ContainsKey("--backup") && !Directory.Exists(opt["--backup"]))
                        throw new DirectoryNotFoundException("no folder " + opt["--backup"]);
                    byte[] key; int size;
                    store.LoadOrCreateStation(client, station, opt.ContainsKey("--key") ? Store.ParseKey(opt["--key"]) : null,
                                              int.Parse(get("--section-size", "65536")), out key, out size);
                    if (opt.ContainsKey("--backup"))
                        Console.WriteLine("Stored {0} as version {1:X3}", opt["--backup"], store.Backup(client, station, opt["--backup"], key, size));
                    if (opt.ContainsKey("--config"))
                        WriteConfig(opt["--config"], client, station, get("--address", "127.0.0.1"), key);
                }
                if (opt.ContainsKey("--serve"))
                    Serve(store, int.Parse(get("--port", "208")), double.Parse(get("--client-version", "4.5"), System.Globalization.CultureInfo.InvariantCulture));
            }
            catch (Exception e)
            {
                Console.Error.WriteLine("RestoreServer: " + e.Message);
                return 1;
            }
            return 0;
        }

        static int Usage(bool help)
        {
            (help ? Console.Out : Console.Error).WriteLine("Stand-in restore server.\n" +
                "usage: mono RestoreServer.exe --store DIR [--client NAME --station NAME] [--key \"B0 ... B31\"]\n" +
                "         [--section-size 65536] [--backup SRC] [--config FILE] [--address 127.0.0.1]\n" +
                "         [--serve] [--port 208] [--client-version 4.5]\n" +
                "  --backup SRC   store SRC's files as the station's next version under C#-#\\<name of SRC>\\\n" +
                "  --config FILE  write a DKConfig.dat for the station (ServerAddress --address)\n" +
                "  --serve        serve the store on net.tcp://127.0.0.1:PORT" + Path_ + " until killed\n" +
                "  the station's key (--key, else random on first use) and section size are kept in\n" +
                "  <store>/<client>/<station>.station; actions run in the order backup, config, serve");
            return help ? 0 : 2;
        }

        /// <summary>
        /// DKConfig.dat as ClientSettings.LoadFromNewConfigType reads it: UTF-16LE lines, each
        /// 16-bit word rotated left by 11 (the client rotates right by 11).
        /// </summary>
        static void WriteConfig(string file, string client, string station, string address, byte[] key)
        {
            string text = string.Join("\r\n", new[] { "1", station, "", client, "", address, "", "", "", string.Join(" ", key) }) + "\r\n";
            byte[] data = Encoding.Unicode.GetBytes(text);
            for (int i = 0; i < data.Length; i += 2)
            {
                ushort w = BitConverter.ToUInt16(data, i);
                BitConverter.GetBytes((ushort)((w << 11) | (w >> 5))).CopyTo(data, i);
            }
            File.WriteAllBytes(file, data);
            Console.WriteLine("Wrote " + file);
        }

        static void Serve(Store store, int port, double clientVersion)
        {
            var binding = new NetTcpBinding(SecurityMode.None, false)
            {
                TransferMode = TransferMode.Streamed,
                MaxReceivedMessageSize = 943718400,
                MaxBufferSize = 943718400,
                MaxBufferPoolSize = 943718400,
            };
            binding.ReaderQuotas.MaxArrayLength = 943718400;
            binding.ReaderQuotas.MaxStringContentLength = 943718400;
            binding.ReaderQuotas.MaxBytesPerRead = 655350;

            // the ServiceHost listens on free loopback ports (see Relay.cs); the relay owns the public
            // port. The endpoints' address is the public one, since messages are addressed to it.
            var address = new Uri("net.tcp://127.0.0.1:" + port + Path_);
            var service = new RestoreServerService(store, clientVersion);
            var backendPorts = new int[8];
            for (int i = 0; i < backendPorts.Length; i++)
            {
                var probe = new TcpListener(IPAddress.Loopback, 0);
                probe.Start();
                backendPorts[i] = ((IPEndPoint)probe.LocalEndpoint).Port;
                probe.Stop();
                var host = new ServiceHost(service); // one endpoint per host: Mono opens one listener per address
                var listenUri = new Uri("net.tcp://127.0.0.1:" + backendPorts[i] + Path_);
                ServiceEndpoint endpoint = host.AddServiceEndpoint(typeof(IServiceRestoreServer), binding, address, listenUri);
                foreach (OperationDescription op in endpoint.Contract.Operations)
                {
                    var dcs = op.Behaviors.Find<DataContractSerializerOperationBehavior>();
                    if (dcs != null) dcs.MaxItemsInObjectGraph = int.MaxValue;
                }
                host.Open();
            }
            new Relay(new IPEndPoint(IPAddress.Loopback, port), backendPorts).Start();
            Console.WriteLine("Serving {0} on {1} (ServiceHost on 127.0.0.1 ports {2})", store.Root, address, string.Join(",", backendPorts));
            Thread.Sleep(Timeout.Infinite);
        }
    }
}
