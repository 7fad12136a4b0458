using System;
using System.IO;
using System.Collections.Generic;
using System.Windows.Forms;

using System.Runtime.InteropServices;
using DrareLio;
using DrareLio.Shell;

namespace VReveal
{
    /// <summary>
    /// Static helpers for the folder tree: each node's Tag holds a FolderData with its pidl and
    /// path, and the root node sits at level 0.
    /// </summary>
    public class FMTools
    {
        //Modified from .Net ..\Source\System.dll\system\io\path.cs 

        //Returns the root portion of the given path. The resulting string 
        //consists of those rightmost characters of the path that constitute the 
        //root of the path. Possible patterns for the resulting string are: An 
        //empty string (a relative path on the current drive), "\" (an absolute 
        //path on the current drive), "X:" (a relative path on a given drive, 
        //where X is the drive letter), "X:\" (an absolute path on a given drive), 
        //and "\\SERVER" (a UNC path for a given server, upper-cased). 
        //The resulting string is empty if path is null or blank. 
        //  
        public static string GetPathRoot(string path)
        {
            if (path == null || path.Trim() == "")
                return "";
            else if (path.StartsWith(":"))
                return Path.GetPathRoot(Environment.GetFolderPath(Environment.SpecialFolder.System));
            else
            {
                // Invalid characters give an empty root rather than an exception from
                // Path.GetPathRoot.
                if (path.IndexOfAny(Path.GetInvalidPathChars()) > -1)
                    return "";

                string pathRoot = "";
                // For a UNC path only the server part is kept and upper-cased, so "\\srv\share\a"
                // gives "\\SRV".
                if (path.StartsWith(@"\\"))
                {
                    // network share
                    int slash = path.IndexOf(@"\", 2);
                    // With no backslash after the server name, the whole path is the root, so
                    // "\\srv" gives "\\SRV".
                    if (slash == -1)
                        slash = path.Length;
                    pathRoot = path.Substring(0, slash).ToUpperInvariant();
                }
                else
                {
                    try
                    {
                        pathRoot = Path.GetPathRoot(path);
                    }
                    catch
                    {
                        // This fallback runs only when Path.GetPathRoot throws, and rebuilds the
                        // root by hand.
                        if (path.StartsWith(@"\"))
                            // drive-relative path  
                            pathRoot = @"\";
                        else
                        {
                            // A drive-specific path always gets a trailing backslash here, so
                            // "X:abc" gives "X:\".
                            int i = path.IndexOf(Path.VolumeSeparatorChar);
                            if (i != -1)
                                // drive-specific path  
                                pathRoot = path.Substring(0, i) + Path.VolumeSeparatorChar + @"\";
                            else
                                // current drive-relative path  
                                pathRoot = "";
                        }

                        if (pathRoot.IndexOfAny(Path.GetInvalidPathChars()) > -1)
                            pathRoot = "";
                    }
                }
                return pathRoot;
            }
        }

        /// <summary>
        /// Binds from the desktop down to the folder of the given node. Each pidl is relative to
        /// its parent, so the binds must run in order from root to node. If a bind fails,
        /// shellFolder stays at the last folder that bound.
        /// </summary>
        public static void GetShellFolder(TreeNode node, ref IShellFolder shellFolder)
        {
            DrareLio.Shell.Const SHC = new DrareLio.Shell.Const();
            int hr;
            IntPtr pidl = IntPtr.Zero;
            IntPtr ptrSF = IntPtr.Zero;

            TreeNode tmpNode = node;
            List<IntPtr> pidls = new List<IntPtr>();
            // The level 0 root contributes no pidl because it is the desktop itself.
            while (tmpNode.Level > 0)
            {
                // Inserting at the front orders the list from root to node. Every Tag on the path
                // must be a FolderData, or the cast throws.
                pidls.Insert(0, ((FolderData)tmpNode.Tag).pidl);
                tmpNode = tmpNode.Parent;
            }

            DrareLio.Shell.Tools.GetDesktopShellFolder(ref shellFolder);
            for (int i = 0; i < pidls.Count; i++)
            {
                pidl = pidls[i];
                Guid riid = SHC.IID_IShellFolder;
                hr = shellFolder.BindToObject(pidl, (IntPtr)0, ref riid, out ptrSF);
                if (hr != SHC.S_OK)
                {
                    shellFolder = null;
                    break;
                }
                // The runtime wrapper holds its own reference, so the raw pointer from
                // BindToObject is released right after.
                shellFolder = (IShellFolder)(Marshal.GetObjectForIUnknown(ptrSF));
                Marshal.Release(ptrSF);
            }
            // Clearing only drops the list. The pidls stay owned by the nodes' tags and are freed
            // in DisposePIDLs.
            pidls.Clear();
        }

        public static bool ArePIDLsEqual(IShellFolder shf, IntPtr pidl_1, IntPtr pidl_2)
        {   // see: http://msdn.microsoft.com/en-us/library/bb775758(VS.85).aspx
            // A zero result from CompareIDs is taken as equal.
            return (shf.CompareIDs(IntPtr.Zero, pidl_1, pidl_2) == 0);
        }

        public static void DisposePIDLs(TreeNodeCollection nodes)
        {
            foreach (TreeNode tn in nodes)
            {
                // A node with a null Tag is skipped together with its whole subtree.
                if (tn.Tag != null)
                {
                    if (((FolderData)tn.Tag).pidl != IntPtr.Zero)
                        Marshal.FreeCoTaskMem(((FolderData)tn.Tag).pidl);
                    // Tags must be FolderData here too, or the cast throws.
                    DisposePIDLs(tn.Nodes);
                }
            }
        }

        public static string FolderPathFromTag(object tag)
        {
            if (tag != null)
                if (tag is FolderData)
                    return ((FolderData)tag).path;
            // A null tag or a non-FolderData tag yields "", so such nodes sort and match as an
            // empty path.
            return "";
        }

        public static void SortTreeNodesList(ref List<TreeNode> list, bool byPath)
        {
            list.Sort(delegate(TreeNode tn1, TreeNode tn2)
            {
                // Sorts in place, either by folder path or by display text, using the
                // culture-sensitive string.CompareTo.
                return byPath ? FMTools.FolderPathFromTag(tn1.Tag).CompareTo(FMTools.FolderPathFromTag(tn2.Tag)) :
                                tn1.Text.CompareTo(tn2.Text);
            });
        }

        /// <summary>
        /// Recursive search for a node
        /// </summary>
        /// <param name="nodes"></param>
        /// <param name="tag"></param>
        /// <returns></returns>
        public static TreeNode FindNode(TreeNodeCollection nodes, object tag)
        {
            return FMTools.FindNode(nodes, FolderPathFromTag(tag));
        }

        /// <summary>
        /// Recursive search for a node
        /// </summary>
        /// <param name="nodes"></param>
        /// <param name="nodePath"></param>
        /// <returns></returns>
        public static TreeNode FindNode(TreeNodeCollection nodes, string nodePath)
        {
            TreeNode result = null;
            foreach (TreeNode n in nodes)
            {
                // The search is depth-first and returns the first match in tree order. Asking for
                // "" returns the first node that has no FolderData path.
                if (FMTools.FolderPathFromTag(n.Tag) == nodePath)
                    return n;
                else
                {
                    result = FindNode(n.Nodes, nodePath);
                    if (result != null)
                        break;
                }
            }
            return result;
        }
    }
}
