/*
 * Models a backed-up folder tree whose files are stored as parts, and works out which versions can
 * be restored and how large a restore would be. Each part carries a hex version code, a hex
 * section number and a date. FileRepresentation.GetVersions lists the versions whose parts,
 * together with all older parts, cover every section. GetAppropriateFileParts picks, for a
 * requested version, the newest part of each section that is not newer than the request.
 * FolderRepresentation.GetVersions recurses through subfolders and merges the per-file lists into
 * GetVersionsResult, keeping each version code's earliest date. GetSize walks the same tree,
 * counts only files at or under a checked node of a caller-supplied list, and sums the sizes of
 * the parts GetAppropriateFileParts picks.
 */
using System;
using System.Collections;
using System.Collections.Generic;

namespace RestoreSystem.DataObjects
{
	[Serializable]
	public class FolderRepresentation
	{
		
		private string name;
		private string pathOnServer;
		private string pathOnClient;
		private string errorMessage;
		
		private bool isExpanded;
		private bool isFullyExpanded;

		private FileRepresentation[] files;
		private FolderRepresentation[] subFolders;
		
		/// <summary>
		/// Filled only by GetVersions as a map of date to version code for the whole subtree; a
		/// parent folder reads it when it merges its children.
		/// </summary>
		public System.Collections.Generic.SortedList<DateTime, string> GetVersionsResult =new SortedList<DateTime,string>();
		/// <summary>
		/// Largest number of versions any single file in this subtree offers, as found by
		/// GetVersions; it is never reset, so it only grows across calls.
		/// </summary>
		public int VersionsPerFile = 0;
		
		public FolderRepresentation()
		{
			isFullyExpanded = false;
		}

		public FolderRepresentation(string errMsg)
		{
			isFullyExpanded = false;
			errorMessage = errMsg;
		}

		public string Name
		{
			get
			{
				return name;
			}
			set
			{
				name = value;
			}
		}

		public string PathOnServer
		{
			get
			{
				return pathOnServer;
			}
			set
			{
				pathOnServer = value;
			}
		}
		public string PathOnClient
		{
			get
			{
				return pathOnClient;
			}
			set
			{
				pathOnClient = value;
			}
		}

		public FolderRepresentation[] SubFolders
		{
			get
			{
				return subFolders;
			}
			set
			{
				subFolders = value;
			}
		}

		public FileRepresentation[] Files
		{
			get
			{
				return files;
			}
			set
			{
				files = value;
			}
		}

		public string ErrorMessage
		{
			get
			{
				return errorMessage;
			}
			set
			{
				errorMessage = value;
			}
		}

		public bool IsExpanded
		{
			get
			{
				return isExpanded;
			}
			set
			{
				isExpanded = value;
			}
		}

		public bool IsFullyExpanded
		{
			get
			{
				return isFullyExpanded;
			}
			set
			{
				isFullyExpanded = value;
			}
		}

