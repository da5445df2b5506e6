// Stand-in for the restore server (the real one cannot be had), written from the client's calls:
// the operations of RestoreClient.RestoreService.IServiceRestoreServer answered from the Store.
// Passwords are not checked. An unknown client or station gets FolderRepresentation(errMsg),
// an error string, null or an empty result, as each operation allows.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.Serialization.Formatters.Binary;
using System.ServiceModel;
using RestoreClient.RestoreService;
using RestoreSystem.DataObjects;

namespace RestoreServer
{
    [ServiceBehavior(InstanceContextMode = InstanceContextMode.Single, ConcurrencyMode = ConcurrencyMode.Multiple,
                     AddressFilterMode = AddressFilterMode.Any, IncludeExceptionDetailInFaults = true)]
    public class RestoreServerService : IServiceRestoreServer
    {
        const string Unknown = "Unknown client or station";
        readonly Store store;
        readonly double clientVersion;
        readonly object sync = new object();
        // prepared folder trees: BinaryFormatter buffer per client+station, tree per request id
        readonly Dictionary<string, byte[]> ready = new Dictionary<string, byte[]>();
        readonly Dictionary<string, FolderRepresentation> requests = new Dictionary<string, FolderRepresentation>();

        public RestoreServerService(Store store, double clientVersion)
        {
            this.store = store;
            this.clientVersion = clientVersion;
        }

        static string Key(string client, string station) { return client + "|" + station; }

        public double GetRestoreClientVer() { return clientVersion; }

        public FolderRepresentation GetFolderRepresentation(string clientName, string stationName, string password, string relativeRoot, bool singleLevel)
        {
            string dir = store.StationDir(clientName, stationName);
            if (dir == null) return new FolderRepresentation(Unknown);
            return store.Folder(dir, relativeRoot, !singleLevel) ?? new FolderRepresentation("No such folder: " + relativeRoot);
        }

        public FolderRepresentation GetFolderRepresentation2(string clientName, string stationName, string password, string relativeRoot, bool singleLevel)
        {
            return GetFolderRepresentation(clientName, stationName, password, relativeRoot, singleLevel);
        }

        public string CreateFolderRepresentation(string clientName, string stationName, string password, string relativeRoot)
        {
            return CreateFolderRepresentationSplited(clientName, stationName, password, relativeRoot, null);
        }

        public string CreateFolderRepresentation2(string clientName, string stationName, string password, string relativeRoot)
        {
            return CreateFolderRepresentationSplited(clientName, stationName, password, relativeRoot, null);
        }

        public string CreateFolderRepresentationSplited(string clientName, string stationName, string password, string relativeRoot, string requestId)
        {
            FolderRepresentation folder = GetFolderRepresentation(clientName, stationName, password, relativeRoot, false);
            if (folder.ErrorMessage != null) return folder.ErrorMessage;
            var buffer = new MemoryStream();
            new BinaryFormatter().Serialize(buffer, folder);
            lock (sync)
            {
                ready[Key(clientName, stationName)] = buffer.ToArray();
                if (requestId != null) requests[requestId] = folder;
            }
            return "READY";
        }

        public FileRepresentation GetFileRepresentation(string requestID, string fileName)
        {
            FolderRepresentation folder;
            lock (sync) requests.TryGetValue(requestID ?? "", out folder);
            if (folder == null) return new FileRepresentation("Unknown request " + requestID);
            return Store.AllFiles(folder).FirstOrDefault(f => f.Name == fileName || f.FullPathOnServer + f.Name == fileName)
                ?? new FileRepresentation("No such file: " + fileName);
        }

        public RemoteFileInfo GetReadyFolderRepresentation(DownloadRequest request)
        {
            byte[] buffer;
            lock (sync) ready.TryGetValue(Key(request.clientName, request.stationName), out buffer);
            buffer = buffer ?? new byte[0];
            long position = Math.Max(0, Math.Min(request.position, buffer.Length));
            return new RemoteFileInfo(buffer.Length, Key(request.clientName, request.stationName),
                                      new MemoryStream(buffer, (int)position, buffer.Length - (int)position, false));
        }

        public byte[] GetSpecificFilePart(string clientName, string stationName, string password, string relativePartFullPath)
        {
            string dir = store.StationDir(clientName, stationName);
            var segs = Store.Segments(relativePartFullPath);
            if (dir == null || segs == null || segs.Count == 0) return null;
            string file = Path.Combine(new[] { dir }.Concat(segs).ToArray());
            return File.Exists(file) ? File.ReadAllBytes(file) : null;
        }

        public string[] GetClientStations(string clientName)
        {
            if (!Store.SafeName(clientName) || !Directory.Exists(Path.Combine(store.Root, clientName))) return new string[0];
            string dir = Path.Combine(store.Root, clientName);
            return Directory.GetDirectories(dir).Select(Path.GetFileName).OrderBy(s => s, StringComparer.Ordinal).ToArray();
        }

        public void RemoveExistingFolderRepresentation(string clientName, string stationName)
        {
            lock (sync) ready.Remove(Key(clientName, stationName));
        }

        public long GetFolderRepresentation_Lenght(string clientName, string stationName)
        {
            byte[] buffer;
            lock (sync) ready.TryGetValue(Key(clientName, stationName), out buffer);
            return buffer == null ? 0 : buffer.Length;
        }

        /// <summary>Each version code of the folder's files (all levels) with its earliest date.</summary>
        public Dictionary<DateTime, string> GetFolderVersions(string clientName, string stationName, string password, string relativeRoot)
        {
            var result = new Dictionary<DateTime, string>();
            FolderRepresentation folder = GetFolderRepresentation(clientName, stationName, password, relativeRoot, false);
            if (folder.ErrorMessage != null) return result;
            var versions = Store.AllFiles(folder).SelectMany(f => f.FileParts)
                .GroupBy(p => p.Version).Select(g => new { Version = g.Key, Date = g.Min(p => p.DateTime) });
            foreach (var v in versions.OrderBy(v => v.Version, StringComparer.Ordinal))
                if (!result.ContainsKey(v.Date)) result.Add(v.Date, v.Version);
            return result;
        }
    }
}
