using System;
using DrareLio.Shell;

namespace VReveal
{
    /// <summary>
    /// FolderData.
    /// </summary>
    public class FolderData
    {
        /// <summary>The path.</summary>
        public string path = "";
        /// <summary>The pidl.</summary>
        public IntPtr pidl = IntPtr.Zero;
        /// <summary>Is file system.</summary>
        public bool isFileSystem = true;
        /// <summary>Is file system ancestor.</summary>
        public bool isFileSysAncestor = true;
        /// <summary>Not read only.</summary>
        public bool notReadOnly = true;


        /// <summary>Initializes a new instance of the FolderData class.</summary>
        /// <param name="folder">The folder.</param>
        public FolderData(string folder)
        {
            path = folder;
            // An empty path skips the shell parse, so pidl stays IntPtr.Zero and both Selectable
            // and Expandable return false.
            if (path != "")
            {
                UInt32 pchEaten;
                // On success pidl receives the shell item ID list for the path. pchEaten is
                // required by the call but not used.
                API.SHParseDisplayName(folder, IntPtr.Zero, out pidl, 0, out pchEaten);
            }
        }

        /// <summary>Initializes a new instance of the FolderData class.</summary>
        /// <param name="folder">The folder.</param>
        /// <param name="PIDL">The pidl.</param>
        public FolderData(string folder, IntPtr PIDL)
        {
            path = folder;
            // The given pidl is stored as is and the path is not parsed again.
            pidl = PIDL;
        }

        /// <summary>Gets a value indicating whether this VReveal.FolderData is selectable.</summary>
        /// <value>true if selectable, false if not.</value>
        public bool Selectable
        {
            get
            {
                // A folder can be picked only when it has a path, lies in the file system and is
                // writable.
                return
                    path != ""
                    && isFileSystem && notReadOnly;
            }
        }

        /// <summary>Gets a value indicating whether this VReveal.FolderData is expandable.</summary>
        /// <value>true if expandable, false if not.</value>
        public bool Expandable
        {
            get
            {
                // Expansion also allows folders that only contain file-system folders, so the
                // picker can browse through them.
                return
                    path != ""
                    && (isFileSystem || isFileSysAncestor);
            }
        }
    }

}
