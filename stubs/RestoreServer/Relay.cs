// Stand-in for the restore server (the real one cannot be had), written from the client's calls:
// the relay in front of the ServiceHost.
//
// Mono's ServiceHost closes a streamed net.tcp connection after one reply, while Mono's client
// sends its next request on the same connection, so the second call on one proxy fails
// ("Preamble Ack Record is expected, got FFFFFFFF"). The relay owns the public socket and passes
// each request to the ServiceHost on a fresh connection. Framing seen from Mono's client
// (singleton-unsized mode, one request per preamble):
//   client: 00 01 00 (version) 01 01 (mode) 02 <len> <via> 03 07 (encoding) 0C (preamble end)
//   server: 0B (preamble ack)
//   client: 05 (unsized envelope) {<len> <bytes>} 00 (end of chunks) 07 (end)
//   server: 05 {<len> <bytes>} 00 07, then it closes; or 08 <len> <fault> on an error
// after which the client sends the next preamble on the same connection. <len> is the framing's
// multi-byte integer (7 bits per byte, low group first, high bit = more).
// Mono's ServiceHost accepts one connection per 100 ms on each listen address (its listener loop
// sleeps 100 ms before every accept), so the host listens on several ports and the relay takes
// them in turn. A call still takes about 40 ms: Mono's client writes the 05 record and its first
// chunk separately, and the second write waits for the delayed TCP acknowledgement.
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;

namespace RestoreServer
{
    public class Relay
    {
        readonly IPEndPoint listen;
        readonly int[] backendPorts;
        int next;

        public Relay(IPEndPoint listen, int[] backendPorts)
        {
            this.listen = listen;
            this.backendPorts = backendPorts;
        }

        public void Start()
        {
            var listener = new TcpListener(listen);
            listener.Start();
            new Thread(() =>
            {
                while (true)
                {
                    TcpClient client = listener.AcceptTcpClient();
                    new Thread(() => Serve(client)) { IsBackground = true }.Start();
                }
            }) { IsBackground = true }.Start();
        }

        void Serve(TcpClient client)
        {
            client.NoDelay = true;
            using (client)
            using (NetworkStream c = client.GetStream())
            {
                var preamble = new MemoryStream();
                try
                {
                    while (true)
                    {
                        int record = c.ReadByte();
                        switch (record)
                        {
                            case 0x00: preamble.SetLength(0); preamble.WriteByte(0); Copy(c, preamble, 2); break; // version
                            case 0x01: case 0x03: preamble.WriteByte((byte)record); Copy(c, preamble, 1); break; // mode, known encoding
                            case 0x02: case 0x04: preamble.WriteByte((byte)record); CopySized(c, preamble); break; // via, extensible encoding
                            case 0x0C: preamble.WriteByte(0x0C); c.WriteByte(0x0B); break; // preamble end: ack
                            case 0x07: break; // end of the client's message; it may send another preamble
                            case 0x05: if (!Forward(c, preamble.ToArray())) return; break;
                            default: return; // end of stream, or a record the client is not expected to send
                        }
                    }
                }
                catch (Exception e) { Console.Error.WriteLine("relay: " + e.Message); } // the client reconnects
            }
        }

        /// <summary>One request (0x05 read already) to a fresh ServiceHost connection and its reply back.</summary>
        bool Forward(NetworkStream c, byte[] preamble)
        {
            using (var backend = new TcpClient())
            {
                backend.NoDelay = true;
                backend.Connect(IPAddress.Loopback, backendPorts[(Interlocked.Increment(ref next) & int.MaxValue) % backendPorts.Length]);
                NetworkStream b = backend.GetStream();
                b.Write(preamble, 0, preamble.Length);
                int ack = b.ReadByte();
                if (ack != 0x0B) return RelayFault(ack, b, c);
                b.WriteByte(0x05);
                CopyChunks(c, b);
                b.WriteByte(0x07);
                int record = b.ReadByte();
                if (record != 0x05) return RelayFault(record, b, c);
                c.WriteByte(0x05);
                CopyChunks(b, c);
                int end = b.ReadByte();
                if (end == 0x07) c.WriteByte(0x07);
                return true;
            }
        }

        static bool RelayFault(int record, Stream backend, Stream client)
        {
            if (record == 0x08) { client.WriteByte(0x08); CopySized(backend, client); }
            return false;
        }

        static void CopyChunks(Stream from, Stream to)
        {
            int size;
            do size = CopySized(from, to); while (size > 0);
        }

        /// <summary>Copies a multi-byte integer and that many following bytes; returns the integer.</summary>
        static int CopySized(Stream from, Stream to)
        {
            int size = 0;
            for (int shift = 0; ; shift += 7)
            {
                int b = from.ReadByte();
                if (b < 0 || shift > 28) throw new IOException("bad size in framing");
                to.WriteByte((byte)b);
                size |= (b & 0x7F) << shift;
                if ((b & 0x80) == 0) break;
            }
            Copy(from, to, size);
            return size;
        }

        static void Copy(Stream from, Stream to, int count)
        {
            var buffer = new byte[Math.Min(count, 65536)];
            while (count > 0)
            {
                int n = from.Read(buffer, 0, Math.Min(count, buffer.Length));
                if (n <= 0) throw new IOException("connection closed");
                to.Write(buffer, 0, n);
                count -= n;
            }
        }
    }
}
