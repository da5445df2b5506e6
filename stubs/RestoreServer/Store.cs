// Stand-in for the restore server (the real one cannot be had), written from the client's calls:
// the backup store on disk, the intake (--backup) and the folder trees the service hands out.
//
// Layout: <store>/<client>/<station>/ mirrors the station's folders as server paths; drive C: is
// stored as "C#-#". A file is stored as parts "<name>.S<6 hex section>.V<3 hex version>", each
// holding its section's bytes XOR the station key (byte i of a part XOR key[i % 32]); a part's
// date is its file's write time (all parts of one backup get the same time). Deleted files are
// moved with their parts into the folder's subfolder "#~#". <store>/<client>/<station>.station
// keeps the station's key and section size ("Key=<32 decimal bytes>", "SectionSize=<n>").
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using RestoreSystem.DataObjects;

namespace RestoreServer
{
    public class Store
    {
        public const string Recycle = "#~#";
        static readonly Regex PartName = new Regex(@"^(.+)\.S([0-9A-F]{6})\.V([0-9A-F]{3})$");
        public readonly string Root;

        public Store(string root) { Root = Path.GetFullPath(root); }

        public string StationDir(string client, string station)
        {
            if (!SafeName(client) || !SafeName(station)) return null;
            string dir = Path.Combine(Root, client, station);
            return Directory.Exists(dir) ? dir : null;
        }

        public static bool SafeName(string s)
        {
            return !string.IsNullOrEmpty(s) && s.Trim('.', ' ').Length > 0 && s.IndexOfAny(new[] { '/', '\\' }) < 0;
        }

        /// <summary>Server path ("C#-#\src\sub\") to its segments; null when it climbs out ("..").</summary>
        public static List<string> Segments(string serverPath)
        {
            var segs = (serverPath ?? "").Split(new[] { '\\', '/' }, StringSplitOptions.RemoveEmptyEntries).ToList();
            if (segs.Any(s => s.Trim(' ', '.').Length == 0)) return null;
            return segs;
        }

        // ---- station settings: key and section size ----

        public void LoadOrCreateStation(string client, string station, byte[] givenKey, int sectionSize,
                                        out byte[] key, out int size)
        {
            string file = Path.Combine(Root, client, station + ".station");
            key = givenKey; size = sectionSize;
            if (File.Exists(file))
                foreach (string line in File.ReadAllLines(file))
                {
                    if (line.StartsWith("Key=")) key = ParseKey(line.Substring(4));
                    if (line.StartsWith("SectionSize=")) size = int.Parse(line.Substring(12));
                }
            if (givenKey != null && !givenKey.SequenceEqual(key))
                throw new ArgumentException("the station already has a different key");
            if (size <= 0) throw new ArgumentException("the section size must be positive");
            if (key == null) { key = new byte[32]; new Random().NextBytes(key); }
            Directory.CreateDirectory(Path.Combine(Root, client, station));
            File.WriteAllLines(file, new[] { "Key=" + string.Join(" ", key), "SectionSize=" + size });
        }

        public static byte[] ParseKey(string text)
        {
            byte[] key = text.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries).Select(byte.Parse).ToArray();
            if (key.Length != 32) throw new ArgumentException("the key must be 32 space-separated byte values");
            return key;
        }

        // ---- intake ----

        /// <summary>Stores src's files as the next version under C#-#\&lt;basename of src&gt;\.</summary>
        public int Backup(string client, string station, string src, byte[] key, int sectionSize)
        {
            src = Path.GetFullPath(src).TrimEnd('/');
            string stationDir = Path.Combine(Root, client, station);
            var existing = Directory.GetFiles(stationDir, "*", SearchOption.AllDirectories)
                .Select(f => new { Match = PartName.Match(Path.GetFileName(f)), File = f })
                .Where(p => p.Match.Success).ToList();
            int version = existing.Select(p => Convert.ToInt32(p.Match.Groups[3].Value, 16)).DefaultIfEmpty(0).Max() + 1;
            if (version > 0xFFE) throw new InvalidOperationException("no version codes left below FFF");
            // one date per version, whole seconds, later than every stored part's date
            DateTime stamp = WholeSecond(DateTime.Now);
            foreach (var p in existing)
            {
                DateTime last = File.GetLastWriteTime(p.File);
                if (last >= stamp) stamp = WholeSecond(last).AddSeconds(1);
            }
            BackupFolder(src, Path.Combine(stationDir, "C#-#", Path.GetFileName(src)), key, sectionSize, version, stamp);
            return version;
        }

