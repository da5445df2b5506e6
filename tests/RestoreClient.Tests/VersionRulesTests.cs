/*
 * Checks how a backed-up file's parts are combined into restorable versions, and how a folder
 * lists versions and adds up sizes. Parts are built with formatted section and version suffixes
 * and fixed dates one day apart. Each test traces one rule of FileRepresentation or
 * FolderRepresentation: which parts make up a version, when a version is left out, and which date
 * and size a folder reports.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using RestoreSystem.DataObjects;
using Xunit;

namespace RestoreClient.Tests
{
    public class VersionRulesTests
    {
        private static readonly DateTime Day1 = new DateTime(2026, 1, 1, 10, 0, 0);
        private static readonly DateTime Day2 = new DateTime(2026, 1, 2, 10, 0, 0);

        private static FilePart Part(int section, int version, long size, DateTime date)
        {
            // Both numbers are formatted as uppercase hex: section 1 gives ".S000001", version 2
            // gives ".V002", and version 4095 gives ".VFFF".
            return new FilePart { Section = string.Format(".S{0:X6}", section), Version = string.Format(".V{0:X3}", version), Size = size, DateTime = date };
        }

        private static FileRepresentation File(string clientPath, params FilePart[] parts)
        {
            // The name is whatever follows the last backslash, so @"C:\docs\a.txt" gives "a.txt".
            return new FileRepresentation { Name = clientPath.Substring(clientPath.LastIndexOf('\\') + 1), FullPathOnClient = clientPath, FileParts = parts };
        }

        [Fact]
        public void AnOlderVersionTakesItsOwnPartsAndLeavesTheNewerOnesOut()
        {
            // Sections 0 and 1 exist at V001, and only section 0 was sent again at V002.
            FileRepresentation file = File(@"C:\docs\a.txt", Part(0, 1, 100, Day1), Part(1, 1, 50, Day1), Part(0, 2, 70, Day2));

            List<FilePart> older = file.GetAppropriateFileParts(".V001");
            Assert.Equal(new[] { ".S000000.V001", ".S000001.V001" }, older.Select(p => p.Section + p.Version).OrderBy(s => s));
            List<FilePart> newer = file.GetAppropriateFileParts(".VFFF");
            // For the newest version, section 0 comes from V002 and section 1 still comes from
            // V001. Sizes follow the same rule: 100 + 50 = 150 for V001, and 70 + 50 = 120 for
            // V002.
            Assert.Equal(new[] { ".S000000.V002", ".S000001.V001" }, newer.Select(p => p.Section + p.Version).OrderBy(s => s));
            Assert.Equal(150, file.GetSize(".V001"));
            Assert.Equal(120, file.GetSize(".V002"));
        }

        [Fact]
        public void AVersionMissingASectionIsNotOffered()
        {
            // V002 adds section 2, but section 1 exists in no version, so V002 cannot be
            // assembled. V001 needs only section 0 and is offered.
            FileRepresentation file = File(@"C:\docs\a.txt", Part(0, 1, 10, Day1), Part(2, 2, 10, Day2));
            SortedList<DateTime, string> versions = file.GetVersions();
            Assert.Equal(new[] { ".V001" }, versions.Values);
        }

        [Fact]
        public void AnOlderPartDatedLikeAnotherVersionKeepsBothVersions()
        {
            // V002's section 1 carries Day1, the same date as V001. Both versions must still be
            // listed.
            FileRepresentation file = File(@"C:\docs\a.txt", Part(0, 1, 10, Day1), Part(0, 2, 10, Day2), Part(1, 2, 10, Day1));
            var folder = new FolderRepresentation { Files = new[] { file }, SubFolders = new FolderRepresentation[0] };
            folder.GetVersions();
            Assert.Equal(new[] { ".V001", ".V002" }, folder.GetVersionsResult.Values);
        }

        [Fact]
        public void FolderVersionsKeepEachVersionsEarliestDateAndSizeCountsOnlyCheckedItems()
        {
            // b.txt's V001 is an hour later than a.txt's, and it lives in a subfolder.
            var sub = new FolderRepresentation { PathOnClient = @"C:\docs\sub\", Files = new[] { File(@"C:\docs\sub\b.txt", Part(0, 1, 40, Day1.AddHours(1)), Part(0, 2, 60, Day2)) }, SubFolders = new FolderRepresentation[0] };
            var root = new FolderRepresentation { PathOnClient = @"C:\docs\", Files = new[] { File(@"C:\docs\a.txt", Part(0, 1, 5, Day1)) }, SubFolders = new[] { sub } };

            root.GetVersions();
            // V001 takes a.txt's earlier Day1 rather than b.txt's Day1 plus one hour.
            Assert.Equal(new[] { Day1, Day2 }, root.GetVersionsResult.Keys);
            Assert.Equal(new[] { ".V001", ".V002" }, root.GetVersionsResult.Values);
            Assert.Equal(2, root.VersionsPerFile);

            // Checked items are given in "[root]\" plus lowercase path form. With only sub
            // checked, V002 counts b.txt's 60. With the root checked, V001 counts 5 + 40 = 45,
            // because the subfolder is included.
            Assert.Equal(60, root.GetSize(".V002", new List<string> { @"[root]\c:\docs\sub" }));
            Assert.Equal(45, root.GetSize(".V001", new List<string> { @"[root]\c:\docs" }));
        }

        [Fact]
        public void AVersionInTwoFilesOfAFolderIsListedOnceAtItsEarliestDate()
        {
            // V002 appears in a.txt one hour after Day2 and in b.txt at Day2, so it must be listed
            // once, at Day2.
            var folder = new FolderRepresentation { Files = new[] { File(@"C:\docs\a.txt", Part(0, 1, 5, Day1), Part(0, 2, 5, Day2.AddHours(1))), File(@"C:\docs\b.txt", Part(0, 2, 5, Day2)) }, SubFolders = new FolderRepresentation[0] };
            folder.GetVersions();
            Assert.Equal(new[] { Day1, Day2 }, folder.GetVersionsResult.Keys);
            Assert.Equal(new[] { ".V001", ".V002" }, folder.GetVersionsResult.Values);
        }
    }
}
