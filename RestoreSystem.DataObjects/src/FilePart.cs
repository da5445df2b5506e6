/*
 * Holds one stored piece of a file: its section and version codes, its date and its byte size.
 * File.cs reads Version and Section as hex after their first two characters, groups parts by
 * Version, and sums Size over the parts chosen for a restore. ToString shows Name.
 */
using System;

namespace RestoreSystem.DataObjects
{
	/// <summary>
	/// Summary description for FilePart.
	/// </summary>
	[Serializable]
	public class FilePart
	{
		// Fields
		private string name;
		private string path;
		private string section;
		private string version;
		private DateTime dateTime;
		private long size;

		public FilePart()
		{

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

		public string Path
		{
			get
			{
				return path;
			}
			set
			{
				path = value;
			}
		}

		public string Section
		{
			get
			{
				return section;
			}
			set
			{
				section = value;
			}
		}

		public string Version
		{
			get
			{
				return version;
			}
			set
			{
				version = value;
			}
		}

		public DateTime DateTime
		{
			get
			{
				return dateTime;
			}
			set
			{
				dateTime = value;
			}
		}

		public long Size
		{
			get
			{
				return size;
			}
			set
			{
				size = value;
			}
		}
		public override string ToString()
		{
			return Name;
		}
	}
}