		/// <summary>
		/// Needs Files and SubFolders both non-null, since their Length is read. Subfolders whose
		/// Files is null are skipped without recursing; every other subfolder is computed first and
		/// its GetVersionsResult merged in, so results build bottom-up.
		/// </summary>
		public void GetVersions()
		{
			System.Collections.Generic.SortedList<DateTime, string> SL = new SortedList<DateTime,string>();
            
			for(int i= 0;i<files.Length;i++)
			{
				
				System.Collections.Generic.SortedList<DateTime, string> Sl2 = files[i].GetVersions();
				if(Sl2.Count > VersionsPerFile)VersionsPerFile = Sl2.Count;
				for(int j=0;j<Sl2.Count;j++)
				{
					// Dates in year 1900 are left out of the folder's list, though they still
					// count toward VersionsPerFile on the line above.
					if(Sl2.Keys[j].Year == 1900)continue;
					// In the else branch, adding a date that a different version already holds
					// throws on SortedList.Add; the empty catch drops that one entry so the loop
					// goes on.
					try
					{
						if(SL.ContainsValue(Sl2.Values[j]))
						{
							int index = SL.IndexOfValue(Sl2.Values[j]);
							DateTime temp;
							temp	  = SL.Keys[index];
							// Replace only when the stored date is later and the earlier date is
							// free; removing first keeps each version code under a single key.
							if(temp.CompareTo(Sl2.Keys[j])==1 && !SL.ContainsKey(Sl2.Keys[j]))
							{
								SL.RemoveAt(index);
								SL.Add(Sl2.Keys[j],Sl2.Values[j]);
							}
								
						}
						else
						{
							SL.Add(Sl2.Keys[j],Sl2.Values[j]);
						}
					}
					catch{}

				}

			}

			for(int i=0;i<subFolders.Length;i++)
			{

				if(subFolders[i].files == null)continue;

				subFolders[i].GetVersions();
				if(SubFolders[i].VersionsPerFile > VersionsPerFile)VersionsPerFile = SubFolders[i].VersionsPerFile;
				System.Collections.Generic.SortedList<DateTime, string> Sl = subFolders[i].GetVersionsResult;

				for(int j=0;j<Sl.Count;j++)
				{
				
					// Each version keeps its earliest date: with {day 5: "0x03"} here and {day 2:
					// "0x03"} from the subfolder, the entry becomes {day 2: "0x03"}; when another
					// version already holds day 2, the entry stays {day 5: "0x03"}.
					if(SL.ContainsValue(Sl.Values[j]))
					{
                      
						int index = SL.IndexOfValue(Sl.Values[j]);
						DateTime temp;
						temp	  = SL.Keys[index];
						if(temp.CompareTo(Sl.Keys[j])==1 && !SL.ContainsKey(Sl.Keys[j]))
						{
							SL.RemoveAt(index);
							SL.Add(Sl.Keys[j],Sl.Values[j]);
						}
						
					}
					else
					{
						if(!SL.ContainsKey(Sl.Keys[j]))SL.Add(Sl.Keys[j],Sl.Values[j]);
					}
				}

			}
			
			// The list is replaced rather than merged, so a second call recomputes from the
			// current Files and SubFolders.
			GetVersionsResult = SL;

		}

		/// <summary>
		/// Checked entries are compared case-sensitively with lowercased paths prefixed by
		/// "[root]\", so they must be in that form to match. Example: with checked
		/// "[root]\docs\a.txt" and a subfolder PathOnClient of "docs\", toFind becomes
		/// "[root]\docs", which the entry contains, so the folder is entered; inside,
		/// "[root]\docs\a.txt" equals the entry, and that file's size for versionCode is added.
		/// </summary>
		public long GetSize(string versionCode, List<string> CheckedNodesList)
		{
			long temp = 0;
			for(int i=0;i<files.Length;i++)
			{
				string toFind	   = ("[Root]\\" + files[i].FullPathOnClient).ToLower();
				if(DeepSearch(toFind, CheckedNodesList))
					temp += files[i].GetSize(versionCode);
			}
			for(int i=0;i<subFolders.Length;i++)
			{

				if(subFolders[i].files == null)continue;

				string toFind	   = ("[Root]\\" + subFolders[i].PathOnClient).ToLower();              

				// Trimming the trailing backslash lets both the substring test below and
				// DeepSearch's prefix test line up with entries written without a trailing
				// separator.
				toFind					= toFind.TrimEnd('\\');
				bool found				= false;
				// A folder is also entered when any checked entry merely contains its path, so a
				// checked descendant pulls in its ancestors; the files inside are still filtered
				// one by one through DeepSearch.
				foreach(string temp2 in CheckedNodesList)
				{
					if(temp2.Contains(toFind))
					{
						found = true;
						break;
					}
					
				}

				if(found || DeepSearch(toFind, CheckedNodesList))
				   temp += subFolders[i].GetSize(versionCode, CheckedNodesList);
			}

			return temp;
		}

		/// <summary>
		/// True when some checked entry is toFind or one of its parent folders, so items at or
		/// below a checked node match.
		/// </summary>
		private bool DeepSearch(string toFind, List<string> CheckedNodesList)
		{
			// An empty client path turns into just "[root]", which always counts as checked.
			if(toFind == "[root]")return true;
			bool rVal = false;
			foreach(string temp in CheckedNodesList)
			{
				if(toFind == temp || toFind.StartsWith(temp + "\\"))
				{
					rVal = true;
					break;
				}
			}

			return rVal;

		}

	}


	[Serializable]
	public class FileRepresentation
	{

		// Fields
		
		private string name;
		private string fullPathOnServer;
		private string fullPathOnClient;
		private string shortPathOnClient;
		private string errorMessage;
		private bool isInRecycleBin;

		private FilePart[] fileParts;

		private DateTime _ModifiedTime;

		public DateTime ModifiedTime
		{
			get
			{ 
				return _ModifiedTime;
			}
			set
			{ 
				_ModifiedTime = value;
			}
		}

		private DateTime _CreatedTime;