        void BackupFolder(string src, string dir, byte[] key, int sectionSize, int version, DateTime stamp)
        {
            Directory.CreateDirectory(dir);
            var stored = StoredFiles(dir);
            var present = src == null ? new string[0] : Directory.GetFiles(src).Select(Path.GetFileName).ToArray();
            foreach (string name in present)
            {
                List<string> parts;
                stored.TryGetValue(name, out parts);
                var newest = (parts ?? new List<string>()).GroupBy(p => Section(p))
                    .ToDictionary(g => g.Key, g => g.OrderBy(p => p, StringComparer.Ordinal).Last());
                byte[] data = File.ReadAllBytes(Path.Combine(src, name));
                int sections = Math.Max(1, (data.Length + sectionSize - 1) / sectionSize);
                int last = Math.Max(sections, newest.Keys.DefaultIfEmpty(-1).Max() + 1);
                for (int s = 0; s < last; s++)
                {
                    // sections past the end of a shrunk file get empty parts so older parts drop out
                    int start = Math.Min(s * sectionSize, data.Length), len = Math.Min(sectionSize, data.Length - start);
                    byte[] part = new byte[len];
                    for (int i = 0; i < len; i++) part[i] = (byte)(data[start + i] ^ key[i % 32]);
                    string old;
                    if (newest.TryGetValue(s, out old) && File.ReadAllBytes(old).SequenceEqual(part)) continue;
                    if (old == null && s >= sections) continue;
                    string partFile = Path.Combine(dir, string.Format("{0}.S{1:X6}.V{2:X3}", name, s, version));
                    File.WriteAllBytes(partFile, part);
                    File.SetLastWriteTime(partFile, stamp);
                }
            }
            foreach (var gone in stored.Where(f => !present.Contains(f.Key)))
            {
                Directory.CreateDirectory(Path.Combine(dir, Recycle));
                foreach (string part in gone.Value)
                    File.Move(part, Path.Combine(dir, Recycle, Path.GetFileName(part)));
            }
            var subs = new HashSet<string>(src == null ? new string[0] : Directory.GetDirectories(src).Select(Path.GetFileName));
            foreach (string sub in Directory.GetDirectories(dir).Select(Path.GetFileName).Where(d => d != Recycle))
                if (!subs.Contains(sub)) BackupFolder(null, Path.Combine(dir, sub), key, sectionSize, version, stamp);
            foreach (string sub in subs)
                BackupFolder(Path.Combine(src, sub), Path.Combine(dir, sub), key, sectionSize, version, stamp);
        }

        static DateTime WholeSecond(DateTime t) { return t.AddTicks(-(t.Ticks % TimeSpan.TicksPerSecond)); }

        static int Section(string partFile)
        {
            return Convert.ToInt32(PartName.Match(Path.GetFileName(partFile)).Groups[2].Value, 16);
        }

        /// <summary>File name to its part files, for the parts lying directly in dir.</summary>
        static Dictionary<string, List<string>> StoredFiles(string dir)
        {
            var result = new Dictionary<string, List<string>>();
            if (!Directory.Exists(dir)) return result;
            foreach (string f in Directory.GetFiles(dir))
            {
                Match m = PartName.Match(Path.GetFileName(f));
                if (!m.Success) continue;
                if (!result.ContainsKey(m.Groups[1].Value)) result[m.Groups[1].Value] = new List<string>();
                result[m.Groups[1].Value].Add(f);
            }
            return result;
        }

        // ---- folder trees ----

        /// <summary>
        /// The folder at serverPath ("" = root; a trailing #~# segment means its folder). full: all
        /// levels; else the folder with its files and its subfolders without contents.
        /// Null when the path does not exist or climbs out.
        /// </summary>
        public FolderRepresentation Folder(string stationDir, string serverPath, bool full)
        {
            var segs = Segments(serverPath);
            if (segs == null) return null;
            if (segs.Count > 0 && segs[segs.Count - 1] == Recycle) segs.RemoveAt(segs.Count - 1);
            string dir = Path.Combine(new[] { stationDir }.Concat(segs).ToArray());
            return Directory.Exists(dir) ? Build(dir, segs, full ? -1 : 1) : null;
        }

        static FolderRepresentation Build(string dir, List<string> segs, int levels)
        {
            string pathOnServer = segs.Count == 0 ? "" : string.Join("\\", segs) + "\\";
            string pathOnClient = pathOnServer.Replace("#-#", ":");
            var folder = new FolderRepresentation
            {
                Name = segs.Count == 0 ? "" : segs[segs.Count - 1].Replace("#-#", ":"),
                PathOnServer = pathOnServer,
                PathOnClient = pathOnClient,
                IsExpanded = levels != 0,
                IsFullyExpanded = levels < 0,
            };
            if (levels == 0) return folder;
            folder.Files = Files(dir, pathOnServer, pathOnClient, false)
                .Concat(Files(Path.Combine(dir, Recycle), pathOnServer + Recycle + "\\", pathOnClient, true)).ToArray();
            folder.SubFolders = Directory.GetDirectories(dir).Select(Path.GetFileName).Where(d => d != Recycle)
                .OrderBy(d => d, StringComparer.Ordinal)
                .Select(d => Build(Path.Combine(dir, d), segs.Concat(new[] { d }).ToList(), levels - 1)).ToArray();
            return folder;
        }

        static IEnumerable<FileRepresentation> Files(string dir, string serverPath, string clientPath, bool deleted)
        {
            foreach (var file in StoredFiles(dir).OrderBy(f => f.Key, StringComparer.Ordinal))
            {
                var parts = file.Value.Select(f => new FileInfo(f)).Select(fi =>
                {
                    Match m = PartName.Match(fi.Name);
                    return new FilePart
                    {
                        Name = fi.Name, Path = serverPath + fi.Name, Size = fi.Length, DateTime = fi.LastWriteTime,
                        Section = ".S" + m.Groups[2].Value, Version = ".V" + m.Groups[3].Value,
                    };
                }).OrderBy(p => p.Section, StringComparer.Ordinal).ThenBy(p => p.Version, StringComparer.Ordinal).ToArray();
                yield return new FileRepresentation
                {
                    Name = file.Key,
                    FullPathOnServer = serverPath,
                    FullPathOnClient = clientPath + file.Key,
                    ShortPathOnClient = clientPath,
                    FileParts = parts,
                    CreatedTime = parts.Min(p => p.DateTime),
                    ModifiedTime = parts.Max(p => p.DateTime),
                    IsInRecycleBin = deleted,
                };
            }
        }

        public static IEnumerable<FileRepresentation> AllFiles(FolderRepresentation folder)
        {
            return (folder.Files ?? new FileRepresentation[0])
                .Concat((folder.SubFolders ?? new FolderRepresentation[0]).SelectMany(AllFiles));
        }
    }
}
