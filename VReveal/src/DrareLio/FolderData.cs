/*
 * Holds a folder path and its item ID list pointer, with flags that decide whether the folder can
 * be selected or expanded.
 */
using System;

namespace DrareLio
{
	public class FolderData
	{
		public string path = "";
		public IntPtr pidl = IntPtr.Zero;
		public bool isFileSystem = true, isFileSysAncestor = true, notReadOnly = true;
		
		
		public FolderData(string folder)
		{
			path = folder;
			uint Zero = 0;
			// An empty path skips parsing, which leaves pidl as IntPtr.Zero.
			if (path != "")
				Shell.API.SHParseDisplayName (folder, IntPtr.Zero, ref pidl, Zero, ref Zero);
		}
		
		public FolderData(string folder, IntPtr PIDL)
		{
			path = folder;
			pidl = PIDL;
		}
		
		public bool Selectable
		{
			get
			{
				return (this.path != "") && (this.isFileSystem && this.notReadOnly);
			}
		}
		
		public bool Expandable
		{
			get
			{
				// Unlike Selectable, this ignores notReadOnly and also accepts folders that are
				// only file-system ancestors.
				return (this.path != "") && (this.isFileSystem || this.isFileSysAncestor);
			}
		}
	}	
}