		public DateTime CreatedTime
		{
			get
			{ 
				return _CreatedTime;
			}

			set
			{ 
				_CreatedTime = value;
			}
		}

		public bool IsInRecycleBin
		{
			get
			{
				return isInRecycleBin;
			}
			set
			{
				isInRecycleBin = value;
			}
		}

		public FileRepresentation()
		{
		}


		public FileRepresentation(string errMsg)
		{
			errorMessage = errMsg;
		}




		public string Name
		{
			get
			{
				return name;
			}
			set
			{
				name = value;
			}
		}


		public string FullPathOnServer
		{
			get
			{
				return fullPathOnServer;
			}
			set
			{
				fullPathOnServer = value;
			}
		}
		public string FullPathOnClient
		{
			get
			{
				return fullPathOnClient;
			}
			set
			{
				fullPathOnClient = value;
			}
		}
		

		public string ShortPathOnClient
		{
			get
			{
				return shortPathOnClient;
			}
			set
			{
				shortPathOnClient = value;
			}
		}

		public FilePart[] FileParts
		{
			get
			{
				return fileParts;
			}
			set
			{
				fileParts = value;
			}
		}
		public string ErrorMessage
		{
			get
			{
				return errorMessage;
			}
			set
			{
				errorMessage = value;
			}
		}

		/// <summary>
		/// Per-section record: GetAppropriateFileParts keeps one per section in the root instance's
		/// SectionsContained, with the newest qualifying part in NewestFilePart.
		/// </summary>
		private class SectionVersions
		{
			public string Section
			{
				get{ return _Section;}
				set{ _Section = value;}
			}
            public override string ToString()
			{
				return Section;
			}

			string _Section;
			public System.Collections.Generic.Dictionary<string, SectionVersions> SectionsContained = new Dictionary<string, SectionVersions>();
			public FilePart NewestFilePart = null;
		}

		/// <summary>
		/// Version codes are read as hex after skipping their first two characters, so "0x1A" is
		/// 26; a shorter or non-hex code throws. The loop walks the parts from last to first and
		/// keeps, per section, the highest version not above the request; on equal versions the
		/// later array entry wins because it is met first. Example: parts [s0 v1, s1 v1, s0 v3]
		/// with request "0x02" give {s0 v1, s1 v1}, and with "0x03" give {s0 v3, s1 v1}.
		/// </summary>
		public System.Collections.Generic.List<FilePart> GetAppropriateFileParts(string versionCode)
		{
			int vStringValue = System.Int32.Parse(versionCode.Substring(2), System.Globalization.NumberStyles.AllowHexSpecifier);
			SectionVersions Root = new SectionVersions();
			System.Collections.Generic.List<FilePart> rVal = new System.Collections.Generic.List<FilePart>();
			for(int i=fileParts.Length-1;i>=0;i--)
			{
				int currentVersion = System.Int32.Parse(fileParts[i].Version.Substring(2), System.Globalization.NumberStyles.AllowHexSpecifier);
				   if(currentVersion <= vStringValue)
				   {

					   if(rVal.Count == 0 ||
						   rVal[rVal.Count-1].Section != fileParts[i].Section)
					   {                     
						   rVal.Add(fileParts[i]);
					   }
					   if(!Root.SectionsContained.ContainsKey(fileParts[i].Section))
					   {
						   SectionVersions New = new SectionVersions();
						   New.Section = fileParts[i].Section;
						   New.NewestFilePart = fileParts[i];
						   Root.SectionsContained.Add(New.Section,New);
					   }
					   else
					   {
						   int oldVersion = System.Int32.Parse(Root.SectionsContained[fileParts[i].Section].NewestFilePart.Version.Substring(2), System.Globalization.NumberStyles.AllowHexSpecifier);
						   if(currentVersion > oldVersion)
						   {
							   SectionVersions New = new SectionVersions();
							   New.Section = fileParts[i].Section;
							   New.NewestFilePart = fileParts[i];
							   Root.SectionsContained[New.Section] = New;
						   }
					   }
				   }



			}
			rVal.Clear();
			// The result holds one part per section, taken from the table; a section with no part
			// at or below the request is simply absent.
			foreach(SectionVersions SV in Root.SectionsContained.Values)
			{
				rVal.Add(SV.NewestFilePart);
			}
			return rVal;
		}

