/*
 * Describes one entry of a restore plan: a folder, file or file part with its server and client
 * paths, section, size and dates, plus enums for its kind and progress.
 */
using System;

namespace RestoreSystem.DataObjects
{
	public enum PlanItemType
	{
		Folder,
		File,
		FilePart,
		DoneFile,
		Directory
	}

	/// <summary>
	/// Skippped and Skipped are separate members with values 3 and 8, so a test against one does
	/// not match the other.
	/// </summary>
	public enum PlanItemStatus
	{
		Registered,
		InProcess,
		Done,
		Skippped,
		NotStarted,
		Finished,
		MarkedForRestore,
		New,
		Skipped,
		Changed
	}

	/// <summary>
	/// Summary description for PlanItem.
	/// </summary>
	[Serializable]
	public class PlanItem
	{

		
		private string name;
		private string fullPathOnServer;
		private string fullPathOnClient;
		private string section;
		private long size;
		private PlanItemType type;
		private PlanItemStatus status;

		/// <summary>
		/// The constructor does not set this, so ID stays null until it is assigned.
		/// </summary>
		private string _ID;
		public DateTime CreateDated;
		public DateTime ModifiedDate;
		private bool _IsInRecycleBin;

		public bool IsInRecycleBin
		{
			get
			{ 
				return _IsInRecycleBin;
			}
			set
			{
				_IsInRecycleBin = value;
			}
		}

		/// <summary>
		/// Name, paths, section, size and type are fixed here and can only be read afterwards;
		/// Status, ID, IsInRecycleBin and the two public date fields stay writable.
		/// </summary>
		public PlanItem(string name, string fullPathOnServer, string fullPathOnClient, string section, long size, PlanItemType type, PlanItemStatus status, DateTime createdDate, DateTime modifedDate, bool isinRecycleBin)
		{
			this.name               = name;
			this.fullPathOnServer   = fullPathOnServer;
			this.fullPathOnClient   = fullPathOnClient;
			this.section            = section;
			this.size               = size;
			this.type               = type;
			this.status             = status;

			this.CreateDated		= createdDate;
			this.ModifiedDate		= modifedDate;
			this.IsInRecycleBin		= isinRecycleBin;
		}


		#region Properties
		 
		public string ID
		{
			get
			{ 
				return _ID;
			}
			set
			{
				_ID = value;
			}
		}

		public string Name
		{
			get
			{ 
				return name;
			}
		}
		
		public string Section
		{
			get
			{ 
				return section;
			}		  
		}
		
		public string FullPathOnServer
		{
			get
			{ 
				return fullPathOnServer;
			}
		}

		public string FullPathOnClient
		{ 
			get
			{
				return this.fullPathOnClient;
			}

		}
		
		public long Size
		{
			get
			{
				return size;
			}		  
		}
		
		public PlanItemType Type
		{
			get
			{
				return type;
			}		  
		}
		
		public PlanItemStatus Status
		{
			get
			{
				return status;
			}		  
			set
			{
				status = value;
			}    
		}
		

		#endregion

	}
}