		/// <summary>
		/// Maps each version's earliest date to its code (a later one of its dates when another
		/// version holds the earliest), dropping a version when its parts plus
		/// all older parts leave a gap among sections zero to the highest.
		/// </summary>
		public System.Collections.Generic.SortedList<DateTime, string> GetVersions()
		{
			// versions maps a date to a version code, with each code under only one date;
			// VersionTable maps a version code to its parts and is widened below.
			System.Collections.Generic.SortedList<DateTime, string> versions = new SortedList<DateTime,string>();
			System.Collections.Generic.Dictionary<string, System.Collections.Generic.List<FilePart>> VersionTable =new Dictionary<string,List<FilePart>>();
			for (int i=0; i < fileParts.Length;i++)
			{

				if(!VersionTable.ContainsKey(fileParts[i].Version))VersionTable.Add(fileParts[i].Version,new List<FilePart>());
				VersionTable[fileParts[i].Version].Add(fileParts[i]);

				if(versions.ContainsValue(fileParts[i].Version))
				{
					int index = versions.IndexOfValue(fileParts[i].Version);
					DateTime temp;
					temp	  = versions.Keys[index];
					if(temp.CompareTo(fileParts[i].DateTime)==1 && !versions.ContainsKey(fileParts[i].DateTime))
					{
						versions.RemoveAt(index);
						versions.Add(fileParts[i].DateTime,fileParts[i].Version);
					}
                    
				}
				else
				{
                   
					if(!versions.ContainsKey(fileParts[i].DateTime))
					{
						versions.Add(fileParts[i].DateTime,fileParts[i].Version);
					}
				}


			}
			// Adds each part to the list of every strictly newer version, so a version's list
			// becomes its own parts plus all older ones. Example: if v1 has sections 0x00 and 0x01
			// and v2 has only 0x02, v2's list holds all three sections.
			for (int i=0; i < fileParts.Length;i++)
			{
				string stemp			     = fileParts[i].Version.Substring(2);
				int versionNumberPart        = System.Int32.Parse(stemp,System.Globalization.NumberStyles.HexNumber);
				foreach(System.Collections.Generic.KeyValuePair<string, System.Collections.Generic.List<FilePart>> KV in VersionTable)
				{
					string stemp2			 = KV.Key.Substring(2);
					int versionNumber        = System.Int32.Parse(stemp2,System.Globalization.NumberStyles.HexNumber);
					if(versionNumber > versionNumberPart)KV.Value.Add(fileParts[i]);
				}
			}

			//Here we filter the versions that didn't had contribution in all the sections
			foreach(System.Collections.Generic.KeyValuePair<string, System.Collections.Generic.List<FilePart>> KV in VersionTable)
			{
				// Sections 0 up to the highest section number in the list must all appear; the
				// highest is present by construction, so the loop checks only the ones below it.
				int fileSectionRunningVariable		= 0;
				int maxFileSections					= 0;
				foreach(FilePart FP in KV.Value)
				{
					string stemp2			 = FP.Section.Substring(2);
					int curMaxFileSections   = System.Int32.Parse(stemp2,System.Globalization.NumberStyles.HexNumber);
					if(curMaxFileSections > maxFileSections)maxFileSections = curMaxFileSections;
				}
				

				for(int i=0;i<maxFileSections;i++)
				{
					bool found				= false;
					foreach(FilePart FP in KV.Value)
					{
						try
						{
							string stemp2			 = FP.Section.Substring(2);
							int sectionNumber        = System.Int32.Parse(stemp2,System.Globalization.NumberStyles.HexNumber);
							if(sectionNumber == fileSectionRunningVariable)
							{
								found = true;	
								break;
							}
						}
						catch{}
					}
                    
					if(!found)
					{
						// A version whose dates were all taken by other versions never got an
						// entry, hence the check. Example: a v3 with only section 0x04, on top of
						// the v1 and v2 parts above, lacks 0x03 and is removed.
						if(versions.ContainsValue(KV.Key))
						{
							int index = versions.IndexOfValue(KV.Key);
							versions.RemoveAt(index);
						}
						break;
					}
					fileSectionRunningVariable++;
				}
				
			}

			return versions;
		}

		/// <summary>
		/// Sum of Size over the parts GetAppropriateFileParts picks, one per section; the result is
		/// 0 when no part is at or below versionCode.
		/// </summary>
		public long GetSize(string versionCode)
		{
			long temp  = 0;
			System.Collections.Generic.List<FilePart> fileParts_temp = GetAppropriateFileParts(versionCode);
			for(int i=0;i<fileParts_temp.Count;i++)
			{
				temp += fileParts_temp[i].Size;
			}

			return temp;
		}

	}
}
